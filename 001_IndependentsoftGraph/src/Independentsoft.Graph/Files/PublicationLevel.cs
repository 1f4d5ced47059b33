/*
 * Lists the publication levels; Published has value 0 and is the default, and Checkout is 1.
 */
namespace Independentsoft.Graph.Files
{
    public enum PublicationLevel
    {
        Published,
        Checkout
    }
}
