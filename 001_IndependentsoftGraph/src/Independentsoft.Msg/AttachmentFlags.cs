namespace Independentsoft.Msg
{
    public enum AttachmentFlags
    {
        None,
        InvisibleInHtml,
        InvisibleInRtf
    }
}
