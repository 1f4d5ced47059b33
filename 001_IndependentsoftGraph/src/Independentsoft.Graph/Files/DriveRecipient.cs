/*
 * Identifies a sharing recipient by email, alias or object ID, read from JSON and written back
 * with only the non-empty fields.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class DriveRecipient : ICreatable
    {
        public string Email;
        public string Alias;
        public string ObjectId;

        public DriveRecipient()
        {

        }

        /// <summary>
        /// Each field is read independently, so any combination of the three may be filled.
        /// </summary>
        internal DriveRecipient(JsonObject jsonObject)
        {
            Email = jsonObject.GetStringValue("email");
            Alias = jsonObject.GetStringValue("alias");
            ObjectId = jsonObject.GetStringValue("objectId");
        }

        public string ToCreateJson()
        {
            string value = "{";

            if (!string.IsNullOrEmpty(Email))
            {
                value += JsonWriter.CreateStringProperty("email", Email);
            }

            if (!string.IsNullOrEmpty(Alias))
            {
                value += JsonWriter.CreateStringProperty("alias", Alias);
            }

            if (!string.IsNullOrEmpty(ObjectId))
            {
                value += JsonWriter.CreateStringProperty("objectId", ObjectId);
            }

            // Trims trailing commas before closing; with all three fields null or empty the output
            // is {}.
            value = value.TrimEnd(',');
            value += "}";

            return value;
        }
    }
}
