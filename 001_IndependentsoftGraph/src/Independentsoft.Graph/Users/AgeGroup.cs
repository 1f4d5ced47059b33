namespace Independentsoft.Graph.Users
{
    public enum AgeGroup
    {
        None,
        Adult,
        Minor,
        NotAdult
    }
}
