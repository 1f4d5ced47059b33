/*
 * Wraps the pending content update, if any. The internal constructor builds a PendingContentUpdate
 * only when the JSON has a "pendingContentUpdate" object; otherwise the property returns null, as
 * it does after the public constructor.
 */
namespace Independentsoft.Graph.Files
{
    public class PendingOperations
    {
        private readonly PendingContentUpdate pendingContentUpdate;

        public PendingContentUpdate PendingContentUpdate
        {
            get { return pendingContentUpdate; }
        }

        public PendingOperations()
        {
        }

        internal PendingOperations(Json.Parser.JsonObject jsonObject)
        {
            Json.Parser.JsonObject contentUpdateValue = jsonObject.GetObjectValue("pendingContentUpdate");
            if (contentUpdateValue != null)
            {
                pendingContentUpdate = new PendingContentUpdate(contentUpdateValue);
            }
        }
    }
}
