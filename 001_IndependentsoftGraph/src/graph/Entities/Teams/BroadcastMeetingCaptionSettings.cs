using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class BroadcastMeetingCaptionSettings: ICreatable, IUpdatable
    {
        public bool IsCaptionEnabled;
        public string SpokenLanguage;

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
            IsCaptionEnabled = jsonObject.GetBooleanValue(Strings.IS_CAPTION_ENABLED);
            SpokenLanguage = jsonObject.GetStringValue(Strings.SPOKEN_LANGUAGE);

            foreach (string value in jsonObject.GetStringArrayValues(Strings.TRANSLATION_LANGUAGES))
            {
                TranslationLanguages.Add(value);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            if(IsCaptionEnabled)
            {
                json += Json.ToJson(Strings.IS_CAPTION_ENABLED, IsCaptionEnabled);
            }

            if (!String.IsNullOrEmpty(SpokenLanguage))
            {
                json += Json.ToJson(Strings.SPOKEN_LANGUAGE, SpokenLanguage);
            }

            if (TranslationLanguages.Count > 0)
            {
                json += Json.ToJson(Strings.TRANSLATION_LANGUAGES, TranslationLanguages);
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

            if (propertyNames.Contains(Strings.IS_CAPTION_ENABLED) || propertyNames.Count == 0)
            {
                json += Json.ToJson(Strings.IS_CAPTION_ENABLED, IsCaptionEnabled);
            }

            if (propertyNames.Contains(Strings.SPOKEN_LANGUAGE) || propertyNames.Count == 0 && !String.IsNullOrEmpty(SpokenLanguage))
            {
                json += Json.ToJson(Strings.SPOKEN_LANGUAGE, SpokenLanguage);
            }

            if (propertyNames.Contains(Strings.TRANSLATION_LANGUAGES) || propertyNames.Count == 0 && TranslationLanguages.Count > 0)
            {
                json += Json.ToJson(Strings.TRANSLATION_LANGUAGES, TranslationLanguages);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
