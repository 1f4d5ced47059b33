namespace Independentsoft.Msg
{
    public enum RecipientType
    {
        None,
        To,
        Cc,
        Bcc,
        P1
    }
}
