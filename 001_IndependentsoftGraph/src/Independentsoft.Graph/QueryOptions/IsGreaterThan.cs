/*
 * Holds a greater-than test as a property name and a value turned into text once at construction.
 * ToString prints it as name gt value and ToSearchString as name>value. Numbers use
 * invariant-culture formatting.
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph.QueryOptions;

public class IsGreaterThan : ICondition
{
    private readonly string name;
    private readonly string value;

    public IsGreaterThan(string propertyName, long value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
        this.value = value.ToString(CultureInfo.InvariantCulture);
    }

    public IsGreaterThan(string propertyName, double value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
        this.value = value.ToString(CultureInfo.InvariantCulture);
    }

    public IsGreaterThan(string propertyName, DateTime value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;

        // Quoting depends on an ordinal, case-sensitive search for "Date" in the name.
        // createdDateTime gets a quoted value, while a name containing only lowercase date does
        // not.
        if (propertyName.IndexOf("Date", StringComparison.Ordinal) > -1)
        {
            this.value = "\"" + DateUtil.FormatDateTime(value) + "\"";
        }
        else
        {
            this.value = DateUtil.FormatDateTime(value);
        }
    }

    public string ToSearchString()
    {
        return (name + ">" + value);
    }

    public override string ToString()
    {
        return (name + " gt " + value);
    }
}
