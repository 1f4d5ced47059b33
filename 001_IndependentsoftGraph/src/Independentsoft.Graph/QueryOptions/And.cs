/*
 * Combines several conditions into one whose text wraps each child in parentheses and puts AND
 * between them. Every constructor fills the same list, and the Conditions property exposes that
 * list directly. ToString rebuilds the text from the list on each call, so conditions added or
 * removed after construction show up in the output.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.QueryOptions;

public class And : ICondition
{
    private readonly IList<ICondition> conditions = new List<ICondition>();

    /// <summary>
    /// The fixed-arity constructors throw ArgumentNullException for any null argument. They keep
    /// the arguments in the order given, which is also their order in the output.
    /// </summary>
    public And(ICondition condition1, ICondition condition2)
    {
        if (condition1 == null)
        {
            throw new ArgumentNullException(nameof(condition1));
        }

        if (condition2 == null)
        {
            throw new ArgumentNullException(nameof(condition2));
        }

        Conditions.Add(condition1);
        Conditions.Add(condition2);
    }

    public And(ICondition condition1, ICondition condition2, ICondition condition3)
    {
        if (condition1 == null)
        {
            throw new ArgumentNullException(nameof(condition1));
        }

        if (condition2 == null)
        {
            throw new ArgumentNullException(nameof(condition2));
        }

        if (condition3 == null)
        {
            throw new ArgumentNullException(nameof(condition3));
        }

        Conditions.Add(condition1);
        Conditions.Add(condition2);
        Conditions.Add(condition3);
    }

    public And(ICondition condition1, ICondition condition2, ICondition condition3, ICondition condition4)
    {
        if (condition1 == null)
        {
            throw new ArgumentNullException(nameof(condition1));
        }

        if (condition2 == null)
        {
            throw new ArgumentNullException(nameof(condition2));
        }

        if (condition3 == null)
        {
            throw new ArgumentNullException(nameof(condition3));
        }

        if (condition4 == null)
        {
            throw new ArgumentNullException(nameof(condition4));
        }

        Conditions.Add(condition1);
        Conditions.Add(condition2);
        Conditions.Add(condition3);
        Conditions.Add(condition4);
    }

    /// <summary>
    /// The array and list constructors throw only when the collection itself is null. Null elements
    /// are skipped without error, and an empty collection leaves Conditions empty.
    /// </summary>
    public And(ICondition[] conditions)
    {
        if (conditions == null)
        {
            throw new ArgumentNullException(nameof(conditions));
        }

        for (int i = 0; i < conditions.Length; i++)
        {
            if (conditions[i] != null)
            {
                Conditions.Add(conditions[i]);
            }
        }
    }

    public And(IList<ICondition> conditions)
    {
        if (conditions == null)
        {
            throw new ArgumentNullException(nameof(conditions));
        }

        for (int i = 0; i < conditions.Count; i++)
        {
            if (conditions[i] != null)
            {
                Conditions.Add(conditions[i]);
            }
        }
    }

    public IList<ICondition> Conditions => conditions;

    /// <summary>
    /// Returns the same text as ToString, so the children are rendered through their ToString form,
    /// not their ToSearchString form.
    /// </summary>
    public string ToSearchString()
    {
        return ToString();
    }

    public override string ToString()
    {
        int size = Conditions.Count;

        if (size > 0)
        {
            var sb = new StringBuilder(64);

            for (int i = 0; i < size; i++)
            {
                // Each child is turned to text through its ToString. For example, children a eq 1
                // and b gt 2 give (a eq 1) AND (b gt 2), and a single child gives just (a eq 1).
                sb.Append("(" + Conditions[i] + ")");

                if (i < Conditions.Count - 1)
                {
                    sb.Append(" AND ");
                }
            }

            return sb.ToString();
        }

        // With no conditions the result is an empty string rather than empty parentheses.
        return "";
    }
}
