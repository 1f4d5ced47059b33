namespace Independentsoft.Graph.Calendars
{
    public enum RecurrencePatternType
    {
        AbsoluteMonthly,
        AbsoluteYearly,
        Daily,
        RelativeMonthly,
        RelativeYearly,
        Weekly
    }
}
