namespace Independentsoft.Msg
{
    public enum BusyStatus
    {
        None,
        Free,
        Tentative,
        Busy,
        OutOfOffice
    }
}
