/*
 * Wraps the outcome of a meeting-time search: a reason code plus the list of MeetingTimeSuggestion
 * objects built from the JSON array. It is only parsed, never serialized. The readonly fields are
 * set once in the constructor.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class MeetingTimeSuggestionsResult
    {
        /// <summary>
        /// Stays None unless the JSON carries an emptySuggestionsReason string.
        /// </summary>
        private readonly EmptySuggestionsReason emptySuggestionsReason = EmptySuggestionsReason.None;
        private readonly IList<MeetingTimeSuggestion> meetingTimeSuggestions = new List<MeetingTimeSuggestion>();

        public EmptySuggestionsReason EmptySuggestionsReason
        {
            get { return emptySuggestionsReason; }
        }

        public IList<MeetingTimeSuggestion> MeetingTimeSuggestions
        {
            get { return meetingTimeSuggestions; }
        }

        public MeetingTimeSuggestionsResult()
        {
        }

        internal MeetingTimeSuggestionsResult(JsonObject jsonObject)
        {
            string type = jsonObject.GetStringValue("emptySuggestionsReason");
            if (type != null)
            {
                emptySuggestionsReason = EnumStrings.ParseEmptySuggestionsReason(type);
            }

            // Each array element becomes one MeetingTimeSuggestion, kept in the server's order.
            foreach (JsonObject item in jsonObject.GetArrayValues("meetingTimeSuggestions"))
            {
                MeetingTimeSuggestions.Add(new MeetingTimeSuggestion(item));
            }
        }
    }
}
