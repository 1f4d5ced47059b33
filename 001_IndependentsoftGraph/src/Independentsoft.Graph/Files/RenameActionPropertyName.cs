/*
 * Holds the property-name strings for a rename action: the old name and the new name.
 */
namespace Independentsoft.Graph.Files
{
    public static class RenameActionPropertyName
    {
        public const string OldName = "oldName";
        public const string NewName = "newName";
    }
}
