namespace Independentsoft.Graph
{
    /// <summary>
    /// An object that can be written as the JSON body of a create request.
    /// </summary>
    public interface ICreatable
    {
        string ToCreateJson();
    }
}
