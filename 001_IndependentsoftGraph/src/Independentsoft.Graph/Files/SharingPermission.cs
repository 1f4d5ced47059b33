/*
 * Holds a permission on a drive item as read from a parsed JSON object. All fields are readonly
 * and set only by the internal constructor, so the public one yields nulls, empty lists, MinValue
 * and false. Nested objects become IdentitySet, SharingInvitation, ItemReference and SharingLink
 * instances, and role strings are mapped to PermissionType values.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class SharingPermission
    {
        private readonly string id;
        private readonly IdentitySet grantedTo;
        /// <summary>
        /// Both lists are created at declaration, so they are empty rather than null when the JSON
        /// lacks the arrays. The constructor adds to them through the getters, which hand the same
        /// mutable lists to callers.
        /// </summary>
        private readonly IList<IdentitySet> grantedToIdentities = new List<IdentitySet>();
        private readonly ItemReference inheritedFrom;
        private readonly SharingInvitation invitation;
        private readonly SharingLink link;
        private readonly IList<PermissionType> roles = new List<PermissionType>();
        private readonly string shareId;
        private readonly DateTime expirationTime;
        private readonly bool hasPassword;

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

        public ItemReference InheritedFrom
        {
            get { return inheritedFrom; }
        }

        public SharingInvitation Invitation
        {
            get { return invitation; }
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

        public DateTime ExpirationTime
        {
            get { return expirationTime; }
        }

        public bool HasPassword
        {
            get { return hasPassword; }
        }

        public SharingPermission()
        {
        }

        /// <summary>
        /// Missing nested objects leave the matching field null, so GrantedTo, Invitation,
        /// InheritedFrom and Link need null checks.
        /// </summary>
        internal SharingPermission(JsonObject jObject)
        {
            id = jObject.GetStringValue("id");
            
            JsonObject grantedToObject = jObject.GetObjectValue("grantedTo");
            if (grantedToObject != null)
            {
                grantedTo = new IdentitySet(grantedToObject);
            }

            // Each array element is cast to JsonObject, so an element that is not an object throws
            // InvalidCastException rather than being skipped.
            foreach (JsonValue jValue in jObject.GetArrayValues("grantedToIdentities"))
            {
                IdentitySet identitySet = new IdentitySet((JsonObject)jValue);
                GrantedToIdentities.Add(identitySet);
            }

            JsonObject invitationObject = jObject.GetObjectValue("invitation");
            if (invitationObject != null)
            {
                invitation = new SharingInvitation(invitationObject);
            }

            JsonObject inheritedFromObject = jObject.GetObjectValue("inheritedFrom");
            if (inheritedFromObject != null)
            {
                inheritedFrom = new ItemReference(inheritedFromObject);
            }

            JsonObject linkObject = jObject.GetObjectValue("link");
            if (linkObject != null)
            {
                link = new SharingLink(linkObject);
            }

            // Null and empty role strings are skipped, so a three-item array with one empty string
            // adds two roles.
            IList<string> rolesArray = jObject.GetStringArrayValues("roles");
            for (int i = 0; i < rolesArray.Count; i++)
            {
                if (rolesArray[i] != null && rolesArray[i].Length > 0)
                {
                    Roles.Add(EnumStrings.ParsePermissionType(rolesArray[i]));
                }
            }

            shareId = jObject.GetStringValue("shareId");
            expirationTime = jObject.GetDateTimeValue("expirationDateTime");
            hasPassword = jObject.GetBooleanValue("hasPassword");
        }
    }
}
