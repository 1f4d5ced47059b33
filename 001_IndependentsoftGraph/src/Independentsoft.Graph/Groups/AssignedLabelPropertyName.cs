/*
 * Holds the property-name strings for an assigned label; Id maps to "labelId", not "id".
 */
namespace Independentsoft.Graph.Groups
{
    public static class AssignedLabelPropertyName
    {
        public const string Id = "labelId";
        public const string DisplayName = "displayName";
    }
}
