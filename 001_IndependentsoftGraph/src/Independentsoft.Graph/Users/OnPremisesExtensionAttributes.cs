/*
 * Holds fifteen optional string attributes and moves them between a parsed JSON object and text
 * built for create and update requests. The internal constructor fills each field from a
 * JsonObject by one key per attribute, and ToCreateJson and ToUpdateJson concatenate one property
 * per attribute between an opening and a closing piece, both taken from atj.qum. Each attribute
 * uses the same atj.qum key in all three methods, so a key changed in one place must be changed in
 * the others too. The fifteen fields are the only state, and the methods may be called in any
 * order.
 */
namespace Independentsoft.Graph.Users
{
    /// <summary>
    /// Instances are built either empty, for a caller to fill before creating or updating, or from
    /// a parsed object by code in the same assembly. The class declares ICreatable and IUpdatable,
    /// and exposes the two serialization methods below.
    /// </summary>
    public class OnPremisesExtensionAttributes : ICreatable, IUpdatable
    {
        /// <summary>
        /// Backing fields for the fifteen attributes. Null means an attribute was never set or was
        /// not read, and null is the value the serializers check to decide what to write.
        /// </summary>
        private string extensionAttribute1;
        private string extensionAttribute2;
        private string extensionAttribute3;
        private string extensionAttribute4;
        private string extensionAttribute5;
        private string extensionAttribute6;
        private string extensionAttribute7;
        private string extensionAttribute8;
        private string extensionAttribute9;
        private string extensionAttribute10;
        private string extensionAttribute11;
        private string extensionAttribute12;
        private string extensionAttribute13;
        private string extensionAttribute14;
        private string extensionAttribute15;

        /// <summary>
        /// Each of the fifteen properties reads and writes its field directly, with no check, so
        /// null or an empty string can be stored. Null here leaves the attribute out of
        /// ToCreateJson and out of the default form of ToUpdateJson.
        /// </summary>
        public string ExtensionAttribute1
        {
            get
            {
                return extensionAttribute1;
            }
            set
            {
                extensionAttribute1 = value;
            }
        }

        public string ExtensionAttribute2
        {
            get
            {
                return extensionAttribute2;
            }
            set
            {
                extensionAttribute2 = value;
            }
        }

        public string ExtensionAttribute3
        {
            get
            {
                return extensionAttribute3;
            }
            set
            {
                extensionAttribute3 = value;
            }
        }

        public string ExtensionAttribute4
        {
            get
            {
                return extensionAttribute4;
            }
            set
            {
                extensionAttribute4 = value;
            }
        }

        public string ExtensionAttribute5
        {
            get
            {
                return extensionAttribute5;
            }
            set
            {
                extensionAttribute5 = value;
            }
        }

        public string ExtensionAttribute6
        {
            get
            {
                return extensionAttribute6;
            }
            set
            {
                extensionAttribute6 = value;
            }
        }

        public string ExtensionAttribute7
        {
            get
            {
                return extensionAttribute7;
            }
            set
            {
                extensionAttribute7 = value;
            }
        }

        public string ExtensionAttribute8
        {
            get
            {
                return extensionAttribute8;
            }
            set
            {
                extensionAttribute8 = value;
            }
        }

        public string ExtensionAttribute9
        {
            get
            {
                return extensionAttribute9;
            }
            set
            {
                extensionAttribute9 = value;
            }
        }

        public string ExtensionAttribute10
        {
            get
            {
                return extensionAttribute10;
            }
            set
            {
                extensionAttribute10 = value;
            }
        }

        public string ExtensionAttribute11
        {
            get
            {
                return extensionAttribute11;
            }
            set
            {
                extensionAttribute11 = value;
            }
        }

        public string ExtensionAttribute12
        {
            get
            {
                return extensionAttribute12;
            }
            set
            {
                extensionAttribute12 = value;
            }
        }

        public string ExtensionAttribute13
        {
            get
            {
                return extensionAttribute13;
            }
            set
            {
                extensionAttribute13 = value;
            }
        }

        public string ExtensionAttribute14
        {
            get
            {
                return extensionAttribute14;
            }
            set
            {
                extensionAttribute14 = value;
            }
        }

        public string ExtensionAttribute15
        {
            get
            {
                return extensionAttribute15;
            }
            set
            {
                extensionAttribute15 = value;
            }
        }

        /// <summary>
        /// Leaves every attribute null. A ToCreateJson call before any property is set therefore
        /// adds no properties, only the opening and closing pieces.
        /// </summary>
        public OnPremisesExtensionAttributes()
        {
        }

        /// <summary>
        /// Reads each attribute through GetStringValue, using the key that the two serializers also
        /// use for that attribute. The attributes are read independently, so a key absent from one
        /// attribute leaves the others unaffected.
        /// </summary>
        internal OnPremisesExtensionAttributes(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            // Keys go in order from attribute 1 to 15, and the serializers use the same order, so
            // their output lists attributes in this order.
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
        /// Starts from the opening piece and appends one property for each attribute that is not
        /// null, through JsonWriter.CreateStringProperty. It then trims any trailing commas and
        /// appends the closing piece. For example, if only ExtensionAttribute3 and
        /// ExtensionAttribute9 are set, the result holds exactly those two properties, in that
        /// order.
        /// </summary>
        public string ToCreateJson()
        {
            // The same opening and closing pieces, atj.qum(29061) and atj.qum(29063), frame both
            // ToCreateJson and ToUpdateJson.
            string json = atj.qum(29061);

            // A null check alone decides inclusion here. An empty string is not null, so it is
            // still written.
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

            // TrimEnd removes every trailing comma, not just one, before the closing piece is
            // added. If no attribute was appended, it acts only on the opening piece.
            json = json.TrimEnd(new char[] { ',' });
            json += atj.qum(29063);

            return json;
        }

        /// <summary>
        /// Passes null, which the overload turns into an empty list. The result then holds every
        /// non-null attribute, like ToCreateJson, but each property is built by
        /// UpdateStringProperty.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Uses one of two modes. When propertyNames is non-empty, exactly the listed attributes
        /// are written, including null ones, and unlisted attributes are skipped even when set.
        /// When it is empty or null, every non-null attribute is written. For example, a list
        /// holding only the key atj.qum(11411) gives output with attribute 3 alone, even if
        /// ExtensionAttribute3 is null and ExtensionAttribute1 is set.
        /// </summary>
        public string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            // Replacing null with an empty list lets the checks below call Contains and Count
            // without a null test. The caller's variable is not changed.
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            // The result is built by repeated string concatenation in attribute order, as in
            // ToCreateJson.
            string json = atj.qum(29061);

            // Names are matched by the list's own Contains against the keys returned by atj.qum. A
            // caller must pass those same strings, not the property names of this class, or
            // nothing matches. When the list is non-empty, the null test on the right never
            // applies.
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

            // The last attribute ends the chain. Any attribute added to the class needs a matching
            // branch here, in ToCreateJson and in the parsing constructor, all using one key.
            if ((propertyNames.Contains(atj.qum(11678))) || ((propertyNames.Count == 0) && (ExtensionAttribute15 != null)))
            {
                json += JsonWriter.UpdateStringProperty(atj.qum(11678), ExtensionAttribute15);
            }

            // This removes the comma-separated tail before closing, just as ToCreateJson does.
            json = json.TrimEnd(new char[] { ',' });
            json += atj.qum(29063);

            // When propertyNames holds only strings that match no key, nothing is appended, and
            // the result matches what an object with every attribute null gives.
            return json;
        }
    }
}
