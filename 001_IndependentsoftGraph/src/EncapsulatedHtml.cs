using System.Collections.Generic;
using System.Text;

// Result of Util.ParseRtf: the HTML that an RTF body encapsulates (\fromhtml), taken out of the RTF text.
internal class EncapsulatedHtml
{
    private string html;

    internal EncapsulatedHtml(string text, Encoding encoding)
    {
        html = Decapsulate(text, encoding);
    }

    internal string Html
    {
        get
        {
            return html;
        }
    }

    private static string Decapsulate(string rtf, Encoding encoding)
    {
        StringBuilder output = new StringBuilder(rtf.Length);
        List<byte> pending = new List<byte>();
        Stack<bool[]> groups = new Stack<bool[]>();
        bool htmlTag = false;
        bool suppressed = false;
        bool skip = false;
        bool groupStart = false;
        int i = 0;

        while (i < rtf.Length)
        {
            char ch = rtf[i];

            if (ch != '\\' || i + 1 >= rtf.Length || rtf[i + 1] != '\'')
            {
                Flush(output, pending, encoding);
            }

            if (ch == '{')
            {
                groups.Push(new bool[] { htmlTag, suppressed, skip });
                groupStart = true;
                i++;
                continue;
            }

            if (ch == '}')
            {
                if (groups.Count > 0)
                {
                    bool[] state = groups.Pop();
                    htmlTag = state[0];
                    suppressed = state[1];
                    skip = state[2];
                }

                groupStart = false;
                i++;
                continue;
            }

            if (ch == '\r' || ch == '\n')
            {
                i++;
                continue;
            }

            bool emit = !skip && (htmlTag || !suppressed);

            if (ch != '\\')
            {
                if (emit)
                {
                    output.Append(ch);
                }

                groupStart = false;
                i++;
                continue;
            }

            char next = i + 1 < rtf.Length ? rtf[i + 1] : '\0';

            if (next == '\\' || next == '{' || next == '}')
            {
                if (emit)
                {
                    output.Append(next);
                }

                i += 2;
                continue;
            }

            if (next == '\'')
            {
                if (i + 3 < rtf.Length)
                {
                    int value;

                    if (emit && int.TryParse(rtf.Substring(i + 2, 2), System.Globalization.NumberStyles.HexNumber, null, out value))
                    {
                        pending.Add((byte)value);
                    }
                }

                i += 4;
                continue;
            }

            if (next == '*')
            {
                if (groupStart && !rtf.Substring(i + 2).StartsWith("\\htmltag"))
                {
                    skip = true;
                }

                i += 2;
                continue;
            }

            int start = i + 1;
            int end = start;

            while (end < rtf.Length && char.IsLetter(rtf[end]))
            {
                end++;
            }

            string word = rtf.Substring(start, end - start);

            while (end < rtf.Length && (char.IsDigit(rtf[end]) || (end == start + word.Length && rtf[end] == '-')))
            {
                end++;
            }

            string parameter = rtf.Substring(start + word.Length, end - start - word.Length);

            if (end < rtf.Length && rtf[end] == ' ')
            {
                end++;
            }

            if (word.Length == 0)
            {
                end = start + 1;
            }
            else if (word == "htmltag" && groupStart)
            {
                htmlTag = true;
            }
            else if (word == "htmlrtf")
            {
                suppressed = parameter != "0";
            }
            else if (word == "par" || word == "line")
            {
                if (emit)
                {
                    output.Append("\r\n");
                }
            }
            else if (word == "tab")
            {
                if (emit)
                {
                    output.Append('\t');
                }
            }
            else if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "pict")
            {
                skip = true;
            }

            groupStart = false;
            i = end;
        }

        Flush(output, pending, encoding);

        return output.ToString();
    }

    private static void Flush(StringBuilder output, List<byte> pending, Encoding encoding)
    {
        if (pending.Count > 0)
        {
            output.Append(encoding.GetString(pending.ToArray()));
            pending.Clear();
        }
    }
}
