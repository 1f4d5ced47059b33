/*
 * Marker type with no members beyond a constructor that sets nothing.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class RootProperties
    {
        public RootProperties()
        {
        }
    }
}
