/*
 * Holds the message and response code of a free/busy lookup error, read once from a JSON object
 * and exposed read-only.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class FreeBusyError
    {
        private readonly string message;
        private readonly string responseCode;

        public string Message
        {
            get { return message; }
        }

        public string ResponseCode
        {
            get { return responseCode; }
        }

        public FreeBusyError()
        {
        }

        /// <summary>
        /// Both fields are set only here; the public constructor leaves them null, so ToString then
        /// returns null.
        /// </summary>
        internal FreeBusyError(JsonObject jsonObject)
        {
            message = jsonObject.GetStringValue("message");
            responseCode = jsonObject.GetStringValue("responseCode");
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
