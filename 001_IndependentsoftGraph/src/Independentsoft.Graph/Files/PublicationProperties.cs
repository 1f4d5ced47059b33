/*
 * Holds an item's publication level and version id, read from JSON or set by callers through
 * public fields. It writes them back as JSON for create and update requests.
 */
namespace Independentsoft.Graph.Files
{
    using System;
    using System.Collections.Generic;

    public class PublicationProperties : ICreatable, IUpdatable
    {
        public PublicationLevel Level;
        public string VersionId;

        public PublicationProperties()
        {
        }

        internal PublicationProperties(Json.Parser.JsonObject jsonObject)
        {
            string levelValue = jsonObject.GetStringValue("level");

            if (levelValue != null)
            {
                Level = EnumStrings.ParsePublicationLevel(levelValue);
            }

            VersionId = jsonObject.GetStringValue("versionId");
        }

        /// <summary>
        /// The level is always written, and versionId only when it is neither null nor empty;
        /// TrimEnd drops the trailing comma.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            json += "\"level\":\"" + EnumStrings.PublicationLevelToString(Level) + "\",";

            if (!string.IsNullOrEmpty(VersionId))
            {
                json += "\"versionId\":\"" + VersionId + "\",";
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list means all properties: level always, and versionId unless it is
        /// null. A named property is written even if unset, so ["versionId"] with VersionId null
        /// gives {"versionId":""}, because concatenating null adds nothing. A list naming neither
        /// property gives {}.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("level") || propertyNames.Count == 0)
            {
                json += "\"level\":\"" + EnumStrings.PublicationLevelToString(Level) + "\",";
            }

            if (propertyNames.Contains("versionId") || (propertyNames.Count == 0 && VersionId != null))
            {
                json += "\"versionId\":\"" + VersionId + "\",";
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }
    }
}
