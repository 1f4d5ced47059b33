/*
 * Holds the property-name strings for sharing details; Time is stored as "sharedDateTime".
 */
namespace Independentsoft.Graph.Files
{
    public static class SharedPropertyName
    {
        public const string Owner = "owner";
        public const string Scope = "scope";
        public const string SharedBy = "sharedBy";
        public const string Time = "sharedDateTime";
    }
}
