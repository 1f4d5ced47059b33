/*
 * Maps a broadcast meeting's caption settings between a parsed JSON object and the JSON text of
 * create and update payloads. The internal constructor reads the enabled flag, the spoken language
 * and the list of translation languages. ToCreateJson writes only values that are set.
 * ToUpdateJson writes the properties the caller names or, when no names are given, the flag plus
 * whichever other values are set.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class BroadcastMeetingCaptionSettings: ICreatable, IUpdatable
    {
        public bool IsCaptionEnabled;
        public string SpokenLanguage;

        /// <summary>
        /// Get-only, so callers fill the list in place; both writers read it directly and treat an
        /// empty list as unset.
        /// </summary>
        public IList<string> TranslationLanguages
        {
            get { return translationLanguages; }
        }

        private readonly IList<string> translationLanguages = new List<string>();

        public BroadcastMeetingCaptionSettings()
        {
        }

        internal BroadcastMeetingCaptionSettings(JsonObject jsonObject)
        {
            IsCaptionEnabled = jsonObject.GetBooleanValue("isCaptionEnabled");
            SpokenLanguage = jsonObject.GetStringValue("spokenLanguage");

            foreach (string value in jsonObject.GetStringArrayValues("translationLanguages"))
            {
                TranslationLanguages.Add(value);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            // False is treated as unset and left out, so a create payload never carries
            // isCaptionEnabled set to false.
            if(IsCaptionEnabled)
            {
                json += JsonWriter.CreateBoolProperty("isCaptionEnabled", IsCaptionEnabled);
            }

            if (!String.IsNullOrEmpty(SpokenLanguage))
            {
                json += JsonWriter.CreateStringProperty("spokenLanguage", SpokenLanguage);
            }

            if (TranslationLanguages.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("translationLanguages", TranslationLanguages);
            }

            // Strips the comma left after the last written property; with nothing set the result
            // is {}.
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

            // && binds tighter than ||, so a named property is always written, even when empty.
            // With no names, the flag is always written and the other two only when set. For
            // example, names ["spokenLanguage"] with SpokenLanguage null still writes
            // spokenLanguage.
            if (propertyNames.Contains("isCaptionEnabled") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isCaptionEnabled", IsCaptionEnabled);
            }

            if (propertyNames.Contains("spokenLanguage") || propertyNames.Count == 0 && !String.IsNullOrEmpty(SpokenLanguage))
            {
                json += JsonWriter.UpdateStringProperty("spokenLanguage", SpokenLanguage);
            }

            if (propertyNames.Contains("translationLanguages") || propertyNames.Count == 0 && TranslationLanguages.Count > 0)
            {
                json += JsonWriter.UpdateStringListProperty("translationLanguages", TranslationLanguages);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
