/*
 * Renders a null test on one property in two different forms: name:NULL for search strings and
 * name=null from ToString, with no value stored.
 */
using System;

namespace Independentsoft.Graph.QueryOptions;

public class IsNull : ICondition
{
    private readonly string name;

    public IsNull(string propertyName)
    {
        if (propertyName == null)
        {
            throw new ArgumentNullException(nameof(propertyName));
        }

        name = propertyName;
    }

    public string ToSearchString()
    {
        return (name + ":NULL");
    }

    public override string ToString()
    {
        return (name + "=null");
    }
}
