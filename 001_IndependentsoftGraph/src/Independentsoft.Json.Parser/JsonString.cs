using System.Globalization;
using System.Text;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents JSON string value.
    /// </summary>
    public class JsonString : JsonValue
    {
        string value;

        public JsonString(string value)
        {
            this.value = value;
        }

        public string Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("\"");

            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u" + ((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }

            return sb.Append('"').ToString();
        }

        public override int GetHashCode()
        {
            return (int)value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            JsonString other = obj as JsonString;

            return other != null && value == other.value;
        }
    }
}
