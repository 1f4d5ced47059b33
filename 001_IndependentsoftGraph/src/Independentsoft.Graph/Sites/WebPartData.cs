/*
 * Holds a web part's audiences, data version, description, properties and title, read from a JSON
 * object by the internal constructor; the public constructor leaves the list empty and the text
 * values null. The setters are private, so only the audience list can change after construction.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites;

public class WebPartData
{
    private readonly IList<string> audiences = new List<string>();
    private string? dataVersion;
    private string? description;

    private string? properties;
    private string? title;

    public WebPartData()
    {
    }

    internal WebPartData(JsonObject jsonObject)
    {
        // Each audience string is appended in the order the JSON array lists it.
        foreach (string path in jsonObject.GetStringArrayValues("audiences"))
        {
            Audiences.Add(path);
        }

        DataVersion = jsonObject.GetStringValue("dataVersion");
        Description = jsonObject.GetStringValue("description");
        Properties = jsonObject.GetStringValue("properties");
        Title = jsonObject.GetStringValue("title");
    }

    /// <summary>
    /// Returns the live list, so callers can add or remove audiences directly.
    /// </summary>
    public IList<string> Audiences => audiences;

    public string? DataVersion
    {
        get => dataVersion;
        private set => dataVersion = value;
    }

    public string? Description
    {
        get => description;
        private set => description = value;
    }

    public string? Properties
    {
        get => properties;
        private set => properties = value;
    }

    public string? Title
    {
        get => title;
        private set => title = value;
    }
}
