/*
 * Renders a parenthesised CONTAINS condition on one property, quoting the value once at
 * construction; both string forms return identical text.
 */
using System;

namespace Independentsoft.Graph.QueryOptions;

public class Contains : ICondition
{
    private readonly string name;
    private readonly string value;

    public Contains(string propertyName, string propertyValue)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        if (propertyValue == null)
        {
            throw new ArgumentNullException(nameof(propertyValue));
        }

        name = propertyName;
        // Inner quotes are doubled before wrapping, so a"b becomes "a""b" and ToString gives (name
        // CONTAINS "a""b").
        value = "\"" + propertyValue.Replace("\"", "\"\"") + "\"";
    }

    public string ToSearchString()
    {
        return ToString();
    }

    public override string ToString()
    {
        return ("(" + name + " CONTAINS " + value + ")");
    }
}
