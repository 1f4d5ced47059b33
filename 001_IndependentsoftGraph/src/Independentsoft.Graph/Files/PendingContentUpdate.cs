/*
 * Holds the time a content update was queued, read from the JSON key "queuedDateTime"; the public
 * constructor leaves it at DateTime's default value.
 */
namespace Independentsoft.Graph.Files
{
    using System;

    public class PendingContentUpdate
    {
        private readonly DateTime queuedTime;

        public DateTime QueuedTime
        {
            get { return queuedTime; }
        }

        public PendingContentUpdate()
        {
        }

        internal PendingContentUpdate(Json.Parser.JsonObject jsonObject)
        {
            queuedTime = jsonObject.GetDateTimeValue("queuedDateTime");
        }
    }
}
