/*
 * Renders a parenthesised property:value test that matches any of one or more values joined by OR,
 * quoting and escaping each value only when the string is built; both string forms match.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.QueryOptions;

public class In : ICondition
{
    private readonly string name;
    /// <summary>
    /// The list constructor replaces this default with the caller's list itself, so later changes
    /// to that list appear in the output.
    /// </summary>
    private IList<string> values = new List<string>();

    public In(string propertyName, string value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        name = propertyName;
        values.Add(value);
    }

    public In(string propertyName, IList<string> values)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        // An empty list is rejected with the same ArgumentNullException as a null one.
        if (values == null || values.Count == 0)
        {
            throw new ArgumentNullException(nameof(values));
        }

        name = propertyName;
        this.values = values;
    }

    public string ToSearchString()
    {
        return ToString();
    }

    public override string ToString()
    {
        string searchValues = "";

        for (int i = 0; i < values.Count; i++)
        {
            // For name cat and values a and b"c, the result is (cat:"a" OR "b""c").
            searchValues += "\"" + values[i].Replace("\"", "\"\"") + "\"";

            if (i < values.Count - 1)
            {
                searchValues += " OR ";
            }
        }

        return ("(" + name + ":" + searchValues + ")");
    }
}
