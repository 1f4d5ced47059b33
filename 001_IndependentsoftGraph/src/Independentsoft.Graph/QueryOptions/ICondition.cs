/*
 * Defines the contract for conditions that render themselves as text through ToSearchString.
 */
namespace Independentsoft.Graph.QueryOptions
{
    public interface ICondition
    {
        string ToSearchString();
    }
}
