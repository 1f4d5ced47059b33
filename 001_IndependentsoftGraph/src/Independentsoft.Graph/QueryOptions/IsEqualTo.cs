/*
 * Holds one equality test as a property name plus a value that each constructor turns into literal
 * text once. ToString prints the test as a filter expression (name eq value), and ToSearchString
 * prints it as name=value. Both outputs share the same stored value text.
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph.QueryOptions;

public class IsEqualTo : ICondition
{
    private readonly string name;
    private readonly string value;

    public IsEqualTo(string propertyName, long value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
        this.value = value.ToString(CultureInfo.InvariantCulture);
    }

    public IsEqualTo(string propertyName, double value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
        // Invariant culture keeps the decimal separator a period, so 1.5 is written as 1.5
        // whatever the machine's culture.
        this.value = value.ToString(CultureInfo.InvariantCulture);
    }

    public IsEqualTo(string propertyName, bool value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
        this.value = (value == true) ? "true" : "false";
    }

    public IsEqualTo(string propertyName, DateTime value)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;

        // The search for "Date" is ordinal and case-sensitive. receivedDateTime gets its formatted
        // value wrapped in double quotes, while a name without that exact substring gets the value
        // bare.
        if (propertyName.IndexOf("Date", StringComparison.Ordinal) > -1)
        {
            this.value = "\"" + DateUtil.FormatDateTime(value) + "\"";
        }
        else
        {
            this.value = DateUtil.FormatDateTime(value);
        }
    }

    public IsEqualTo(string propertyName, string value)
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
        // Embedded double quotes are doubled before the value is wrapped, so a"b becomes "a""b".
        this.value = "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    public string ToSearchString()
    {
        return (name + "=" + value);
    }

    public override string ToString()
    {
        return (name + " eq " + value);
    }
}
