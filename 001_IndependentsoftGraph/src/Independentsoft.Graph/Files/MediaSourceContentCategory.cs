/*
 * Lists the content categories; Meeting has value 0 and is the default, and None comes last.
 */
namespace Independentsoft.Graph.Files
{
    public enum MediaSourceContentCategory
    {
        Meeting,
        LiveStream,
        Presentation,
        ScreenRecording,
        UnknownFutureValue,
        None
    }
}
