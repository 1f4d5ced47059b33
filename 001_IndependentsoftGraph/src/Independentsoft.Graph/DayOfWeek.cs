namespace Independentsoft.Graph
{
    public enum DayOfWeek
    {
        None,
        Friday,
        Monday,
        Saturday,
        Sunday,
        Thursday,
        Tuesday,
        Wednesday
    }
}
