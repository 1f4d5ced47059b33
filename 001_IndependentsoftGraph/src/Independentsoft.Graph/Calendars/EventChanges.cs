using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
	/// <summary>
	/// Represents event's delta result.
	/// </summary>
	public class EventChanges
    {
        /// <summary>
        /// Gets the URL which could be used to get next delta result.
        /// </summary>
        public string NextLink
        {
            get
            {
                return nextLink;
            }
        }

        private readonly string nextLink;

        /// <summary>
        /// Gets the URL which could be used to get next delta result.
        /// </summary>
        public string DeltaLink
        {
            get
            {
                return deltaLink;
            }
        }

        private readonly string deltaLink;

        /// <summary>
        /// Gets the event collection. 
        /// If result contains updated and deleted events GetEventDelta method(with parameter deltaLink) should be called again to get updates.
        /// Deleted event has '@removed' property with reason.
        /// </summary>
        public IList<Event> Events
        {
            get
            {
                return events;
            }
        }

        /// <summary>
        /// Initialized here so Events is never null, even after the parameterless constructor.
        /// </summary>
        private readonly IList<Event> events = new List<Event>();

        public EventChanges()
		{
		}

        internal EventChanges(JsonObject jsonObject)
        {
            nextLink = jsonObject.GetStringValue("@odata.nextLink");
            deltaLink = jsonObject.GetStringValue("@odata.deltaLink");

            // Each array item is cast to JsonObject, so an item that is not an object throws
            // InvalidCastException. Items are added in array order.
            foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
            {
                Event e = new Event((JsonObject)jsonValue);
                Events.Add(e);
            }
        }

        public override string ToString()
        {
            // A page carries a next link while more results remain, so that link is preferred. The
            // delta link is returned only when no next link is present, and the result is null if
            // neither is set.
            string returnValue = NextLink;

            if (returnValue == null)
            {
                returnValue = DeltaLink;
            }

            return returnValue;
        }
    }
}
