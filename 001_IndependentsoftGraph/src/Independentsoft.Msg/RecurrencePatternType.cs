namespace Independentsoft.Msg
{
    public enum RecurrencePatternType
    {
        Day,
        Week,
        Month,
        MonthEnd,
        MonthNth,
        HijriMonth,
        HijriMonthEnd,
        HijriMonthNth
    }
}
