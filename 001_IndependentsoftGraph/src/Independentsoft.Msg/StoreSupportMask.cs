namespace Independentsoft.Msg
{
    public enum StoreSupportMask
    {
        Ansi,
        Attachments,
        Categorize,
        Create,
        Html,
        ItemProc,
        LocalStore,
        Modify,
        MultiValueProperties,
        Notify,
        Ole,
        PublicFolders,
        Pusher,
        ReadOnly,
        Restrictions,
        Rtf,
        Search,
        Sort,
        Submit,
        UncompressedRtf,
        Unicode,
        EntryIdUnique
    }
}
