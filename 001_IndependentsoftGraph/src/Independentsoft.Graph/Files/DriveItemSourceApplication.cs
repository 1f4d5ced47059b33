/*
 * Lists the source applications; Teams has value 0 and is the default, not None, which comes last.
 */
namespace Independentsoft.Graph.Files
{
    public enum DriveItemSourceApplication
    {
        Teams,
        Yammer,
        SharePoint,
        OneDrive,
        Stream,
        PowerPoint,
        Office,
        UnknownFutureValue,
        None
    }
}
