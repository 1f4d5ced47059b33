namespace Independentsoft.Graph
{
    public enum StandardMailboxFolder
    {
        None,
        Archive,
        Clutter,
        Conflicts,
        ConversationHistory,
        DeletedItems,
        Drafts,
        Inbox,
        JunkEmail,
        LocalFailures,
        MailboxRoot,
        Outbox,
        RecoverableItemsDeletions,
        Scheduled,
        SearchFolders,
        SentItems,
        ServerFailures,
        SyncIssues
    }
}
