namespace Independentsoft.Graph
{
    public enum ReferenceAttachmentProvider
    {
        None,
        Dropbox,
        OneDriveBusiness,
        OneDriveConsumer,
        Other
    }
}
