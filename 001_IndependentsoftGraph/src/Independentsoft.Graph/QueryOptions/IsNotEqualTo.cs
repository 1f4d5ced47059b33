/*
 * Holds an inequality test as a property name plus a value turned into literal text once in its
 * constructor. ToString renders it as name ne value and ToSearchString as name<>value. Numbers use
 * invariant culture, bools become lowercase true or false, and strings are quoted.
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph.QueryOptions;

public class IsNotEqualTo : ICondition
{
    private readonly string name;
    private readonly string value;

    public IsNotEqualTo(string propertyName, long value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
        this.value = value.ToString(CultureInfo.InvariantCulture);
    }

    public IsNotEqualTo(string propertyName, double value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
        this.value = value.ToString(CultureInfo.InvariantCulture);
    }

    public IsNotEqualTo(string propertyName, bool value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
        // Booleans are written as lowercase literals, so false gives name ne false.
        this.value = (value == true) ? "true" : "false";
    }

    public IsNotEqualTo(string propertyName, DateTime value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;

        // The "Date" search is ordinal and case-sensitive. sentDateTime gets a quoted value, and
        // names without that exact substring get the formatted value unquoted.
        if (propertyName.IndexOf("Date", StringComparison.Ordinal) > -1)
        {
            this.value = "\"" + DateUtil.FormatDateTime(value) + "\"";
        }
        else
        {
            this.value = DateUtil.FormatDateTime(value);
        }
    }

    public IsNotEqualTo(string propertyName, string value)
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
        // Double quotes inside the value are doubled before wrapping. For example, say "hi"
        // becomes "say ""hi""".
        this.value = "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    public string ToSearchString()
    {
        return (name + "<>" + value);
    }

    public override string ToString()
    {
        return (name + " ne " + value);
    }
}
