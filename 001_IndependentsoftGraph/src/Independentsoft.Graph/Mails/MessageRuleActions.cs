/*
 * Holds the actions a message rule applies, filled either by the caller through public fields or
 * from a JSON object, and written back as JSON text for create or update requests. Recipient lists
 * arrive as arrays of wrapper objects that hold the address under an "emailAddress" key, and the
 * writers receive the same key so the wrapper shape is kept on output. Both serializers assemble
 * the object by appending one fragment per property through JsonWriter and then closing the
 * braces. MessageRule holds an instance of this class in its Actions field.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    public class MessageRuleActions : ICreatable, IUpdatable
    {
        /// <summary>
        /// The list fields start as empty lists, so the Count checks in both serializers work
        /// without null tests unless a caller assigns null.
        /// </summary>
        public IList<string> AssignCategories = new List<string>();
        public string CopyToFolder;
        public bool Delete;
        public IList<EmailAddress> ForwardAsAttachmentTo = new List<EmailAddress>();
        public IList<EmailAddress> ForwardTo = new List<EmailAddress>();
        public bool MarkAsRead;
        /// <summary>
        /// None marks the value as not set: the constructor keeps it when the key is missing, and
        /// ToCreateJson skips it.
        /// </summary>
        public Importance MarkImportance = Importance.None;
        public string MoveToFolder;
        public bool PermanentDelete;
        public IList<EmailAddress> RedirectTo = new List<EmailAddress>();
        public bool StopProcessingRules;

        public MessageRuleActions()
        {
        }

        internal MessageRuleActions(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            foreach (string category in jsonObject.GetStringArrayValues("assignCategories"))
            {
                AssignCategories.Add(category);
            }

            CopyToFolder = jsonObject.GetStringValue("copyToFolder");
            Delete = jsonObject.GetBooleanValue("delete");

            foreach (Json.Parser.JsonValue emailJsonValue in jsonObject.GetArrayValues("forwardAsAttachmentTo"))
            {
                // Each recipient element is cast to an object and its "emailAddress" child is
                // read. An element without that child is skipped, so the list can hold fewer
                // entries than the JSON array.
                Independentsoft.Json.Parser.JsonObject emailJsonObject = ((Independentsoft.Json.Parser.JsonObject)emailJsonValue).GetObjectValue("emailAddress");

                if (emailJsonObject != null)
                {
                    EmailAddress email = new EmailAddress(emailJsonObject);
                    ForwardAsAttachmentTo.Add(email);
                }
            }

            foreach (Json.Parser.JsonValue emailJsonValue in jsonObject.GetArrayValues("forwardTo"))
            {
                Independentsoft.Json.Parser.JsonObject emailJsonObject = ((Independentsoft.Json.Parser.JsonObject)emailJsonValue).GetObjectValue("emailAddress");

                if (emailJsonObject != null)
                {
                    EmailAddress email = new EmailAddress(emailJsonObject);
                    ForwardTo.Add(email);
                }
            }

            this.MarkAsRead = jsonObject.GetBooleanValue("markAsRead");

            string markImportanceValue = jsonObject.GetStringValue("markImportance");
            if (markImportanceValue != null)
            {
                // Matches the text to an Importance member name while ignoring case, so text that
                // differs from a member name only in letter case still parses. Text matching no
                // member makes Enum.Parse throw, which fails the whole construction.
                this.MarkImportance = (Importance)Enum.Parse(typeof(Importance), markImportanceValue, true);
            }

            this.MoveToFolder = jsonObject.GetStringValue("moveToFolder");
            this.PermanentDelete = jsonObject.GetBooleanValue("permanentDelete");

            foreach (Json.Parser.JsonValue emailJsonValue in jsonObject.GetArrayValues("redirectTo"))
            {
                Independentsoft.Json.Parser.JsonObject emailJsonObject = ((Independentsoft.Json.Parser.JsonObject)emailJsonValue).GetObjectValue("emailAddress");

                if (emailJsonObject != null)
                {
                    EmailAddress email = new EmailAddress(emailJsonObject);
                    RedirectTo.Add(email);
                }
            }

            StopProcessingRules = jsonObject.GetBooleanValue("stopProcessingRules");
        }

        /// <summary>
        /// Create JSON leaves out empty lists, null folder ids, false flags and an importance of
        /// None, so a default-constructed instance produces just "{}".
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            if (AssignCategories.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("assignCategories", AssignCategories);
            }

            if (CopyToFolder != null)
            {
                json += JsonWriter.CreateStringProperty("copyToFolder", CopyToFolder);
            }

            if (Delete)
            {
                json += JsonWriter.CreateBoolProperty("delete", Delete);
            }

            if (ForwardAsAttachmentTo.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("forwardAsAttachmentTo", "emailAddress", ForwardAsAttachmentTo);
            }

            if (ForwardTo.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("forwardTo", "emailAddress", ForwardTo);
            }

            if (MarkAsRead)
            {
                json += JsonWriter.CreateBoolProperty("markAsRead", MarkAsRead);
            }

            if (MarkImportance != Importance.None)
            {
                json += JsonWriter.CreateStringProperty("markImportance", EnumStrings.FormatImportance(MarkImportance));
            }

            if (MoveToFolder != null)
            {
                json += JsonWriter.CreateStringProperty("moveToFolder", MoveToFolder);
            }

            if (PermanentDelete)
            {
                json += JsonWriter.CreateBoolProperty("permanentDelete", PermanentDelete);
            }

            if (RedirectTo.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("redirectTo", "emailAddress", RedirectTo);
            }

            if (StopProcessingRules)
            {
                json += JsonWriter.CreateBoolProperty("stopProcessingRules", StopProcessingRules);
            }

            // Removes commas trailing the last appended fragment, so the closing brace follows a
            // property directly; with nothing appended, the opening brace is left untouched.
            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }


        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With a null or empty list, this writes non-empty lists, non-null folder ids, an
        /// importance other than None, and all four flags (delete, markAsRead, permanentDelete,
        /// stopProcessingRules) even when false. With names given, it writes exactly the listed
        /// keys, compared case-sensitively, and ignores unknown names. For example, passing only
        /// "markAsRead" while MarkAsRead is false writes a single markAsRead fragment carrying
        /// false.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // A named list is written even when it is empty, unlike the default case, which skips
            // empty lists.
            if (propertyNames.Contains("assignCategories") || (propertyNames.Count == 0 && AssignCategories.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("assignCategories", AssignCategories);
            }

            if (propertyNames.Contains("copyToFolder") || (propertyNames.Count == 0 && CopyToFolder != null))
            {
                json += JsonWriter.UpdateStringProperty("copyToFolder", CopyToFolder);
            }

            // Flags have no unset state, so in the default case their current value is sent even
            // when it is false.
            if (propertyNames.Contains("delete") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("delete", Delete);
            }

            if (propertyNames.Contains("forwardAsAttachmentTo") || (propertyNames.Count == 0 && ForwardAsAttachmentTo.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("forwardAsAttachmentTo", "emailAddress", ForwardAsAttachmentTo);
            }

            if (propertyNames.Contains("forwardTo") || (propertyNames.Count == 0 && ForwardTo.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("forwardTo", "emailAddress", ForwardTo);
            }

            if (propertyNames.Contains("markAsRead") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("markAsRead", MarkAsRead);
            }

            // When "markImportance" is named but the value is None, None itself is passed to
            // FormatImportance and written.
            if (propertyNames.Contains("markImportance") || (propertyNames.Count == 0 && MarkImportance != Importance.None))
            {
                json += JsonWriter.UpdateStringProperty("markImportance", EnumStrings.FormatImportance(MarkImportance));
            }


            if (propertyNames.Contains("moveToFolder") || (propertyNames.Count == 0 && MoveToFolder != null))
            {
                json += JsonWriter.UpdateStringProperty("moveToFolder", MoveToFolder);
            }

            if (propertyNames.Contains("permanentDelete") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("permanentDelete", PermanentDelete);
            }

            if (propertyNames.Contains("redirectTo") || (propertyNames.Count == 0 && RedirectTo.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("redirectTo", "emailAddress", RedirectTo);
            }

            if (propertyNames.Contains("stopProcessingRules") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("stopProcessingRules", StopProcessingRules);
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }
    }
}
