/*
 * Represents a named item read from a workbook's JSON. Name, scope, type and value are fixed at
 * construction and exposed read-only, while Comment and Visible stay writable public fields.
 */
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class NamedItem
    {
        public string Comment;
        private readonly string name;
        private readonly string scope;
        /// <summary>
        /// Range is the type reported when the JSON carries no type text.
        /// </summary>
        private readonly ReferenceType type = ReferenceType.Range;
        private readonly string value;
        public bool Visible;

        public NamedItem()
        {
        }

        internal NamedItem(JsonObject jsonObject)
        {
            name = jsonObject.GetStringValue("name");
            Comment = jsonObject.GetStringValue("comment");
            scope = jsonObject.GetStringValue("scope");
            string typeText = jsonObject.GetStringValue("type");

            // Only a non-null type string is parsed, so a missing type keeps the Range default
            // instead of passing null to the converter.
            if (typeText != null)
            {
                type = EnumConverter.ParseReferenceType(typeText);
            }

            value = jsonObject.GetStringValue("value");
            Visible = jsonObject.GetBooleanValue("visible");
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string Scope
        {
            get
            {
                return scope;
            }
        }

        public ReferenceType Type
        {
            get
            {
                return type;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
        }
    }
}
