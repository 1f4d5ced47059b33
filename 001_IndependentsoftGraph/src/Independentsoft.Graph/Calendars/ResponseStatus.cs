/*
 * Holds a response type and its time, parsed from a JSON object and exposed read-only.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Calendars
{
    public class ResponseStatus
    {
        /// <summary>
        /// Stays None when the JSON lacks a response key or the public constructor is used.
        /// </summary>
        private readonly ResponseType type = ResponseType.None;
        private readonly DateTime time;

        public ResponseType Type
        {
            get { return type; }
        }

        public DateTime Time
        {
            get { return time; }
        }

        public ResponseStatus()
        {
        }

        internal ResponseStatus(JsonObject jsonObject)
        {
            string type = jsonObject.GetStringValue("response");
            if (type != null)
            {
                this.type = GraphEnumMapping.ToResponseType(type);
            }

            time = jsonObject.GetDateTimeValue("time");
        }

        /// <summary>
        /// Returns the enum name, so an unset status prints "None".
        /// </summary>
        public override string ToString()
        {
            return Type.ToString();
        }
    }
}
