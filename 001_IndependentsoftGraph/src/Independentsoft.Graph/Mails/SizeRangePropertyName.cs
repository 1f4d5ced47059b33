/*
 * Holds the property-name strings for a size range's upper and lower bounds.
 */
namespace Independentsoft.Graph.Mails
{
    public static class SizeRangePropertyName
    {
        public const string MaximumSize = "maximumSize";
        public const string MinimumSize = "minimumSize";
    }
}
