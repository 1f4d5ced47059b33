/*
 * Holds fifteen optional string values read from a parsed JSON object and turns them back into
 * JSON text for create and update requests. The internal constructor reads each value under a key
 * from atj.qum, and ToCreateJson and ToUpdateJson pass the same number for the same attribute, so
 * a value is written back under the key it was read from. Both writers build the text the same
 * way: an opening piece, one JsonWriter property piece per chosen attribute, trailing commas
 * trimmed, then a closing piece. ToUpdateJson() with no arguments is the same as passing null,
 * which falls back to every non-null value.
 */
namespace Independentsoft.Graph.Users
{
    public class OnPremisesExtensionAttributes : ICreatable, IUpdatable
    {
        /// <summary>
        /// The fifteen fields are readonly, so only the internal JSON constructor sets them; no
        /// setter or other member changes them afterwards.
        /// </summary>
        private readonly string extensionAttribute1;
        private readonly string extensionAttribute2;
        private readonly string extensionAttribute3;
        private readonly string extensionAttribute4;
        private readonly string extensionAttribute5;
        private readonly string extensionAttribute6;
        private readonly string extensionAttribute7;
        private readonly string extensionAttribute8;
        private readonly string extensionAttribute9;
        private readonly string extensionAttribute10;
        private readonly string extensionAttribute11;
        private readonly string extensionAttribute12;
        private readonly string extensionAttribute13;
        private readonly string extensionAttribute14;
        private readonly string extensionAttribute15;

        /// <summary>
        /// Getter only; this and the fourteen getters below return the field unchanged, which is
        /// null after the public constructor.
        /// </summary>
        public string ExtensionAttribute1
        {
            get
            {
                return extensionAttribute1;
            }

        }

        public string ExtensionAttribute2
        {
            get
            {
                return extensionAttribute2;
            }

        }

        public string ExtensionAttribute3
        {
            get
            {
                return extensionAttribute3;
            }

        }

        public string ExtensionAttribute4
        {
            get
            {
                return extensionAttribute4;
            }

        }

        public string ExtensionAttribute5
        {
            get
            {
                return extensionAttribute5;
            }

        }

        public string ExtensionAttribute6
        {
            get
            {
                return extensionAttribute6;
            }

        }

        public string ExtensionAttribute7
        {
            get
            {
                return extensionAttribute7;
            }

        }

        public string ExtensionAttribute8
        {
            get
            {
                return extensionAttribute8;
            }

        }

        public string ExtensionAttribute9
        {
            get
            {
                return extensionAttribute9;
            }

        }

        public string ExtensionAttribute10
        {
            get
            {
                return extensionAttribute10;
            }

        }

        public string ExtensionAttribute11
        {
            get
            {
                return extensionAttribute11;
            }

        }

        public string ExtensionAttribute12
        {
            get
            {
                return extensionAttribute12;
            }

        }

        public string ExtensionAttribute13
        {
            get
            {
                return extensionAttribute13;
            }

        }

        public string ExtensionAttribute14
        {
            get
            {
                return extensionAttribute14;
            }

        }

        public string ExtensionAttribute15
        {
            get
            {
                return extensionAttribute15;
            }

        }

        /// <summary>
        /// Leaves all fifteen fields null, and they cannot be set later, so ToCreateJson then
        /// writes only the opening and closing pieces; ToUpdateJson with a non-empty name list
        /// still writes the named keys with null values.
        /// </summary>
        public OnPremisesExtensionAttributes()
        {
        }

        /// <summary>
        /// Reads each attribute with GetStringValue under its key; the numbers passed to atj.qum
        /// here must match those in ToCreateJson and ToUpdateJson, or an attribute would be read
        /// and written under different names.
        /// </summary>
        internal OnPremisesExtensionAttributes(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            // The key arguments are not in numeric order (11515 for the first attribute, 11399 for
            // the second), so each pairing has to be copied as written rather than worked out from
            // a pattern.
            extensionAttribute1 = jsonObject.GetStringValue(atj.qum(11515));
            extensionAttribute2 = jsonObject.GetStringValue(atj.qum(11399));
            extensionAttribute3 = jsonObject.GetStringValue(atj.qum(11411));
            extensionAttribute4 = jsonObject.GetStringValue(atj.qum(11455));
            extensionAttribute5 = jsonObject.GetStringValue(atj.qum(11339));
            extensionAttribute6 = jsonObject.GetStringValue(atj.qum(11351));
            extensionAttribute7 = jsonObject.GetStringValue(atj.qum(11363));
            extensionAttribute8 = jsonObject.GetStringValue(atj.qum(11279));
            extensionAttribute9 = jsonObject.GetStringValue(atj.qum(11291));
            extensionAttribute10 = jsonObject.GetStringValue(atj.qum(11303));
            extensionAttribute11 = jsonObject.GetStringValue(atj.qum(11314));
            extensionAttribute12 = jsonObject.GetStringValue(atj.qum(11737));
            extensionAttribute13 = jsonObject.GetStringValue(atj.qum(11748));
            extensionAttribute14 = jsonObject.GetStringValue(atj.qum(11763));
            extensionAttribute15 = jsonObject.GetStringValue(atj.qum(11678));
        }

        /// <summary>
        /// Writes only non-null attributes, in order 1 to 15; for example, with only attributes 2
        /// and 9 set the result is the opening piece, two CreateStringProperty pieces and the
        /// closing piece. An empty string is not null and is written.
        /// </summary>
        public string ToCreateJson()
        {
            // Text is built by string concatenation; the closing piece is appended only after the
            // trim below, so it is never trimmed itself.
            string json = atj.qum(29061);

            if (ExtensionAttribute1 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11515), ExtensionAttribute1);
            }

            if (ExtensionAttribute2 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11399), ExtensionAttribute2);
            }

            if (ExtensionAttribute3 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11411), ExtensionAttribute3);
            }

            if (ExtensionAttribute4 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11455), ExtensionAttribute4);
            }

            if (ExtensionAttribute5 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11339), ExtensionAttribute5);
            }

            if (ExtensionAttribute6 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11351), ExtensionAttribute6);
            }

            if (ExtensionAttribute7 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11363), ExtensionAttribute7);
            }

            if (ExtensionAttribute8 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11279), ExtensionAttribute8);
            }

            if (ExtensionAttribute9 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11291), ExtensionAttribute9);
            }

            if (ExtensionAttribute10 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11303), ExtensionAttribute10);
            }

            if (ExtensionAttribute11 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11314), ExtensionAttribute11);
            }

            if (ExtensionAttribute12 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11737), ExtensionAttribute12);
            }

            if (ExtensionAttribute13 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11748), ExtensionAttribute13);
            }

            if (ExtensionAttribute14 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11763), ExtensionAttribute14);
            }

            if (ExtensionAttribute15 != null)
            {
                json += JsonWriter.CreateStringProperty(atj.qum(11678), ExtensionAttribute15);
            }

            // TrimEnd removes every trailing comma of the whole string, not just one, before the
            // closing piece is added; with no attributes written it acts on the opening piece
            // alone.
            json = json.TrimEnd(new char[] { ',' });
            json += atj.qum(29063);

            return json;
        }

        /// <summary>
        /// Passing null selects the fallback in the overload below, so every non-null attribute is
        /// written.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// propertyNames picks attributes by key: a listed key is written even when its value is
        /// null, so a caller can send a null for that key through UpdateStringProperty. Names
        /// matching no key are ignored, and an empty or null list means all non-null attributes
        /// instead.
        /// </summary>
        public string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            // Replacing null with an empty list lets every check below call Contains and Count
            // without a null test.
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = atj.qum(29061);

            // Each attribute is included if its key is listed, or if the list is empty and its
            // value is non-null. Example: with attributes 1 and 4 set and a list holding only
            // attribute 4's key, only attribute 4 is written; the same object with an empty list
            // writes 1 and 4. Matching goes through the list's Contains, so the caller must pass
            // the exact key string.
            if ((propertyNames.Contains(atj.qum(11515))) || ((propertyNames.Count == 0) && (ExtensionAttribute1 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11515), ExtensionAttribute1);
            }

            if ((propertyNames.Contains(atj.qum(11399))) || ((propertyNames.Count == 0) && (ExtensionAttribute2 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11399), ExtensionAttribute2);
            }

            if ((propertyNames.Contains(atj.qum(11411))) || ((propertyNames.Count == 0) && (ExtensionAttribute3 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11411), ExtensionAttribute3);
            }

            if ((propertyNames.Contains(atj.qum(11455))) || ((propertyNames.Count == 0) && (ExtensionAttribute4 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11455), ExtensionAttribute4);
            }

            if ((propertyNames.Contains(atj.qum(11339))) || ((propertyNames.Count == 0) && (ExtensionAttribute5 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11339), ExtensionAttribute5);
            }

            if ((propertyNames.Contains(atj.qum(11351))) || ((propertyNames.Count == 0) && (ExtensionAttribute6 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11351), ExtensionAttribute6);
            }

            if ((propertyNames.Contains(atj.qum(11363))) || ((propertyNames.Count == 0) && (ExtensionAttribute7 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11363), ExtensionAttribute7);
            }

            if ((propertyNames.Contains(atj.qum(11279))) || ((propertyNames.Count == 0) && (ExtensionAttribute8 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11279), ExtensionAttribute8);
            }

            if ((propertyNames.Contains(atj.qum(11291))) || ((propertyNames.Count == 0) && (ExtensionAttribute9 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11291), ExtensionAttribute9);
            }

            if ((propertyNames.Contains(atj.qum(11303))) || ((propertyNames.Count == 0) && (ExtensionAttribute10 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11303), ExtensionAttribute10);
            }

            if ((propertyNames.Contains(atj.qum(11314))) || ((propertyNames.Count == 0) && (ExtensionAttribute11 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11314), ExtensionAttribute11);
            }

            if ((propertyNames.Contains(atj.qum(11737))) || ((propertyNames.Count == 0) && (ExtensionAttribute12 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11737), ExtensionAttribute12);
            }

            if ((propertyNames.Contains(atj.qum(11748))) || ((propertyNames.Count == 0) && (ExtensionAttribute13 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11748), ExtensionAttribute13);
            }

            if ((propertyNames.Contains(atj.qum(11763))) || ((propertyNames.Count == 0) && (ExtensionAttribute14 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11763), ExtensionAttribute14);
            }

            if ((propertyNames.Contains(atj.qum(11678))) || ((propertyNames.Count == 0) && (ExtensionAttribute15 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11678), ExtensionAttribute15);
            }

            // Same trim-and-close step as in ToCreateJson; an empty selection yields only the
            // opening and closing pieces.
            json = json.TrimEnd(new char[] { ',' });
            json += atj.qum(29063);

            return json;
        }
    }
}
