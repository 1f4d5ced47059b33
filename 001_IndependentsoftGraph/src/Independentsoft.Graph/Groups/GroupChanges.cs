using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Groups
{
    /// <summary>
    /// Represents group delta result.
    /// </summary>
    public class GroupChanges
    {
        private readonly string nextLink;
        /// <summary>
        /// Link URI used to request next page of data.
        /// </summary>
        public string NextLink
        {
            get
            {
                return nextLink;
            }
        }

        private readonly string deltaLink;
        /// <summary>
        /// Link used to request data changes.
        /// </summary>
        public string DeltaLink
        {
            get
            {
                return deltaLink;
            }
        }

        /// <summary>
        /// Created at declaration so the public constructor still yields an empty, non-null list.
        /// </summary>
        private readonly IList<Group> groups = new List<Group>();
        /// <summary>
        /// Collection of group changes. Group changes represents a change to particular group.
        /// </summary>
        public IList<Group> Groups
        {
            get
            {
                return groups;
            }
        }

        public GroupChanges()
        {
        }

        internal GroupChanges(JsonObject json)
        {
            nextLink = json.GetStringValue("@odata.nextLink");
            deltaLink = json.GetStringValue("@odata.deltaLink");

            // Each array element is cast to a JsonObject, so an element of another JSON kind
            // throws.
            foreach (JsonValue item in json.GetArrayValues("value"))
            {
                Group group = new Group((JsonObject)item);
                this.Groups.Add(group);
            }
        }

        ///<exclude/>
        public override string ToString()
        {
            // Returns the next link when present, otherwise the delta link; null when neither was
            // set.
            return NextLink ?? DeltaLink;
        }
    }
}
