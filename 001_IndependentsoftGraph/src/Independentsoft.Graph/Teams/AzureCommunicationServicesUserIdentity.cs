/*
 * Converts an Azure Communication Services user identity between Graph JSON and three public
 * string fields. The internal constructor reads them. ToCreateJson writes each non-empty one, and
 * ToUpdateJson writes either the non-empty ones or exactly the named ones. Both build the body
 * from comma-ended fragments, trim the last comma and wrap the rest in braces.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class AzureCommunicationServicesUserIdentity : ICreatable, IUpdatable
    {
        public string Id;
        public string DisplayName;
        public string AzureCommunicationServicesResourceId;

        public AzureCommunicationServicesUserIdentity()
        {
        }

        internal AzureCommunicationServicesUserIdentity(JsonObject json)
        {
            Id = json.GetStringValue("id");
            DisplayName = json.GetStringValue("displayName");
            AzureCommunicationServicesResourceId = json.GetStringValue("azureCommunicationServicesResourceId");
        }

        /// <summary>
        /// With all three fields null or empty, the result is "{}".
        /// </summary>
        public string ToCreateJson()
        {
            string json = "";

            if (!string.IsNullOrEmpty(Id))
            {
                json += JsonWriter.CreateStringProperty("id", Id);
            }
            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }
            if (!string.IsNullOrEmpty(AzureCommunicationServicesResourceId))
            {
                json += JsonWriter.CreateStringProperty("azureCommunicationServicesResourceId", AzureCommunicationServicesResourceId);
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Every default check here uses IsNullOrEmpty, so empty strings are skipped when no names
        /// are given. Example: Id = "a1", DisplayName = "" and a null list give only the id
        /// property. Passing ["displayName"] instead gives only displayName, written empty, and
        /// drops id even though it is set.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            if (propertyNames.Contains("id") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(Id)))
            {
                json += JsonWriter.UpdateStringProperty("id", Id);
            }
            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(DisplayName)))
            {
                json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
            }
            if (propertyNames.Contains("azureCommunicationServicesResourceId") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(AzureCommunicationServicesResourceId)))
            {
                json += JsonWriter.UpdateStringProperty("azureCommunicationServicesResourceId", AzureCommunicationServicesResourceId);
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

            return json;
        }

        /// <summary>
        /// Returns null when DisplayName was never set.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
