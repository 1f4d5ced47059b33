/*
 * Represents a site content type as read-only data built from a JSON object. The internal
 * constructor copies the scalar entries into readonly fields and wraps the "inheritedFrom" and
 * "order" objects in ItemReference and ContentTypeOrder. It also turns each element of the
 * "columns" array into a ColumnLink. The public constructor sets nothing, so every property is
 * null, false or an empty list.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    public class ContentType
    {
        private readonly string id;
        private readonly string description;
        private readonly string group;
        private readonly bool hidden;
        private readonly ItemReference inheritedFrom;
        private readonly string name;
        private readonly ContentTypeOrder order;
        private readonly string parentId;
        private readonly bool readOnly;
        private readonly bool _sealed;
        /// <summary>
        /// The field initializer creates this list before any constructor body runs, so the JSON
        /// constructor can append to it; the getter hands out this same mutable list.
        /// </summary>
        private readonly IList<ColumnLink> columnLinks = new List<ColumnLink>();

        public string Id
        {
            get
            {
                return id;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
        }

        public string Group
        {
            get
            {
                return group;
            }
        }

        public bool Hidden
        {
            get
            {
                return hidden;
            }
        }

        public ItemReference InheritedFrom
        {
            get
            {
                return inheritedFrom;
            }
        }

        public string Name
        {
            get 
            {
                return name;
            }
        }

        public ContentTypeOrder Order
        {
            get
            {
                return order;
            }
        }

        public string ParentId
        {
            get
            {
                return parentId;
            }  
        }

        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
        }
        
        public bool Sealed
        {
            get
            {
                return _sealed;
            }
        }

        public IList<ColumnLink> ColumnLinks
        {
            get
            {
                return columnLinks;
            }
        }

        public ContentType()
        {
        }

        internal ContentType(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            description = jsonObject.GetStringValue("description");
            group = jsonObject.GetStringValue("group");
            hidden = jsonObject.GetBooleanValue("hidden");

            // When this lookup yields null, the field is left null, so callers of InheritedFrom
            // must check for null.
            JsonObject inheritedFromObjectValue = jsonObject.GetObjectValue("inheritedFrom");

            if (inheritedFromObjectValue != null)
            {
                inheritedFrom = new ItemReference(inheritedFromObjectValue);
            }

            name = jsonObject.GetStringValue("name");

            // Same check as above: without an order object, Order is null rather than a default
            // ContentTypeOrder.
            JsonObject orderObjectValue = jsonObject.GetObjectValue("order");

            if (orderObjectValue != null)
            {
                order = new ContentTypeOrder(orderObjectValue);
            }

            parentId = jsonObject.GetStringValue("parentId");
            readOnly = jsonObject.GetBooleanValue("readOnly");
            _sealed = jsonObject.GetBooleanValue("sealed");

            // The JSON key is "columns", but the entries become ColumnLink objects, added to
            // ColumnLinks in array order.
            foreach(JsonValue jsonValue in jsonObject.GetArrayValues("columns"))
            {
                // The cast expects each array element to be a JSON object.
                ColumnLink columnLink = new ColumnLink((JsonObject)jsonValue);
                ColumnLinks.Add(columnLink);
            }
        }

        /// <summary>
        /// Returns null for a content type made with the public constructor, since Name is never
        /// set there.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
