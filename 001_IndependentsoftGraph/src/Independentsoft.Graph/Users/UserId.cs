/*
 * Identifies a user for request paths. Both a null Id and "me" count as the current user through
 * IsMe and Value.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
    public class UserId : ResourceId
    {
        public UserId()
        {

        }

        public UserId(string id)
        {
            this.Id = id;
        }

        /// <summary>
        /// A null string becomes a null reference rather than a UserId with a null Id, which would
        /// otherwise resolve to "/me".
        /// </summary>
        public static explicit operator UserId(string id)
        {
            return id != null ? new UserId(id) : null;
        }

        public bool IsMe
        {
            get
            {
                return Id == null || Id == "me";
            }
        }

        public string Value
        {
            get
            {
                return IsMe ? "me" : Id;
            }
        }

        /// <summary>
        /// Only a null Id yields "/me". An Id of "me" yields "/users/me", though IsMe is true for
        /// both.
        /// </summary>
        public override string Path
        {
            get
            {
                if (Id == null)
                {
                    return "/me";
                }
                else
                {
                    return "/users/" + Id;
                }
            }
        }
    }
}
