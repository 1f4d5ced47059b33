/*
 * Wraps an event identifier as a resource id whose path is the identifier behind a slash.
 */
namespace Independentsoft.Graph.Calendars
{
    public class EventId : OutlookResourceId
    {
        public EventId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                // For example, id "abc" gives the path "/abc".
                return "/" + Id;
            }
        }
    }
}
