/*
 * Lists the standard folders; Documents has value 0 and is the default, and None comes last.
 */
namespace Independentsoft.Graph.Files
{
    public enum StandardDriveFolder
    {
        Documents,
        Photos,
        CameraRoll,
        AppRoot,
        Music,
        None
    }
}
