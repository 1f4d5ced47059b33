namespace Independentsoft.Graph.Calendars
{
    public enum EmptySuggestionsReason
    {
        None,
        AttendeesUnavailable,
        AttendeesUnavailableOrUnknown,
        LocationsUnavailable,
        OrganizerUnavailable,
        Unknown
    }
}
