/*
 * Holds the property-name strings for a column default: a formula and a value.
 */
namespace Independentsoft.Graph.Sites
{
    public static class DefaultColumnValuePropertyName
    {
        public const string Formula = "formula";
        public const string Value = "value";
    }
}
