using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class BroadcastMeetingSettings : ICreatable, IUpdatable
    {
        public BroadcastMeetingCaptionSettings Captions;
        public bool IsRecordingEnabled;
        public bool IsAttendeeReportEnabled;
        public bool IsQuestionAndAnswerEnabled;
        public bool IsVideoOnDemandEnabled;
        public BroadcastMeetingAudience AllowedAudience = BroadcastMeetingAudience.UnknownFutureValue;

        public BroadcastMeetingSettings()
        {
        }

        internal BroadcastMeetingSettings(JsonObject jsonObject)
        {
            string allowedAudience = jsonObject.GetStringValue(Strings.ALLOWED_AUDIENCE);

            if (allowedAudience != null)
            {
                AllowedAudience = Utility.ToBroadcastMeetingAudience(allowedAudience);
            }

            JsonObject captions = jsonObject.GetObjectValue(Strings.CAPTIONS);

            if (captions != null)
            {
                Captions = new BroadcastMeetingCaptionSettings(captions);
            }

            IsRecordingEnabled = jsonObject.GetBooleanValue(Strings.IS_RECORDING_ENABLED);
            IsAttendeeReportEnabled = jsonObject.GetBooleanValue(Strings.IS_ATTENDEE_REPORT_ENABLED);
            IsQuestionAndAnswerEnabled = jsonObject.GetBooleanValue(Strings.IS_QUESTION_AND_ANSWER_ENABLED);
            IsVideoOnDemandEnabled = jsonObject.GetBooleanValue(Strings.IS_VIDEO_ON_DEMAND_ENABLED);
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (AllowedAudience != BroadcastMeetingAudience.UnknownFutureValue)
            {
                json += Json.ToJson(Strings.ALLOWED_AUDIENCE, Utility.ToString(AllowedAudience));
            }

            if (Captions != null)
            {
                json += Json.ToJson(Strings.CAPTIONS, Captions);
            }

            if (IsRecordingEnabled)
            {
                json += Json.ToJson(Strings.IS_RECORDING_ENABLED, IsRecordingEnabled);
            }

            if (IsAttendeeReportEnabled)
            {
                json += Json.ToJson(Strings.IS_ATTENDEE_REPORT_ENABLED, IsAttendeeReportEnabled);
            }

            if (IsQuestionAndAnswerEnabled)
            {
                json += Json.ToJson(Strings.IS_QUESTION_AND_ANSWER_ENABLED, IsQuestionAndAnswerEnabled);
            }

            if (IsVideoOnDemandEnabled)
            {
                json += Json.ToJson(Strings.IS_VIDEO_ON_DEMAND_ENABLED, IsVideoOnDemandEnabled);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains(Strings.ALLOWED_AUDIENCE) || propertyNames.Count == 0 && AllowedAudience != BroadcastMeetingAudience.UnknownFutureValue)
            {
                json += Json.ToJson(Strings.ALLOWED_AUDIENCE, Utility.ToString(AllowedAudience));
            }

            if (propertyNames.Contains(Strings.CAPTIONS) || propertyNames.Count == 0 && Captions != null)
            {
                json += Json.ToJson(Strings.CAPTIONS, Captions);
            }

            if (propertyNames.Contains(Strings.IS_RECORDING_ENABLED) || propertyNames.Count == 0)
            {
                json += Json.ToJson(Strings.IS_RECORDING_ENABLED, IsRecordingEnabled);
            }

            if (propertyNames.Contains(Strings.IS_ATTENDEE_REPORT_ENABLED) || propertyNames.Count == 0)
            {
                json += Json.ToJson(Strings.IS_ATTENDEE_REPORT_ENABLED, IsAttendeeReportEnabled);
            }

            if (propertyNames.Contains(Strings.IS_QUESTION_AND_ANSWER_ENABLED) || propertyNames.Count == 0)
            {
                json += Json.ToJson(Strings.IS_QUESTION_AND_ANSWER_ENABLED, IsQuestionAndAnswerEnabled);
            }

            if (propertyNames.Contains(Strings.IS_VIDEO_ON_DEMAND_ENABLED) || propertyNames.Count == 0)
            {
                json += Json.ToJson(Strings.IS_VIDEO_ON_DEMAND_ENABLED, IsVideoOnDemandEnabled);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
