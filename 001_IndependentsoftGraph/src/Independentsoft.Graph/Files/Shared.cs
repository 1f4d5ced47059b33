/*
 * Holds read-only sharing details of a drive item, filled from a parsed JSON object by the
 * internal constructor, while the public constructor leaves every field at its default. Owner and
 * sharer become IdentitySet objects, the scope string is mapped to a SharedScope value, and the
 * shared time is read directly.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class Shared
    {
        private readonly IdentitySet owner;
        /// <summary>
        /// Stays None when the JSON carries no scope string.
        /// </summary>
        private readonly SharedScope scope = SharedScope.None;
        private readonly IdentitySet sharedBy;
        private readonly DateTime time;

        public IdentitySet Owner
        {
            get { return owner; }
        }

        public SharedScope Scope
        {
            get { return scope; }
        }

        public IdentitySet SharedBy
        {
            get { return sharedBy; }
        }

        public DateTime Time
        {
            get { return time; }
        }

        public Shared()
        {
        }

        internal Shared(JsonObject jObject)
        {
            // A null object value leaves owner null, and the same holds for sharedBy, so callers
            // must check both before use.
            JsonObject ownerObject = jObject.GetObjectValue("owner");
            if (ownerObject != null)
            {
                owner = new IdentitySet(ownerObject);
            }
            
            string scopeString = jObject.GetStringValue("scope");
            if (scopeString != null)
            {
                scope = EnumStrings.ParseSharedScope(scopeString);
            }
            
            JsonObject sharedByObject = jObject.GetObjectValue("sharedBy");
            if (sharedByObject != null)
            {
                sharedBy = new IdentitySet(sharedByObject);
            }
            
            time = jObject.GetDateTimeValue("sharedDateTime");
        }
    }
}
