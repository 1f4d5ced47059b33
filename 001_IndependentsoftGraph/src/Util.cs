/*
 * Converts and packs message property data: minute counts become dates, named-property ids or
 * names plus a 16-byte set become lookup keys, counted string tables are split, property types map
 * to numeric codes and strings become entry-id blobs. Most of the code converts between RTF and
 * HTML. DecompressRtf expands a compressed RTF stream into raw bytes, and ParseRtf takes raw RTF
 * bytes, resolves hex and Unicode escapes with code pages read from the font table, strips control
 * groups and returns the remaining text with the default encoding. ConvertHtmlToRtf goes the other
 * way, escaping HTML and wrapping each tag in an htmltag group. All members are static and share
 * no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Independentsoft.Msg;

internal class Util
{
    /// <summary>
    /// Counts minutes forward from the fixed epoch built below, so 60 gives one hour past it. Zero
    /// or a negative count is treated as "no value" and returns DateTime.MinValue, as does any
    /// failure inside AddMinutes.
    /// </summary>
    internal static DateTime GetDateTime(int minutes)
    {
        if (minutes <= 0)
        {
            return DateTime.MinValue;
        }

        var fileTime = new DateTime(1601, 1, 1);
        try
        {
            return fileTime.AddMinutes(minutes);
        }
        catch (Exception)
        {
        }

        return DateTime.MinValue;
    }

    /// <summary>
    /// Key for a numeric named property: the id, then the two 64-bit halves of the 16-byte set as
    /// BitConverter reads them, joined by "/". With a null set or one of any other length the key
    /// is just the id, so such properties share one key per id.
    /// </summary>
    internal static string GetKey(uint id, byte[] guid)
    {
        if (guid != null && guid.Length == 16)
        {
            ulong high = BitConverter.ToUInt64(guid, 0);
            ulong low = BitConverter.ToUInt64(guid, 8);

            return id + "/" + high + "/" + low;
        }

        return id.ToString();
    }

    /// <summary>
    /// Same key layout as the id overload, but led by the property name; without a 16-byte set the
    /// key is the bare name.
    /// </summary>
    internal static string GetKey(string name, byte[] guid)
    {
        if (guid != null && guid.Length == 16)
        {
            ulong high = BitConverter.ToUInt64(guid, 0);
            ulong low = BitConverter.ToUInt64(guid, 8);

            return name + "/" + high + "/" + low;
        }

        return name;
    }

    /// <summary>
    /// Linear search returning the first matching index or -1. A candidate matches on name when the
    /// item has a name, otherwise on id only when the item's Kind is 0, and in both cases the two
    /// property sets must then be equal byte by byte.
    /// </summary>
    internal static int IndexOf(IList<NamedProperty> list, NamedProperty item)
    {
        for (var i = 0; i < list.Count; i++)
        {
            var current = list[i];
            var nameMatches = false;

            if (item.Name != null && current.Name == item.Name)
            {
                nameMatches = true;
            }
            else if (current.Id == item.Id && item.Kind == 0)
            {
                nameMatches = true;
            }

            if (!nameMatches) continue;

            var found = true;
            // Both sets must be non-null and the same length; a null set on either side, or
            // differing lengths, rules the candidate out even when the name or id matched.
            if (current.PropertySet != null && item.PropertySet != null && current.PropertySet.Length == item.PropertySet.Length)
            {
                for (var j = 0; j < current.PropertySet.Length; j++)
                {
                    if (current.PropertySet[j] != item.PropertySet[j]) found = false;
                }
            }
            else
            {
                found = false;
            }

            if (found)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Reads a counted string table: a 4-byte count, then one 4-byte start offset per string, then
    /// the string bytes. String i runs from its offset to the next string's offset, and the last
    /// runs to the end of the buffer. Example: count 2 with offsets 12 and 16 in a 20-byte buffer
    /// gives bytes [12,16) and [16,20).
    /// </summary>
    internal static string[] GetStrings(byte[] buffer, Encoding encoding)
    {
        if (buffer == null || buffer.Length < 4)
        {
            return new string[0];
        }

        uint count = BitConverter.ToUInt32(buffer, 0);

        // Counts above 65535 are refused and give an empty array instead of a huge allocation.
        if (count > 65535)
        {
            return new string[0];
        }

        var strings = new string[count];
        for (var i = 0; i < count; i++)
        {
            int beginIndex = BitConverter.ToInt32(buffer, i * 4 + 4);

            int endIndex = buffer.Length;
            if (i < count - 1)
            {
                endIndex = BitConverter.ToInt32(buffer, i * 4 + 8);
            }

            // An end before its start leaves that entry null in the result rather than throwing.
            if (endIndex >= beginIndex)
            {
                strings[i] = encoding.GetString(buffer, beginIndex, endIndex - beginIndex);
            }
        }

        return strings;
    }

    /// <summary>
    /// Byte size of a property value. Strings count their encoded bytes plus one encoded NUL
    /// terminator, which is 2 bytes for a UTF-16 encoding and 1 for a single-byte one. A null
    /// buffer gives 1 for type codes 10 and 12 and 0 for every other type, strings included.
    /// </summary>
    internal static uint GetSize(byte[] buffer, PropertyType type, Encoding encoding)
    {
        if (buffer == null)
        {
            if ((int) type == 10 || (int) type == 12)
            {
                return 1;
            }
        }
        else if (type == PropertyType.String || type == PropertyType.String8)
        {
            return (uint) (buffer.Length + encoding.GetBytes("\0").Length);
        }

        if (buffer == null)
        {
            return 0;
        }

        return (uint) buffer.Length;
    }

    /// <summary>
    /// Maps the enum to its numeric type code. Each multi-valued code is the single-valued code
    /// with 0x1000 added, e.g. Integer32 0x0003 and MultipleInteger32 0x1003, Binary 0x0102 and
    /// MultipleBinary 0x1102.
    /// </summary>
    internal static uint GetPropertyTypeValue(PropertyType type)
    {
        if (type == PropertyType.Integer16)
        {
            return 0x0002;
        }

        if (type == PropertyType.Integer32)
        {
            return 0x0003;
        }

        if (type == PropertyType.Floating32)
        {
            return 0x0004;
        }

        if (type == PropertyType.Floating64)
        {
            return 0x0005;
        }

        if (type == PropertyType.Currency)
        {
            return 0x0006;
        }

        if (type == PropertyType.FloatingTime)
        {
            return 0x0007;
        }

        if (type == PropertyType.Boolean)
        {
            return 0x000B;
        }

        if (type == PropertyType.Object)
        {
            return 0x000D;
        }

        if (type == PropertyType.Integer64)
        {
            return 0x0014;
        }

        if (type == PropertyType.String8)
        {
            return 0x001E;
        }

        if (type == PropertyType.String)
        {
            return 0x001F;
        }

        if (type == PropertyType.Time)
        {
            return 0x0040;
        }

        if (type == PropertyType.Guid)
        {
            return 0x0048;
        }

        if (type == PropertyType.Binary)
        {
            return 0x0102;
        }

        if (type == PropertyType.MultipleInteger16)
        {
            return 0x1002;
        }

        if (type == PropertyType.MultipleInteger32)
        {
            return 0x1003;
        }

        if (type == PropertyType.MultipleFloating32)
        {
            return 0x1004;
        }

        if (type == PropertyType.MultipleFloating64)
        {
            return 0x1005;
        }

        if (type == PropertyType.MultipleCurrency)
        {
            return 0x1006;
        }

        if (type == PropertyType.MultipleFloatingTime)
        {
            return 0x1007;
        }

        if (type == PropertyType.MultipleInteger64)
        {
            return 0x1014;
        }

        if (type == PropertyType.MultipleString8)
        {
            return 0x101E;
        }

        if (type == PropertyType.MultipleString)
        {
            return 0x101F;
        }

        if (type == PropertyType.MultipleTime)
        {
            return 0x1040;
        }

        if (type == PropertyType.MultipleGuid)
        {
            return 0x1048;
        }

        if (type == PropertyType.MultipleBinary)
        {
            return 0x1102;
        }

        return 0x001E; // unknown property, handled as string
    }

    /// <summary>
    /// Parses with the invariant culture, honouring any offset in the text, and converts to local
    /// time; unparseable text throws FormatException.
    /// </summary>
    internal static DateTime GetValueAsLocalDateTimeOffset(string value)
    {
        return DateTimeOffset.Parse(value, System.Globalization.CultureInfo.InvariantCulture).LocalDateTime;
    }

    /// <summary>
    /// Splits the value on ';' and writes one record per entry: a 4-byte length, the fixed 24-byte
    /// header, the entry text twice in UTF-16 each with a NUL terminator, then two zero bytes the
    /// length does not count. Example: "ab" gives 12 text bytes, a length field of 36 and a 42-byte
    /// record. An empty value still yields one record, because Split returns one empty element.
    /// </summary>
    internal static byte[] CreateEntryIds(string value)
    {
        var entries = value.Split(';');
        var m = new MemoryStream();
        for (var i = 0; i < entries.Length; i++)
        {
            byte[] header = {
                0x00, 0x00, 0x00, 0x00,
                0x81, 0x2B, 0x1F, 0xA4,
                0xBE, 0xA3, 0x10, 0x19,
                0x9D, 0x6E, 0x00, 0xDD,
                0x01, 0x0F, 0x54, 0x02,
                0x00, 0x00, 0x01, 0x80};

            var line = Encoding.Unicode.GetBytes(entries[i] + "\0" + entries[i] + "\0");
            var unknown = new byte[2];
            var l = header.Length + line.Length;
            m.Write(BitConverter.GetBytes(l), 0, 4);
            m.Write(header, 0, header.Length);
            m.Write(line, 0, line.Length);
            m.Write(unknown, 0, unknown.Length);
        }

        // The result is the entry count, the byte count of all records, then the records
        // themselves, so "ab" gives 8 + 42 = 50 bytes with 42 in the second field.
        var data = new byte[8 + m.Position];
        System.Array.Copy(BitConverter.GetBytes(entries.Length), 0, data, 0, 4);
        System.Array.Copy(BitConverter.GetBytes(data.Length - 8), 0, data, 4, 4);
        // GetBuffer can be longer than the written data, so only Position bytes are copied.
        System.Array.Copy(m.GetBuffer(), 0, data, 8, m.Position);
        
        return data;
    }

    /// <summary>
    /// Takes the text between a fixed offset past the first font table entry and the following
    /// "\fcharset", parses it as a code page number and looks that encoding up. Any parse or lookup
    /// failure leaves Encoding.Default.
    /// </summary>
    private static Encoding GetDefaultEncoding(string rtf)
    {
        var encoding = Encoding.Default;

        var index = rtf.IndexOf("{\\fonttbl{\\f", StringComparison.Ordinal);
        if (index > -1)
        {
            var endIndex = rtf.IndexOf("\\fcharset", index + 7, StringComparison.Ordinal);
            if (endIndex > -1)
            {
                var str = rtf.Substring(index + 7, endIndex - index - 7);
                try
                {
                    encoding = Encoding.GetEncoding(int.Parse(str));
                }
                catch
                {
                }
            }
        }
        
        return encoding;
    }

    /// <summary>
    /// Builds a map from font key to encoding from the font table, one table line at a time. A line
    /// is cut from its first backslash to the next ';' and split on spaces and backslashes. The
    /// second token, which must start with 'f', becomes the key, and later tokens choose the
    /// encoding. A font with no recognised code-page token maps to null, which GetFontEncoding
    /// later treats as the default encoding.
    /// </summary>
    private static IDictionary<string, Encoding> GetFontEncodings(string rtf)
    {
        IDictionary<string, Encoding> encodingForFonts = new Dictionary<string, Encoding>();
        var index = rtf.IndexOf("fonttbl", StringComparison.Ordinal);
        // Without "fonttbl", or without a "}}" after it, the map stays empty and every escape
        // decodes with the default encoding.
        if (index <= 0)
        {
            return encodingForFonts;
        }

        var endIndex = rtf.IndexOf("}}", index, StringComparison.Ordinal);
        if (endIndex <= 0)
        {
            return encodingForFonts;
        }

        var stringReader = new StringReader(rtf.Substring(index + 8, endIndex - index));
        string line;
        while ((line = stringReader.ReadLine()) != null)
        {
            var openIndex = line.IndexOf("\\", StringComparison.Ordinal);
            if (openIndex <= -1)
                continue;
            var closeIndex = line.IndexOf(";", openIndex, StringComparison.Ordinal);
            if (closeIndex <= -1)
                continue;
            line = line.Substring(openIndex + 1, closeIndex - openIndex - 1);
            var parts = line.Split(new[] {' ', '\\'});
            if (parts.Length <= 1 || !parts[1].StartsWith("f", StringComparison.Ordinal))
                continue;

            var key = parts[1];
            Encoding encoding = null;
            // When several tokens match, the last one wins; unlisted tokens leave the encoding
            // unchanged.
            for (var i = 2; i < parts.Length; i++)
            {
                if (parts[i] == "ansicpg")
                    encoding = Encoding.GetEncoding(932);
                else if (parts[i] == "cpg1250")
                    encoding = Encoding.GetEncoding(1250);
                else if (parts[i] == "cpg1251")
                    encoding = Encoding.GetEncoding(1251);
                else if (parts[i] == "cpg1252")
                    encoding = Encoding.GetEncoding(1252);
                else if (parts[i] == "cpg1253")
                    encoding = Encoding.GetEncoding(1253);
                else if (parts[i] == "cpg1254")
                    encoding = Encoding.GetEncoding(1254);
                else if (parts[i] == "cpg1255")
                    encoding = Encoding.GetEncoding(1255);
                else if (parts[i] == "cpg1256")
                    encoding = Encoding.GetEncoding(1256);
                else if (parts[i] == "cpg1257")
                    encoding = Encoding.GetEncoding(1257);
                else if (parts[i] == "cpg1258")
                    encoding = Encoding.GetEncoding(1258);
                else if (parts[i] == "cpg874")
                    encoding = Encoding.GetEncoding(874);
                else if (parts[i] == "cpg949")
                    encoding = Encoding.GetEncoding(949);
                else if (parts[i] == "cpg950")
                    encoding = Encoding.GetEncoding(950);
            }

            // If a key appears twice, the first definition is kept.
            if (!encodingForFonts.ContainsKey(key))
                encodingForFonts.Add(key, encoding);
        }

        return encodingForFonts;
    }

    /// <summary>
    /// Chooses the encoding for the escape at index from the font key whose "\" + key form appears
    /// last before that position. A null map entry falls back to the default encoding, and a text
    /// with no key before the index uses the default.
    /// </summary>
    private static Encoding GetFontEncoding(
        string rtf,
        IDictionary<string, Encoding> encodingForFonts,
        Encoding defaultEncoding,
        int index)
    {
        var source = rtf.Substring(0, index);
        var text = source;
        var fontEncoding = defaultEncoding;
        var lastIndex = -1;
        foreach (var key in encodingForFonts.Keys)
        {
            // Matching is by prefix, so the search for "\f1" also stops at "\f10"; the later
            // position still decides.
            var keyIndex = text.LastIndexOf("\\" + key, StringComparison.Ordinal);
            if (keyIndex <= -1 || keyIndex <= lastIndex) continue;
            var encoding = encodingForFonts[key];
            if (encoding == null)
                encoding = defaultEncoding;
            fontEncoding = encoding;
            lastIndex = keyIndex;
        }

        return fontEncoding;
    }

    internal static EncapsulatedHtml ParseRtf(byte[] buffer)
    {
        var rtf = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
        var defaultEncoding = GetDefaultEncoding(rtf);
        var encodingForFonts = GetFontEncodings(rtf);
        // Carriage-return escapes become paragraph marks before the hex pass below would turn them
        // into raw characters.
        rtf = rtf.Replace("\\\'0d", "\\par");
        string text = null;
        var startIndex = rtf.IndexOf("\\uc0", StringComparison.Ordinal);
        if (startIndex > -1)
        {
            text = rtf.Substring(startIndex);
            // Each "\'hh" escape is decoded with its font's encoding. When a second escape starts
            // exactly 4 characters later, both bytes decode together as one character, e.g.
            // "\'82\'a0" gives bytes 0x82 and 0xA0. Replace changes every copy of the same escape
            // in one step.
            var index = text.IndexOf("\\'", StringComparison.Ordinal);
            while (index > -1)
            {
                var encoding = GetFontEncoding(text, encodingForFonts, defaultEncoding, index);
                var nextIndex = text.IndexOf("\\'", index + 2, StringComparison.Ordinal);
                string oldValue = null;
                byte[] bytes = null;
                try
                {
                    if (nextIndex == index + 4)
                    {
                        oldValue = text.Substring(index, 8);
                        var first = oldValue.Substring(2, 2);
                        var second = oldValue.Substring(6, 2);
                        var firstByte = Convert.ToByte(first, 16);
                        var secondByte = Convert.ToByte(second, 16);
                        bytes = new[] {firstByte, secondByte};
                    }
                    else
                    {
                        oldValue = text.Substring(index, 4);
                        var singleByte = Convert.ToByte(oldValue.Substring(2), 16);
                        bytes = new[] {singleByte};
                    }

                    if (bytes != null && oldValue != null)
                    {
                        var value = encoding.GetString(bytes, 0, bytes.Length);
                        text = text.Replace(oldValue, value);
                    }
                }
                catch (FormatException)
                {
                    text = text.Replace(oldValue, oldValue.Substring(1));
                }
                catch (ArgumentException)
                {
                    text = text.Replace(oldValue, oldValue.Substring(1));
                }

                // The search restarts from the start because Replace may have changed text before
                // the index. The loop ends only because each pass removes the escape it found.
                index = text.IndexOf("\\'", StringComparison.Ordinal);
            }

            do
            {
                startIndex = text.IndexOf("\\uc0", 0, StringComparison.Ordinal);
                if (startIndex > -1)
                {
                    var spaceIndex = text.IndexOf(" ", startIndex, StringComparison.Ordinal);
                    var unicodeIndex = text.IndexOf("\\u", startIndex, StringComparison.Ordinal);
                    var parIndex = text.IndexOf("\\par", startIndex, StringComparison.Ordinal);
                    if (parIndex > -1 && spaceIndex > -1 && parIndex < spaceIndex && parIndex < unicodeIndex)
                    {
                        var oldValue = text.Substring(startIndex, spaceIndex - startIndex);
                        var newValue = text.Substring(parIndex, spaceIndex - parIndex);
                        text = text.Replace(oldValue, newValue);
                    }
                    else if (unicodeIndex > -1 && spaceIndex > -1 && unicodeIndex < spaceIndex)
                    {
                        var oldValue = text.Substring(startIndex, spaceIndex - startIndex);
                        var newValue = text.Substring(unicodeIndex + 1, spaceIndex - unicodeIndex - 1);
                        text = text.Replace(oldValue, newValue);
                    }
                    else
                    {
                        var oldValue = text.Substring(startIndex, spaceIndex - startIndex);
                        text = text.Replace(oldValue, "");
                    }
                }
            } while (startIndex > -1);

            var unicodeRanges = new List<int>();
            var unicodePosition = 0;
            var unicodeEnd = 0;
            while (unicodePosition > -1 && unicodeEnd > -1)
            {
                unicodePosition = text.IndexOf("\\u", unicodePosition, StringComparison.Ordinal);
                if (unicodePosition > -1)
                {
                    unicodeEnd = text.IndexOf(" ", unicodePosition, StringComparison.Ordinal);
                    var escapeIndex = text.IndexOf("\\'", unicodePosition, StringComparison.Ordinal);
                    var skip = unicodeEnd == escapeIndex ? 10 : 9;
                    if (unicodeEnd > -1)
                    {
                        unicodeRanges.Add(unicodePosition);
                        unicodeRanges.Add(unicodeEnd + skip);
                        unicodePosition = unicodeEnd + skip;
                    }
                }
                else
                {
                    unicodeEnd = -1;
                }
            }

            // Copies only the text between recorded spans; the pairs are in increasing order
            // because every search moves forward.
            var builder = new StringBuilder(text.Length);
            var copyIndex = 0;
            for (var i = 0; i < unicodeRanges.Count - 1; i += 2)
            {
                var rangeStart = unicodeRanges[i];
                var rangeEnd = unicodeRanges[i + 1];
                builder.Append(text.Substring(copyIndex, rangeStart - copyIndex));
                copyIndex = rangeEnd;
            }

            builder.Append(text.Substring(copyIndex, text.Length - copyIndex));
            text = builder.ToString();

            var uprRanges = new List<int>();
            var uprPosition = 0;
            var uprEnd = 0;
            while (uprPosition > -1 && uprEnd > -1)
            {
                uprPosition = text.IndexOf("\\upr", uprPosition, StringComparison.Ordinal);
                if (uprPosition > -1)
                {
                    uprEnd = text.IndexOf("}}}", uprPosition, StringComparison.Ordinal);
                    if (uprEnd > -1)
                    {
                        uprRanges.Add(uprPosition);
                        uprRanges.Add(uprEnd + 1);
                        uprPosition = uprEnd + 1;
                    }
                }
                else
                {
                    uprEnd = -1;
                }
            }

            builder = new StringBuilder(text.Length);
            copyIndex = 0;
            for (var i = 0; i < uprRanges.Count - 1; i += 2)
            {
                var rangeStart = uprRanges[i];
                var rangeEnd = uprRanges[i + 1];
                builder.Append(text.Substring(copyIndex, rangeStart - copyIndex));
                copyIndex = rangeEnd;
            }

            builder.Append(text.Substring(copyIndex, text.Length - copyIndex));
            text = builder.ToString();

            // Cuts each "\*" group by walking braces from the star. An opening brace before the
            // next closing one raises the depth, a closing one at depth above 0 lowers it, and a
            // closing one at depth 0 ends the span just before that brace. Example: in
            // "{\*\foo{x}}" the star at 1 passes the inner pair and stops at the brace at 10,
            // leaving "{}". With no closing brace left the walk stops, but spans already found are
            // still cut.
            var groupRanges = new List<int>();
            var starIndex = text.IndexOf("\\*", StringComparison.Ordinal);
            var depth = 0;
            var current = starIndex;
            while (starIndex > -1)
            {
                var openIndex = text.IndexOf("{", current + 1, StringComparison.Ordinal);
                var closeIndex = text.IndexOf("}", current + 1, StringComparison.Ordinal);
                if (closeIndex == -1)
                    break;
                if (depth == 0)
                {
                    if (closeIndex < openIndex || openIndex == -1)
                    {
                        groupRanges.Add(starIndex);
                        groupRanges.Add(closeIndex);
                        current = closeIndex;
                        starIndex = text.IndexOf("\\*", current + 1, StringComparison.Ordinal);
                        current = starIndex;
                        continue;
                    }
                }

                if (depth > 0)
                {
                    if (closeIndex < openIndex || openIndex == -1)
                    {
                        depth--;
                        current = closeIndex;
                        continue;
                    }
                }

                if (openIndex < closeIndex)
                {
                    depth++;
                    current = openIndex;
                }
            }

            builder = new StringBuilder(text.Length);
            copyIndex = 0;
            for (var i = 0; i < groupRanges.Count - 1; i += 2)
            {
                var rangeStart = groupRanges[i];
                var rangeEnd = groupRanges[i + 1];
                builder.Append(text.Substring(copyIndex, rangeStart - copyIndex));
                copyIndex = rangeEnd;
            }

            builder.Append(text.Substring(copyIndex, text.Length - copyIndex));
            text = builder.ToString();
            // The order matters here: "\*\htmltag84" is first marked as "{\htmltag84", then every
            // '}' is removed, and only then are the markers turned into '}'. As a result, the only
            // closing braces left are the ones made from those markers.
            text = text.Replace("{\\*\\body", "{");
            text = text.Replace("\\*\\htmltag84", "{\\htmltag84");
            text = text.Replace("{\\htmltag84}", "");
            text = text.Replace("}", "");
            text = text.Replace("{\\htmltag84", "}");
            text = text.Replace("{\\htmlrtf{\\htmlrtf", "{\\htmlrtf");
            text = text.Replace("{\\htmlrtf}", "");
            text = text.Replace("\\htmlrtf0", "");
            text = text.Replace("\\htmlrtf", "");
            text = text.Replace("\\{}", "{}");
            text = text.Replace("\\statvar", "");
            text = text.Replace("\\parattr", "");
            text = text.Replace("\\passwordhash", "");
            text = text.Replace("\\trowd", "");
            text = text.Replace("\\cell", "");
            text = text.Replace("\\row", "");
            text = text.Replace("\\intbl", "");
            text = text.Replace("\\nestrow", "");
            text = text.Replace("\\nesttableprops", "");
            text = text.Replace("\\lastrow", "");
            text = text.Replace("\\nestcell", "");
            text = text.Replace("\\nonesttables", "");
            text = text.Replace("\\nonestcell", "");
            text = text.Replace("\\itap0", "");
            // "\itap10" and "\itap11" go before "\itap1"; removing "\itap1" first would leave a
            // stray "0" or "1" behind.
            text = text.Replace("\\itap10", "");
            text = text.Replace("\\itap11", "");
            text = text.Replace("\\itap1", "");
            text = text.Replace("\\itap2", "");
            text = text.Replace("\\itap3", "");
            text = text.Replace("\\itap4", "");
            text = text.Replace("\\itap5", "");
            text = text.Replace("\\itap6", "");
            text = text.Replace("\\itap7", "");
            text = text.Replace("\\itap8", "");
            text = text.Replace("\\itap9", "");
            text = text.Replace("\\pard\\plain\\frmtxlrtb\\frmtxbtlr", "");
            text = text.Replace("\\pard\\plain \\frmtxlrtb\\frmtxbtlr", "");
            text = text.Replace("\\pard\\plain\\frmtxbtrl\\frmtxlrtb", "");
            text = text.Replace("\\pard\\plain \\frmtxbtrl\\frmtxlrtb", "");
            text = text.Replace("\\pard\\plain\\frmtxlrtb\\frmtxlrtb", "");
            text = text.Replace("\\pard\\plain \\frmtxlrtb\\frmtxlrtb", "");
            text = text.Replace("\\pard\\plain\\frmtxlrtb\\frmtxtbrl", "");
            text = text.Replace("\\pard\\plain \\frmtxlrtb\\frmtxtbrl", "");
            text = text.Replace("\\pard\\plain\\frmtxtbrl\\frmtxlrtb", "");
            text = text.Replace("\\pard\\plain \\frmtxtbrl\\frmtxlrtb", "");
            text = text.Replace("\\pard\\plain\\frmtxlrtb\\frmtxbtlr", "");
            text = text.Replace("\\pard\\plain \\frmtxlrtb\\frmtxbtlr", "");
            text = text.Replace("\\pard\\plain\\frmtxlrtb\\frmtxbtlr", "");
            text = text.Replace("\\pard\\plain \\frmtxlrtb\\frmtxbtlr", "");
            text = text.Replace("\\pard\\plain\\frmtxbtlr\\frmtxlrtb", "");
            text = text.Replace("\\pard\\plain \\frmtxbtlr\\frmtxlrtb", "");
            text = text.Replace("\\sp{}", "");
            var position = 0;
            while (position > -1)
            {
                position = text.IndexOf("\\u", position, StringComparison.Ordinal);
                if (position <= -1)
                    continue;
                var endIndex = text.IndexOf(";", position, StringComparison.Ordinal);
                if (endIndex > position && endIndex <= position + 8)
                {
                    var oldValue = text.Substring(position, endIndex - position + 1);
                    var s = text.Substring(position + 2, endIndex - position - 2);
                    try
                    {
                        var ch = (char) int.Parse(s);
                        text = text.Replace(oldValue, ch.ToString());
                    }
                    catch (FormatException)
                    {
                        text = text.Replace(oldValue, oldValue.Substring(1));
                    }
                }
                else
                    position++;
            }
        }

        if (text != null)
        {
            return new EncapsulatedHtml(text, defaultEncoding);
        }

        return null;
    }

    /// <summary>
    /// Reads a 16-byte header of compressed size, raw size, compression type and a fourth field
    /// that is read but not checked. A compressed size other than the buffer length minus 4 returns
    /// an empty array. One type value means the data is stored as is and is copied, clamped to the
    /// bytes present. Any type other than the two handled values throws ArgumentException.
    /// </summary>
    internal static byte[] DecompressRtf(byte[] buffer)
    {
        var prefix = Encoding.ASCII.GetBytes(@"{\rtf1\ansi\mac\deff0\deftab720{\fonttbl;}{\f0\fnil \froman \fswiss \fmodern \fscript \fdecor MS Sans SerifSymbolArialTimes New RomanCourier{\colortbl\red0\green0\blue0" + "\r\n" + @"\par \pard\plain\f0\fs20\b\i\u\tab\tx");
        var position = 0;
        var outputPosition = 0;
        if (buffer == null || buffer.Length < 16)
            throw new ArgumentException("rtfCompressed");
        var compressedSize = (int) ReadUInt32(buffer, position);
        position += 4;
        var rawSize = (int) ReadUInt32(buffer, position);
        position += 4;
        var compressionType = (int) ReadUInt32(buffer, position);
        position += 4;
        ReadUInt32(buffer, position);
        position += 4;
        if (compressedSize != buffer.Length - 4)
            return new byte[0];
        if (rawSize < 0)
            throw new ArgumentException("rtfCompressed");
        if (compressionType == 1095517517)
        {
            if (rawSize > buffer.Length - position)
                rawSize = buffer.Length - position;
            var uncompressed = new byte[rawSize];
            Array.Copy(buffer, position, uncompressed, 0, rawSize);
            return uncompressed;
        }

        if (compressionType != 1967544908)
            throw new ArgumentException("rtfCompressed");
        // each two-byte reference expands to at most 17 bytes, so the input bounds the output size
        if (rawSize > (long) (buffer.Length - position) * 9)
            return new byte[0];
        // The output holds the fixed prefix followed by room for rawSize bytes, so back-references
        // can reach into the prefix and output indexes match positions in the 4096-byte window.
        var output = new byte[prefix.Length + rawSize];
        Array.Copy(prefix, 0, output, 0, prefix.Length);
        outputPosition = prefix.Length;
        var flagCount = 0;
        var flags = 0;
        while (outputPosition < output.Length)
        {
            // A control byte is read before every 8th token and shifted right after each one, so
            // its bits flag the next eight tokens, lowest bit first. A set bit means a 2-byte
            // reference, a clear bit means one literal byte.
            flags = flagCount++ % 8 == 0 ? ReadByte(buffer, position++) : flags >> 1;
            if ((flags & 1) == 1)
            {
                var offset = ReadByte(buffer, position++);
                var length = ReadByte(buffer, position++);
                // The two bytes form a 12-bit offset and a 4-bit length plus 2, e.g. 0x00 0x32
                // gives offset 3 and length 4.
                offset = (offset << 4) | (length >> 4);
                length = (length & 15) + 2;
                // The offset is placed in the current 4096-byte block and moved back one block if
                // it is not behind the write position. Example: at position 5000, offset 100 gives
                // 4196, while offset 1000 gives 5096, which is moved back to 1000.
                offset = outputPosition / 4096 * 4096 + offset;
                if (offset >= outputPosition)
                    offset -= 4096;
                var end = offset + length;
                // Bytes are copied one at a time, so a reference may overlap what it is writing,
                // e.g. offset position-1 with length 5 repeats one byte five times. Reading or
                // writing out of range returns an empty array.
                while (offset < end)
                    try
                    {
                        output[outputPosition++] = output[offset++];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        return new byte[0];
                    }
            }
            else
            {
                try
                {
                    output[outputPosition++] = buffer[position++];
                }
                catch (IndexOutOfRangeException)
                {
                    return new byte[0];
                }
            }
        }

        // Strips the prefix so the caller gets exactly rawSize decompressed bytes.
        var result = new byte[rawSize];
        Array.Copy(output, prefix.Length, result, 0, rawSize);
        return result;
    }

    /// <summary>
    /// A code page of zero or less gives Encoding.Default, and a code page the platform cannot
    /// provide falls back to UTF-8.
    /// </summary>
    internal static Encoding GetEncoding(long codePage)
    {
        var encoding = Encoding.Default;
        if (codePage > 0)
        {
            try
            {
                encoding = Encoding.GetEncoding((int) codePage);
            }
            catch
            {
                encoding = Encoding.UTF8;
            }
        }

        return encoding;
    }

    /// <summary>
    /// Masking yields the byte as an int from 0 to 255.
    /// </summary>
    private static int ReadByte(byte[] buffer, int index)
    {
        return buffer[index] & byte.MaxValue;
    }

    /// <summary>
    /// Combines two bytes little-endian, e.g. low 0x34 and high 0x12 give 0x1234.
    /// </summary>
    private static int ToUInt16(int low, int high)
    {
        return (low & byte.MaxValue | (high & byte.MaxValue) << 8) & ushort.MaxValue;
    }

    /// <summary>
    /// Assembles four bytes little-endian. The shift by 24 can make the int negative, and the long
    /// mask restores the unsigned value, e.g. bytes 00 00 00 80 give 2147483648.
    /// </summary>
    private static long ReadUInt32(byte[] buffer, int index)
    {
        return (buffer[index] & byte.MaxValue | (buffer[index + 1] & byte.MaxValue) << 8 |
                (buffer[index + 2] & byte.MaxValue) << 16 | (buffer[index + 3] & byte.MaxValue) << 24) & 4294967295L;
    }

    /// <summary>
    /// Escapes the HTML for RTF, wraps each tag in an htmltag group and places the result in a
    /// minimal RTF document. Code page 65001 (UTF-8) is written as 0.
    /// </summary>
    internal static string ConvertHtmlToRtf(string html, int codePage)
    {
        var rtf = html;
        if (codePage == 65001)
        {
            codePage = 0;
        }

        // Walks backwards so inserts and removals never shift characters not yet visited. Tabs
        // become "\tab ", backslashes and braces get a backslash, and "\par" is inserted before a
        // CR that is followed by LF, keeping both characters.
        for (var i = rtf.Length - 1; i >= 0; i--)
        {
            var ch = rtf[i];
            switch (ch)
            {
                case '\t':
                    rtf = rtf.Remove(i, 1);
                    rtf = rtf.Insert(i, "\\tab ");
                    break;
                case '\\':
                case '{':
                case '}':
                    rtf = rtf.Insert(i, "\\");
                    break;
                case '\r':
                    if (i < rtf.Length - 1 && rtf[i + 1] == '\n')
                    {
                        rtf = rtf.Insert(i, "\\par");
                    }

                    break;
            }

            // Characters above 0x80 become "\'" plus their code in hex, e.g. 'é' (0xE9) becomes
            // "\'e9".
            if (ch > '\x80')
            {
                var escape = string.Format("\\'{0:x}", (int) ch);
                rtf = rtf.Remove(i, 1);
                rtf = rtf.Insert(i, escape);
            }
        }

        // Second backward pass over tags, so wrapping a later tag never moves an earlier '<'. Tags
        // starting with "<A", "</", "<DIR" or "<UL>" (any case) get no font suffix; all others get
        // "f" plus the code page. Example: "<b>" with code page 1252 becomes "{\htmltagf1252<b>}".
        for (var i = rtf.Length - 2; i >= 0; i--)
        {
            if (rtf[i] != '<')
            {
                continue;
            }

            var closeIndex = 0;
            for (var j = i + 1; j < rtf.Length; j++)
            {
                if (rtf[j] == '>')
                {
                    closeIndex = j;
                    break;
                }
            }

            // closeIndex stays 0 only when no '>' follows; the unescaped input is then returned as
            // it is.
            if (closeIndex == 0)
            {
                return html;
            }

            var tag = rtf.Substring(i, closeIndex + 1 - i);
            var font = tag.ToUpper().StartsWith("<A", StringComparison.Ordinal) ||
                       tag.ToUpper().StartsWith("</", StringComparison.Ordinal) ||
                       tag.ToUpper().StartsWith("<DIR", StringComparison.Ordinal) ||
                       tag.ToUpper().StartsWith("<UL>", StringComparison.Ordinal)
                ? ""
                : "f" + codePage;

            tag = tag[1] != '/'
                ? "{\\htmltag" + font + tag + "}"
                : "{\\htmltag" + font + tag + "}";

            rtf = rtf.Remove(i, closeIndex - i + 1);
            rtf = rtf.Insert(i, tag);
        }

        // Wraps the body in a header naming the code page and a single font and colour table, with
        // the converted text in its own brace group.
        return "{\\rtf1\\ansi\\ansicpg" + codePage + "\\fromhtml1 {\\fonttbl{\\f" + codePage +
               "\\fswiss Arial;}}\r\n{\\colortbl\\red0\\green0\\blue0;}\r\n" +
               "\\deflang1031\\pard\\plain\\f" + codePage + "{" + rtf + "}}";
    }
}
