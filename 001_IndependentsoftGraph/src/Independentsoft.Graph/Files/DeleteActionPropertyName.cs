/*
 * Holds the property-name strings for a delete action: its name and its object type.
 */
namespace Independentsoft.Graph.Files
{
    public static class DeleteActionPropertyName
    {
        public const string Name = "name";
        public const string ObjectType = "objectType";
    }
}
