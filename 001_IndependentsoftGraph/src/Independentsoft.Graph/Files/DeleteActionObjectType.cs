/*
 * Names a file or a folder; File has value 0 and is the default.
 */
namespace Independentsoft.Graph.Files
{
    public enum DeleteActionObjectType
    {
        File,
        Folder
    }
}
