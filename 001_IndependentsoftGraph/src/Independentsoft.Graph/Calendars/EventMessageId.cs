/*
 * Gives the relative request path for one message, formed from the messages segment and the id
 * passed to the constructor.
 */
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class EventMessageId : OutlookResourceId
    {
        public EventMessageId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                string path = "messages/";

                // A null id yields just "messages/", with nothing after the slash.
                if (Id != null)
                {
                    path += Id;
                }

                return path;
            }
        }
    }
}
