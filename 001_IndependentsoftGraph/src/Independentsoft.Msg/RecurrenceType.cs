namespace Independentsoft.Msg
{
    public enum RecurrenceType
    {
        None,
        Daily,
        Weekly,
        Monthly,
        Yearly,
        MonthNth,
        YearNth
    }
}
