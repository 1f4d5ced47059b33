/*
 * Holds the property-name strings for a move action: "from" and "to".
 */
namespace Independentsoft.Graph.Files
{
    public static class MoveActionPropertyName
    {
        public const string From = "from";
        public const string To = "to";
    }
}
