/*
 * Restore record with no state; the JSON constructor reads nothing from its argument.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class RestoreAction
    {
        public RestoreAction()
        {
        }

        internal RestoreAction(JsonObject jObject)
        {
        }
    }
}
