/*
 * Abstract base for web parts, holding only an Id kept as a public, writable field.
 */
namespace Independentsoft.Graph.Sites;

public abstract class WebPart
{
    protected WebPart()
    {
    }
    
    public string? Id;
}
