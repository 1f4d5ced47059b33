/*
 * Collects the recipients, message, roles and options of a sharing invitation and turns them into
 * a JSON request body through ToCreateJson. Callers fill the two lists through their getters and
 * set the public fields. Only values that differ from their defaults are written, using the
 * JsonWriter helpers, with EnumUtil formatting the roles.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Files
{
    public class SharingInvitationMessage : ICreatable
    {
        private readonly IList<DriveRecipient> recipients = new List<DriveRecipient>();
        private readonly IList<SharingInvitationRole> roles = new List<SharingInvitationRole>();

        public IList<DriveRecipient> Recipients
        {
            get { return recipients; }
        }

        public string Message;
        public bool RequireSignIn;
        public bool SendInvitation;
        public string Password;
        public IList<SharingInvitationRole> Roles
        {
            get { return roles; }
        }
        /// <summary>
        /// MinValue marks the expiration as unset, and only later times are serialized.
        /// </summary>
        public DateTime ExpirationTime = DateTime.MinValue;

        public SharingInvitationMessage()
        {
        }

        public string ToCreateJson()
        {
            string jsonContent = "{";

            if (Recipients.Count > 0)
            {
                jsonContent += JsonWriter.CreatableObjectProperty("recipients", Recipients);
            }

            if (!String.IsNullOrEmpty(Message))
            {
                jsonContent += JsonWriter.CreateStringProperty("message", Message);
            }

            // A false value is never written, so the body cannot carry an explicit false for
            // requireSignIn or sendInvitation.
            if (RequireSignIn)
            {
                jsonContent += JsonWriter.CreateBoolProperty("requireSignIn", RequireSignIn);
            }

            if (SendInvitation)
            {
                jsonContent += JsonWriter.CreateBoolProperty("sendInvitation", SendInvitation);
            }

            if (Roles.Count > 0)
            {
                jsonContent += JsonWriter.CreateStringListProperty("roles", EnumUtil.FormatSharingInvitationRoles(Roles));
            }

            if (DateTime.Compare(ExpirationTime, DateTime.MinValue) > 0)
            {
                jsonContent += JsonWriter.CreateDateTimeProperty("expirationDateTime", ExpirationTime);
            }

            // Both null and empty passwords are skipped here.
            if (!String.IsNullOrEmpty(Password))
            {
                jsonContent += JsonWriter.CreateStringProperty("password", Password);
            }

            // Strips trailing commas before the closing brace, so with nothing set the result is
            // {}.
            jsonContent = jsonContent.TrimEnd(new char[] { ',' });

            jsonContent += "}";

            return jsonContent;
        }
    }
}
