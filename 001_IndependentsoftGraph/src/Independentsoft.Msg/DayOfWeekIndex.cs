namespace Independentsoft.Msg
{
    public enum DayOfWeekIndex
    {
        First,
        Second,
        Third,
        Fourth,
        Last
    }
}
