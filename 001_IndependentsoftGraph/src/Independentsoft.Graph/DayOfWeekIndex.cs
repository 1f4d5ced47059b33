namespace Independentsoft.Graph
{
    public enum DayOfWeekIndex
    {
        None,
        First,
        Fourth,
        Last,
        Second,
        Third
    }
}
