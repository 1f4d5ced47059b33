/*
 * Holds one page of a user delta query: the users parsed from its value array, plus either the
 * next link for the following page or the delta link for later change tracking.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
    public class UserChanges
    {
        private readonly IList<User> users = new List<User>();

        public string NextLink { get; }
        public string DeltaLink { get; }
        public IList<User> Users => users;

        public UserChanges()
        {

        }

        internal UserChanges(JsonObject json)
        {
            NextLink = json.GetStringValue("@odata.nextLink");
            DeltaLink = json.GetStringValue("@odata.deltaLink");

            foreach (JsonObject item in json.GetArrayValues("value"))
            {
                this.Users.Add(new User(item));
            }
        }

        /// <summary>
        /// Prefers the next link, so a page that has both reports the next link.
        /// </summary>
        public override string ToString()
        {
            return NextLink ?? DeltaLink;
        }
    }
}
