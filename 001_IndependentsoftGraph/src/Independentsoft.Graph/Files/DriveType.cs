/*
 * Lists the kinds of drive; Personal has value 0, so it is the default.
 */
namespace Independentsoft.Graph.Files
{
    public enum DriveType
    {
        Personal,
        Business,
        DocumentLibrary
    }
}
