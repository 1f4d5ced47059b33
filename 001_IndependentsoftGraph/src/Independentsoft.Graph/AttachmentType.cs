namespace Independentsoft.Graph
{
    public enum AttachmentType
    {
        File,
        Item,
        Reference
    }
}
