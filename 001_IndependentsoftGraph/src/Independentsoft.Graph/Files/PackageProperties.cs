/*
 * Carries a package's type string from JSON, and ToString returns it, so ToString gives null when
 * no type was read.
 */
namespace Independentsoft.Graph.Files
{
    using System;

    public class PackageProperties
    {
        private readonly string type;

        public string Type
        {
            get { return type; }
        }

        public PackageProperties()
        {
        }

        internal PackageProperties(Json.Parser.JsonObject jsonObject)
        {
            // Unlike the sibling types, this constructor accepts a null object and leaves type
            // null.
            if (jsonObject != null)
            {
                type = jsonObject.GetStringValue("type");
            }
        }

        public override string ToString()
        {
            return type;
        }
    }
}
