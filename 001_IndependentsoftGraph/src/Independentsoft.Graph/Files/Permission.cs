/*
 * Describes one sharing permission parsed from JSON: who it is granted to, as one IdentitySet and
 * as a list of them, any invitation or sharing link, the item it is inherited from, its roles,
 * share id, expiry and password flag. Nested objects are built by their own JSON constructors only
 * when present, so each can be null. The two lists start empty and are only appended to.
 * ExpirationTime and HasPassword are public fields that can be changed after parsing; the rest are
 * readonly.
 */
namespace Independentsoft.Graph.Files
{
    using System;
    using System.Collections.Generic;

    public class Permission
    {
        private readonly string id;
        /// <summary>
        /// Created at field initialization, so the property is never null, even after the public
        /// constructor.
        /// </summary>
        private readonly IList<IdentitySet> grantedToIdentities = new List<IdentitySet>();
        private readonly IdentitySet grantedTo;
        private readonly SharingInvitation invitation;
        private readonly ItemReference inheritedFrom;
        private readonly SharingLink link;
        private readonly IList<PermissionType> roles = new List<PermissionType>();
        private readonly string shareId;
        public DateTime ExpirationTime;
        public bool HasPassword;

        public string Id
        {
            get { return id; }
        }

        public IdentitySet GrantedTo
        {
            get { return grantedTo; }
        }

        public IList<IdentitySet> GrantedToIdentities
        {
            get { return grantedToIdentities; }
        }

        public SharingInvitation Invitation
        {
            get { return invitation; }
        }

        public ItemReference InheritedFrom
        {
            get { return inheritedFrom; }
        }

        public SharingLink Link
        {
            get { return link; }
        }

        public IList<PermissionType> Roles
        {
            get { return roles; }
        }

        public string ShareId
        {
            get { return shareId; }
        }

        public Permission()
        {
        }

        internal Permission(Json.Parser.JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");

            Json.Parser.JsonObject grantedToValue = jsonObject.GetObjectValue("grantedTo");
            if (grantedToValue != null)
            {
                grantedTo = new IdentitySet(grantedToValue);
            }

            // Every element is cast to JsonObject and passed straight to IdentitySet, with no null
            // filter as in MentionAction, so the array is expected to hold only objects.
            foreach (Json.Parser.JsonValue value in jsonObject.GetArrayValues("grantedToIdentities"))
            {
                IdentitySet item = new IdentitySet((Json.Parser.JsonObject)value);
                grantedToIdentities.Add(item);
            }

            Json.Parser.JsonObject invitationValue = jsonObject.GetObjectValue("invitation");
            if (invitationValue != null)
            {
                invitation = new SharingInvitation(invitationValue);
            }

            Json.Parser.JsonObject inheritedFromValue = jsonObject.GetObjectValue("inheritedFrom");
            if (inheritedFromValue != null)
            {
                inheritedFrom = new ItemReference(inheritedFromValue);
            }

            Json.Parser.JsonObject linkValue = jsonObject.GetObjectValue("link");
            if (linkValue != null)
            {
                link = new SharingLink(linkValue);
            }

            // Each role string is mapped through EnumStrings.ParsePermissionType and kept in array
            // order, so a two-element array yields two roles in the same order.
            foreach (string roleValue in jsonObject.GetStringArrayValues("roles"))
            {
                PermissionType role = EnumStrings.ParsePermissionType(roleValue);
                roles.Add(role);
            }

            shareId = jsonObject.GetStringValue("shareId");
            ExpirationTime = jsonObject.GetDateTimeValue("expirationDateTime");
            HasPassword = jsonObject.GetBooleanValue("hasPassword");
        }
    }
}
