/*
 * Represents a sharing link in both directions. The internal constructor reads a parsed JSON
 * object into read-only and public fields, while ToCreateJson and ToUpdateJson build request
 * bodies from the public Type, Password, Scope and ExpirationTime. Application, PreventsDownload,
 * WebHtml and WebUrl come only from JSON and are never serialized. Both writers append properties,
 * then trim trailing commas before closing the object.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class SharingLink : ICreatable, IUpdatable
    {
        private readonly Identity application;
        private readonly bool preventsDownload;
        public SharingLinkType Type;
        private readonly string webHtml;
        private readonly string webUrl;
        public string Password;
        public SharingLinkScope Scope = SharingLinkScope.None;
        /// <summary>
        /// Defaults to DateTime.MinValue, which both writers treat as unset.
        /// </summary>
        public DateTime ExpirationTime;

        public Identity Application
        {
            get { return application; }
        }

        public bool PreventsDownload
        {
            get { return preventsDownload; }
        }

        public string WebHtml
        {
            get { return webHtml; }
        }

        public string WebUrl
        {
            get { return webUrl; }
        }

        public SharingLink()
        {
        }

        internal SharingLink(JsonObject jObject)
        {
            JsonObject applicationObject = jObject.GetObjectValue("application");
            if (applicationObject != null)
            {
                application = new Identity(applicationObject);
            }
            
            preventsDownload = jObject.GetBooleanValue("preventsDownload");
            
            // A missing type string leaves Type at its enum default, and a missing scope string
            // leaves Scope at None.
            string typeString = jObject.GetStringValue("type");
            if (typeString != null)
            {
                Type = EnumStrings.ParseSharingLinkType(typeString);
            }
            
            string scopeString = jObject.GetStringValue("scope");
            if (scopeString != null)
            {
                Scope = EnumStrings.ParseSharingLinkScope(scopeString);
            }
            
            webHtml = jObject.GetStringValue("webHtml");
            webUrl = jObject.GetStringValue("webUrl");
            Password = jObject.GetStringValue("password");
            ExpirationTime = jObject.GetDateTimeValue("expirationDateTime");
        }

        public string ToCreateJson()
        {
            string jsonContent = "{";

            // Type is written unconditionally, so an unset Type is sent as the formatted string of
            // its default enum value.
            jsonContent += JsonWriter.CreateStringProperty("type", EnumStrings.FormatSharingLinkType(Type));

            // Only null is skipped here, so an empty password is still written, unlike in
            // SharingInvitationMessage, which also skips empty strings.
            if (Password != null)
            {
                jsonContent += JsonWriter.CreateStringProperty("password", Password);
            }

            if (ExpirationTime.CompareTo(DateTime.MinValue) > 0)
            {
                jsonContent += JsonWriter.CreateDateTimeProperty("expirationDateTime", ExpirationTime);
            }

            if (Scope != SharingLinkScope.None)
            {
                jsonContent += JsonWriter.CreateStringProperty("scope", EnumStrings.FormatSharingLinkScope(Scope));
            }

            jsonContent = jsonContent.TrimEnd(new char[] { ',' });

            jsonContent += "}";

            return jsonContent;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty propertyNames writes everything that is set: type always, and the others
        /// only when non-null, later than MinValue or not None. A non-empty list writes exactly the
        /// listed names, even when their values are unset. For example, ["password"] with Password
        /// null still emits password, and a list of only unknown names yields {}.
        /// </summary>
        public string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string jsonContent = "{";

            if (propertyNames.Contains("type") || propertyNames.Count == 0)
            {
                jsonContent += JsonWriter.UpdateStringProperty("type", EnumStrings.FormatSharingLinkType(Type));
            }

            if (propertyNames.Contains("password") || (propertyNames.Count == 0 && Password != null))
            {
                jsonContent += JsonWriter.UpdateStringProperty("password", Password);
            }

            if (propertyNames.Contains("expirationDateTime") || (propertyNames.Count == 0 && ExpirationTime.CompareTo(DateTime.MinValue) > 0))
            {
                jsonContent += JsonWriter.UpdateDateTimeProperty("expirationDateTime", ExpirationTime);
            }

            if (propertyNames.Contains("scope") || (propertyNames.Count == 0 && Scope != SharingLinkScope.None))
            {
                jsonContent += JsonWriter.UpdateStringProperty("scope", EnumStrings.FormatSharingLinkScope(Scope));
            }

            jsonContent = jsonContent.TrimEnd(new char[] { ',' });

            jsonContent += "}";

            return jsonContent;
        }
    }
}
