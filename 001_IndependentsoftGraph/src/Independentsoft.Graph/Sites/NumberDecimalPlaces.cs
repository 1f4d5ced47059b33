namespace Independentsoft.Graph.Sites
{
    public enum NumberDecimalPlaces
    {
        None,
        Automatic,
        Five,
        Four,
        One,
        Three,
        Two
    }
}
