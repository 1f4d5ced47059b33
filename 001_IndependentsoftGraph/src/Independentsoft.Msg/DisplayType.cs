namespace Independentsoft.Msg
{
    public enum DisplayType
    {
        None,
        MailUser,
        DistributionList,
        Forum,
        Agent,
        Organization,
        PrivateDistributionList,
        RemoteMailUser,
        Folder,
        FolderLink,
        FolderSpecial,
        Modifiable,
        GlobalAddressBook,
        LocalAddressBook,
        WideAreaNetworkAddressBook,
        NotSpecific
    }
}
