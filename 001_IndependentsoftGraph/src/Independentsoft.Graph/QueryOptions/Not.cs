/*
 * Wraps another condition in NOT(...), forwarding each string form to the matching form of the
 * inner condition.
 */
using System;

namespace Independentsoft.Graph.QueryOptions;

public class Not : ICondition
{
    private readonly ICondition condition;

    public Not(ICondition condition)
    {
        if (condition == null)
        {
            throw new ArgumentNullException(nameof(condition));
        }

        this.condition = condition;
    }

    public string ToSearchString()
    {
        return ("NOT(" + condition.ToSearchString() + ")");
    }

    public override string ToString()
    {
        // Wrapping IsNull on x gives NOT(x=null) here and NOT(x:NULL) from ToSearchString.
        return ("NOT(" + condition + ")");
    }
}
