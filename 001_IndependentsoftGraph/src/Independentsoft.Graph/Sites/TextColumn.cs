/*
 * Holds a text column's settings. One constructor fills the public fields from a parsed JSON
 * object, and two serializers build JSON back by string concatenation. ToCreateJson leaves out
 * settings at false or zero. ToUpdateJson writes either a chosen set of keys or, with no names
 * given, a full set. Both end by trimming the trailing comma before closing the brace.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites;

public class TextColumn : Column
{
    public TextColumn()
    {
    }

    internal TextColumn(JsonObject jsonObject)
    {
        AllowMultipleLines = jsonObject.GetBooleanValue("allowMultipleLines");
        AppendChangesToExistingText = jsonObject.GetBooleanValue("appendChangesToExistingText");
        LinesForEditing = jsonObject.GetIntValue("linesForEditing");
        MaxLength = jsonObject.GetIntValue("maxLength");
        
        // textType is parsed only when a string is found. Otherwise the field keeps its Plain
        // default.
        string? textTypeString = jsonObject.GetStringValue("textType");
        
        if (textTypeString != null)
        {
            TextType = EnumConverter.ParseTextType(textTypeString);
        }
    }

    public bool AllowMultipleLines;
    public bool AppendChangesToExistingText;
    public int LinesForEditing;
    public int MaxLength;
    public TextType TextType = TextType.Plain;

    public override string ToCreateJson()
    {
        string json = "{";  
        
        // Booleans are written only when true and the integers only when above zero, so only
        // non-default settings are sent. textType is always written, so the object is never empty.
        if (AllowMultipleLines)
        {
            json += "\"allowMultipleLines\":" + (AllowMultipleLines ? "true" : "false") + ",";
        }
        
        if (AppendChangesToExistingText)
        {
            json += "\"appendChangesToExistingText\":" + (AppendChangesToExistingText ? "true" : "false") + ",";
        }
        
        if (LinesForEditing > 0)
        {
            json += "\"linesForEditing\":" + LinesForEditing + ",";
        }
        
        if (MaxLength > 0)
        {
            json += "\"maxLength\":" + MaxLength + ",";
        }
        
        json += "\"textType\":\"" + EnumConverter.TextTypeToString(TextType) + "\",";
        
        // Every entry ends with a comma, and trimming the last one keeps the object valid. For
        // example, MaxLength 255 alone yields maxLength:255 followed by textType.
        json = json.TrimEnd(',');
      
        return json + "}";
    }

    public override string ToUpdateJson()
    {
        return ToUpdateJson(null);
    }

    /// <summary>
    /// A null or empty name list writes both booleans and textType, plus the integers when above
    /// zero. A non-empty list writes exactly the keys it names, matched by exact JSON name,
    /// including false or zero values, so a field can be reset. Names that match nothing give {}.
    /// </summary>
    public override string ToUpdateJson(IList<string>? propertyNames)
    {
        if (propertyNames == null)
        {
            propertyNames = new List<string>();
        }

        string json = "{";

        if (propertyNames.Contains("allowMultipleLines") || propertyNames.Count == 0)
        {
            json += "\"allowMultipleLines\":" + (AllowMultipleLines ? "true" : "false") + ",";           
        }
        
        if (propertyNames.Contains("appendChangesToExistingText") || propertyNames.Count == 0)
        {
            json += "\"appendChangesToExistingText\":" + (AppendChangesToExistingText ? "true" : "false") + ",";
        }
        
        if (propertyNames.Contains("linesForEditing") || (propertyNames.Count == 0 && LinesForEditing > 0))
        {
            json += "\"linesForEditing\":" + LinesForEditing + ",";
        }
        
        if (propertyNames.Contains("maxLength")  || (propertyNames.Count == 0 && MaxLength  > 0))
        {
            json += "\"maxLength\":" + MaxLength + ",";
        }
        
        if (propertyNames.Contains("textType") || propertyNames.Count == 0)
        {
            json += "\"textType\":\"" + EnumConverter.TextTypeToString(TextType) + "\",";
        }
        
        json = json.TrimEnd(',');
     
        return json + "}";
    }
}
