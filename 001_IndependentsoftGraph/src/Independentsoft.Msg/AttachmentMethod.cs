namespace Independentsoft.Msg
{
    public enum AttachmentMethod
    {
        None,
        NoAttachment,
        AttachByValue,
        AttachByReference,
        AttachByReferenceResolve,
        AttachByReferenceOnly,
        EmbeddedMessage,
        Ole
    }
}
