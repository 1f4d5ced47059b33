using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

internal static class atx
{
	// Turns the string table resource, one "id<TAB>string" line per entry (backslash escapes for
	// control characters), into the layout atj reads: each BinaryWriter string at position
	// (id ^ 31949) - 10, the holes between them filled with strings of their own.
	internal static MemoryStream qxw(Stream resource)
	{
		SortedDictionary<int, string> entries = new SortedDictionary<int, string>();
		StreamReader reader = new StreamReader(resource, Encoding.UTF8);
		string line;

		while ((line = reader.ReadLine()) != null)
		{
			int tab = line.IndexOf('\t');

			if (tab > 0)
			{
				entries[(int.Parse(line.Substring(0, tab), CultureInfo.InvariantCulture) ^ 31949) - 10] = Unescape(line.Substring(tab + 1));
			}
		}

		MemoryStream memoryStream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(memoryStream, Encoding.UTF8);

		foreach (KeyValuePair<int, string> entry in entries)
		{
			for (int hole = entry.Key - (int)memoryStream.Position; hole > 0; hole -= 128)
			{
				writer.Write(new string(' ', System.Math.Min(hole, 128) - 1));
			}

			writer.Write(entry.Value);
		}

		writer.Flush();
		memoryStream.Position = 0;
		return memoryStream;
	}

	private static string Unescape(string text)
	{
		StringBuilder sb = new StringBuilder(text.Length);

		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] != '\\' || i + 1 == text.Length)
			{
				sb.Append(text[i]);
				continue;
			}

			char c = text[++i];

			switch (c)
			{
				case 't': sb.Append('\t'); break;
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 'u': sb.Append((char)int.Parse(text.Substring(i + 1, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture)); i += 4; break;
				default: sb.Append(c); break;
			}
		}

		return sb.ToString();
	}
}
