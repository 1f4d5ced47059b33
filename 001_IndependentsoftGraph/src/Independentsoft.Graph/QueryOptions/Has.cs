/*
 * Renders a property:value condition without surrounding parentheses, unlike Contains and
 * EndsWith; both string forms return the same text.
 */
using System;

namespace Independentsoft.Graph.QueryOptions;

public class Has : ICondition
{
    private readonly string name;
    private readonly string searchValue;

    public Has(string propertyName, string value)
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
        // Escaping doubles each quote before wrapping, so name tag and value a"b yield tag:"a""b".
        searchValue = "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    public string ToSearchString()
    {
        return ToString();
    }

    public override string ToString()
    {
        return (name + ":" + searchValue);
    }
}
