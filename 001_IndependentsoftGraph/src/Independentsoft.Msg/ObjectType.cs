namespace Independentsoft.Msg
{
    public enum ObjectType
    {
        None,
        MessageStore,
        AddressBook,
        Folder,
        AddressBookContainer,
        Message,
        MailUser,
        Attachment,
        DistributionList,
        ProfileSelection,
        Status,
        Session,
        Form
    }
}
