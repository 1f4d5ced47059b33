/*
 * Exposes a folder's child count and view as read-only values filled only by the internal JSON
 * constructor; the public constructor leaves the count at 0 and the view null.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class FolderProperties : ICreatable
    {
        public int ChildCount
        {
            get { return childCount; }
        }

        public FolderView View
        {
            get { return view; }
        }

        private readonly int childCount;
        private readonly FolderView view;

        public FolderProperties()
        {

        }

        internal FolderProperties(JsonObject jsonObject)
        {
            childCount = jsonObject.GetIntValue("childCount");

            JsonObject viewJsonObject = jsonObject.GetObjectValue("view");
            // A missing view object leaves view null.
            if (viewJsonObject != null)
            {
                view = new FolderView(viewJsonObject);
            }
        }

        public string ToCreateJson()
        {
            string value = "{";

            // ChildCount is always written, even when 0, and View is never serialized.
            value += JsonWriter.CreateIntProperty("childCount", ChildCount);

            value = value.TrimEnd(',');
            value += "}";

            return value;
        }
    }
}
