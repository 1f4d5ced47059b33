namespace Independentsoft.Graph.Users
{
    public enum ConsentProvidedForMinor
    {
        None,
        Denied,
        Granted,
        NotRequired
    }
}
