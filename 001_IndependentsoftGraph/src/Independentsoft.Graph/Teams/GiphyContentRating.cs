namespace Independentsoft.Graph.Teams
{
    public enum GiphyContentRating
    {
        Moderate,
        Strict
    }
}
