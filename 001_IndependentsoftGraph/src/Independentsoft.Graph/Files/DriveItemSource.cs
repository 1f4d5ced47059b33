/*
 * Describes where a drive item came from as an application value plus an external identifier,
 * parsed from JSON and serialized back for create requests, with each field left out when unset.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class DriveItemSource : ICreatable
    {
        public DriveItemSourceApplication Application = DriveItemSourceApplication.None;
        public string ExternalId;

        public DriveItemSource()
        {

        }

        internal DriveItemSource(JsonObject jsonObject)
        {
            string applicationString = jsonObject.GetStringValue("application");
            if (applicationString != null)
            {
                Application = EnumUtil.ParseDriveItemSourceApplication(applicationString);
            }

            // Assigned without a check, so whatever GetStringValue returns for a missing key ends
            // up here.
            ExternalId = jsonObject.GetStringValue("externalId");
        }

        public string ToCreateJson()
        {
            string value = "{";

            switch (Application)
            {
                case DriveItemSourceApplication.None:
                    break;
                default:
                    value += JsonWriter.CreateStringProperty("application", EnumUtil.FormatDriveItemSourceApplication(Application));
                    break;
            }

            // Null and empty identifiers are both skipped; with Application also at None the
            // output is {}.
            if (!string.IsNullOrEmpty(ExternalId))
            {
                value += JsonWriter.CreateStringProperty("externalId", ExternalId);
            }

            value = value.TrimEnd(',');
            value += "}";

            return value;
        }
    }
}
