/*
 * Maps broadcast meeting settings between parsed JSON and create or update payloads, with a
 * caption settings object nested inside. The JSON constructor converts the audience string through
 * EnumUtil, builds Captions only when a captions object is present, and reads four flags.
 * ToCreateJson emits only values that are set. ToUpdateJson emits the properties the caller names
 * or, for a null or empty list, all four flags plus the audience and captions when they are set.
 * In both writers Captions goes to JsonWriter as a creatable or updatable value.
 */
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
        /// <summary>
        /// UnknownFutureValue doubles as "not set": the JSON constructor keeps it when
        /// allowedAudience is absent, and both writers skip it unless the caller names it.
        /// </summary>
        public BroadcastMeetingAudience AllowedAudience = BroadcastMeetingAudience.UnknownFutureValue;

        public BroadcastMeetingSettings()
        {
        }

        internal BroadcastMeetingSettings(JsonObject jsonObject)
        {
            string allowedAudience = jsonObject.GetStringValue("allowedAudience");

            // A missing audience keeps the default instead of passing null to the parser.
            if (allowedAudience != null)
            {
                AllowedAudience = EnumUtil.ParseBroadcastMeetingAudience(allowedAudience);
            }

            JsonObject captions = jsonObject.GetObjectValue("captions");

            // Captions stays null when the object is absent, and the writers read null as not set.
            if (captions != null)
            {
                Captions = new BroadcastMeetingCaptionSettings(captions);
            }

            IsRecordingEnabled = jsonObject.GetBooleanValue("isRecordingEnabled");
            IsAttendeeReportEnabled = jsonObject.GetBooleanValue("isAttendeeReportEnabled");
            IsQuestionAndAnswerEnabled = jsonObject.GetBooleanValue("isQuestionAndAnswerEnabled");
            IsVideoOnDemandEnabled = jsonObject.GetBooleanValue("isVideoOnDemandEnabled");
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (AllowedAudience != BroadcastMeetingAudience.UnknownFutureValue)
            {
                json += JsonWriter.CreateStringProperty("allowedAudience", EnumUtil.FormatBroadcastMeetingAudience(AllowedAudience));
            }

            if (Captions != null)
            {
                json += JsonWriter.CreatableProperty("captions", Captions);
            }

            // A false flag matches its default and is omitted from the create payload.
            if (IsRecordingEnabled)
            {
                json += JsonWriter.CreateBoolProperty("isRecordingEnabled", IsRecordingEnabled);
            }

            if (IsAttendeeReportEnabled)
            {
                json += JsonWriter.CreateBoolProperty("isAttendeeReportEnabled", IsAttendeeReportEnabled);
            }

            if (IsQuestionAndAnswerEnabled)
            {
                json += JsonWriter.CreateBoolProperty("isQuestionAndAnswerEnabled", IsQuestionAndAnswerEnabled);
            }

            if (IsVideoOnDemandEnabled)
            {
                json += JsonWriter.CreateBoolProperty("isVideoOnDemandEnabled", IsVideoOnDemandEnabled);
            }

            // Removes the trailing comma before closing the object; an all-default instance yields
            // {}.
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

            // Because && binds before ||, naming allowedAudience writes it even when it holds
            // UnknownFutureValue. With an empty list it is written only when set.
            if (propertyNames.Contains("allowedAudience") || propertyNames.Count == 0 && AllowedAudience != BroadcastMeetingAudience.UnknownFutureValue)
            {
                json += JsonWriter.UpdateStringProperty("allowedAudience", EnumUtil.FormatBroadcastMeetingAudience(AllowedAudience));
            }

            // Names ["captions"] with Captions null still reach UpdatableProperty, passing null.
            if (propertyNames.Contains("captions") || propertyNames.Count == 0 && Captions != null)
            {
                json += JsonWriter.UpdatableProperty("captions", Captions);
            }

            // The flags have no unset state, so an empty list writes all four of them every time.
            if (propertyNames.Contains("isRecordingEnabled") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isRecordingEnabled", IsRecordingEnabled);
            }

            if (propertyNames.Contains("isAttendeeReportEnabled") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isAttendeeReportEnabled", IsAttendeeReportEnabled);
            }

            if (propertyNames.Contains("isQuestionAndAnswerEnabled") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isQuestionAndAnswerEnabled", IsQuestionAndAnswerEnabled);
            }

            if (propertyNames.Contains("isVideoOnDemandEnabled") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isVideoOnDemandEnabled", IsVideoOnDemandEnabled);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
