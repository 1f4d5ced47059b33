/*
 * Renders a not-null test on one property in two different forms: name:* for search strings and
 * name!=null from ToString, with no value stored.
 */
using System;

namespace Independentsoft.Graph.QueryOptions;

public class IsNotNull : ICondition
{
    private readonly string name;

    public IsNotNull(string propertyName)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
    }

    public string ToSearchString()
    {
        return (name + ":*");
    }

    public override string ToString()
    {
        return (name + "!=null");
    }
}
