/*
 * Holds the property-name strings for a calculated column; DateTimeFormat is stored simply as
 * "format".
 */
namespace Independentsoft.Graph.Sites
{
    public static class CalculatedColumnPropertyName
    {
        public const string DateTimeFormat = "format";
        public const string Formula = "formula";
        public const string OutputType = "outputType";
    }
}
