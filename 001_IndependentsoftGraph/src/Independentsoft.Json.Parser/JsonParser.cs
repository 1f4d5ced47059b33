using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Parses JSON text into JsonValue objects.
    /// </summary>
    public class JsonParser
    {
        string text;
        int offset;

        public JsonParser(TextReader reader)
        {
            text = reader.ReadToEnd();
        }

        public JsonParser(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// 	Parses the whole text as one JSON value.
        /// </summary>
        public JsonValue Parse()
        {
            offset = 0;
            JsonValue value = ParseValue();
            SkipWhiteSpace();

            if (offset < text.Length)
            {
                throw Error("Unexpected character '" + text[offset] + "'.");
            }

            return value;
        }

        /// <summary>
        /// 	Parses the whole text as one JSON object; null when the text is empty or not an object.
        /// </summary>
        public JsonObject GetObject()
        {
            if (text == null || text.Trim().Length == 0)
            {
                return null;
            }

            return Parse() as JsonObject;
        }

        JsonValue ParseValue()
        {
            SkipWhiteSpace();

            if (offset >= text.Length)
            {
                throw Error("Unexpected end of input.");
            }

            char c = text[offset];

            if (c == '{')
            {
                JsonObject jsonObject = new JsonObject();
                offset++;
                SkipWhiteSpace();

                if (Peek() == '}')
                {
                    offset++;
                    return jsonObject;
                }

                while (true)
                {
                    SkipWhiteSpace();

                    if (Peek() != '"')
                    {
                        throw Error("Expected member name.");
                    }

                    string name = ParseString();
                    SkipWhiteSpace();
                    Expect(':');
                    jsonObject.Members.Add(new Member(name, ParseValue()));
                    SkipWhiteSpace();

                    if (Peek() == ',')
                    {
                        offset++;
                        continue;
                    }

                    Expect('}');
                    return jsonObject;
                }
            }

            if (c == '[')
            {
                JsonArray jsonArray = new JsonArray();
                offset++;
                SkipWhiteSpace();

                if (Peek() == ']')
                {
                    offset++;
                    return jsonArray;
                }

                while (true)
                {
                    jsonArray.Values.Add(ParseValue());
                    SkipWhiteSpace();

                    if (Peek() == ',')
                    {
                        offset++;
                        continue;
                    }

                    Expect(']');
                    return jsonArray;
                }
            }

            if (c == '"')
            {
                return new JsonString(ParseString());
            }

            if (c == '-' || (c >= '0' && c <= '9'))
            {
                int start = offset;

                while (offset < text.Length && "+-0123456789.eE".IndexOf(text[offset]) >= 0)
                {
                    offset++;
                }

                string number = text.Substring(start, offset - start);

                if (!Double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                {
                    offset = start;
                    throw Error("Invalid number '" + number + "'.");
                }

                return new JsonNumber(number);
            }

            if (ParseWord("true"))
            {
                return new JsonBoolean(true);
            }

            if (ParseWord("false"))
            {
                return new JsonBoolean(false);
            }

            if (ParseWord("null"))
            {
                return new JsonNull();
            }

            throw Error("Unexpected character '" + c + "'.");
        }

        string ParseString()
        {
            offset++;
            StringBuilder sb = new StringBuilder();

            while (offset < text.Length)
            {
                char c = text[offset++];

                if (c == '"')
                {
                    return sb.ToString();
                }

                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }

                if (offset >= text.Length)
                {
                    break;
                }

                char e = text[offset++];

                switch (e)
                {
                    case '"': sb.Append('"'); break;
                    case '\\': sb.Append('\\'); break;
                    case '/': sb.Append('/'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        int code;

                        if (offset + 4 > text.Length || !Int32.TryParse(text.Substring(offset, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                        {
                            throw Error("Invalid unicode escape.");
                        }

                        sb.Append((char)code);
                        offset += 4;
                        break;
                    default:
                        offset--;
                        throw Error("Invalid escape '\\" + e + "'.");
                }
            }

            throw Error("Unterminated string.");
        }

        bool ParseWord(string word)
        {
            if (String.CompareOrdinal(text, offset, word, 0, word.Length) == 0)
            {
                offset += word.Length;
                return true;
            }

            return false;
        }

        char Peek()
        {
            return offset < text.Length ? text[offset] : '\0';
        }

        void Expect(char c)
        {
            if (Peek() != c)
            {
                throw Error(offset < text.Length ? "Expected '" + c + "' but found '" + text[offset] + "'." : "Unexpected end of input.");
            }

            offset++;
        }

        void SkipWhiteSpace()
        {
            while (offset < text.Length && Char.IsWhiteSpace(text[offset]))
            {
                offset++;
            }
        }

        JsonParseException Error(string message)
        {
            int line = 1;
            int column = 1;

            for (int i = 0; i < offset && i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    line++;
                    column = 1;
                }
                else
                {
                    column++;
                }
            }

            return new JsonParseException(message, offset, line, column);
        }
    }
}
