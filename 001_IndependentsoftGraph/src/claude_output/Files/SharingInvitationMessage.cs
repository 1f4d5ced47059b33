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
        public DateTime ExpirationTime = DateTime.MinValue;

        public SharingInvitationMessage()
        {
        }

        public string ToCreateJson()
        {
            string jsonContent = "{";

            if (Recipients.Count > 0)
            {
                jsonContent += JsonHelper.ToJsonArrayProperty("recipients", Recipients);
            }

            if (!String.IsNullOrEmpty(Message))
            {
                jsonContent += JsonHelper.ToJsonStringProperty("message", Message);
            }

            if (RequireSignIn)
            {
                jsonContent += JsonHelper.ToJsonBooleanProperty("requireSignIn", RequireSignIn);
            }

            if (SendInvitation)
            {
                jsonContent += JsonHelper.ToJsonBooleanProperty("sendInvitation", SendInvitation);
            }

            if (Roles.Count > 0)
            {
                jsonContent += JsonHelper.ToJsonRawProperty("roles", Enums.ToJsonArray(Roles));
            }

            if (DateTime.Compare(ExpirationTime, DateTime.MinValue) > 0)
            {
                jsonContent += JsonHelper.ToJsonDateTimeProperty("expirationDateTime", ExpirationTime);
            }

            if (!String.IsNullOrEmpty(Password))
            {
                jsonContent += JsonHelper.ToJsonStringProperty("password", Password);
            }

            jsonContent = jsonContent.TrimEnd(new char[] { ',' });

            jsonContent += "}";

            return jsonContent;
        }
    }
}
