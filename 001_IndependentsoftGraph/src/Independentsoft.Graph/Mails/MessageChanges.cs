/*
 * Holds one page of message change results parsed from a JSON response: each element of the
 * "value" array becomes a Message, and the next and delta links are kept as read.
 */
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    public class MessageChanges
    {
        public MessageChanges()
        {
        }

        internal MessageChanges(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            NextLink = jsonObject.GetStringValue("@odata.nextLink");
            DeltaLink = jsonObject.GetStringValue("@odata.deltaLink");

            foreach(Json.Parser.JsonValue jsonValue in jsonObject.GetArrayValues("value"))
            {
                Message message = new Message((Independentsoft.Json.Parser.JsonObject)jsonValue);
                Messages.Add(message);
            }
        }

        public string NextLink { get; }

        public string DeltaLink { get; }

        public IList<Message> Messages { get; } = new List<Message>();

        public override string ToString()
        {
            // Returns NextLink when present and DeltaLink otherwise, so a page with a next link
            // reports that one; the result is null when neither is set.
            return NextLink ?? DeltaLink;
        }
    }
}
