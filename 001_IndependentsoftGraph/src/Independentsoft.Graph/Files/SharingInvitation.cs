/*
 * Describes a sharing invitation read from JSON: the invited email, whether sign-in is required,
 * and the identity of the inviter.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class SharingInvitation
    {
        private readonly string email;
        private readonly IdentitySet invitedBy;
        private readonly bool signInRequired;

        public string Email
        {
            get { return email; }
        }

        public IdentitySet InvitedBy
        {
            get { return invitedBy; }
        }

        public bool SignInRequired
        {
            get { return signInRequired; }
        }

        /// <summary>
        /// Leaves Email and InvitedBy null and SignInRequired false.
        /// </summary>
        public SharingInvitation()
        {
        }

        internal SharingInvitation(JsonObject jObject)
        {
            email = jObject.GetStringValue("email");
            
            // The inviter is wrapped only when the "invitedBy" object is present; otherwise
            // InvitedBy stays null.
            JsonObject invitedByObject = jObject.GetObjectValue("invitedBy");
            if (invitedByObject != null)
            {
                invitedBy = new IdentitySet(invitedByObject);
            }
            
            signInRequired = jObject.GetBooleanValue("signInRequired");
        }
    }
}
