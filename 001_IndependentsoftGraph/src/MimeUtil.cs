/*
 * Static helpers for reading and writing MIME text. They map header names to a canonical spelling,
 * split multipart bodies on a boundary, resolve charsets, and encode or decode header words and
 * body text as quoted-printable or base64. They also fold and wrap lines, split address lists,
 * parse dates and normalise CR/LF bytes. All state is built once in the static constructor: the
 * code-page provider registration, one Random and two parallel arrays of header names. Header
 * encoding runs each value through SplitWords and SplitHeaderWords and then chooses per chunk
 * whether to emit an encoded word. Decoding goes through DecodeQuotedPrintable and DecodeBase64,
 * which swallow malformed input and return what they could recover.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Independentsoft.Email.Mime;

internal class MimeUtil
{
	/// <summary>
	/// Single generator behind NextRandom and therefore GenerateUniqueId; it is created once, so
	/// every id in the process comes from the same sequence.
	/// </summary>
	private static Random random;

	/// <summary>
	/// The four bytes CR LF CR LF, the empty line that ends a header block.
	/// </summary>
	internal static byte[] headerSeparator;

	internal static readonly char[] lineBreakChars;

	internal static readonly char[] whiteSpaceChars;

	internal static readonly char[] spaceChars;

	/// <summary>
	/// Canonical spellings; entry i corresponds to lowerCaseHeaderNames[i], and both arrays hold 27
	/// entries, which GetStandardHeaderName relies on when it indexes one array by a position found
	/// in the other.
	/// </summary>
	internal static string[] headerNames;

	internal static string[] lowerCaseHeaderNames;

	static MimeUtil()
	{
		// Makes the legacy code pages available to Encoding.GetEncoding on .NET Core; running it
		// in the static constructor guarantees it happens before any charset lookup in this class.
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		random = new Random();
		byte[] array = new byte[] { 13, 10, 13, 10 };
		headerSeparator = array;
		lineBreakChars = new char[] { '\r', '\n' };
		whiteSpaceChars = new char[] { ' ', '\t' };
		spaceChars = new char[] { ' ' };
		headerNames = new string[] { atj.qum(3645), atj.qum(3633), atj.qum(4037), atj.qum(4059), atj.qum(4077), atj.qum(4071), atj.qum(4088), atj.qum(3978), atj.qum(3969), atj.qum(3998), atj.qum(3985), atj.qum(3986), atj.qum(4015), atj.qum(3909), atj.qum(3924), atj.qum(4011), atj.qum(4028), atj.qum(4016), atj.qum(3933), atj.qum(32019), atj.qum(3923), atj.qum(3943), atj.qum(3966), atj.qum(18519), atj.qum(3846), atj.qum(3853), atj.qum(3880) };
		lowerCaseHeaderNames = new string[] { atj.qum(2359), atj.qum(2763), atj.qum(2783), atj.qum(2797), atj.qum(2791), atj.qum(2809), atj.qum(2802), atj.qum(18189), atj.qum(16558), atj.qum(2716), atj.qum(5535), atj.qum(2711), atj.qum(2704), atj.qum(16570), atj.qum(14468), atj.qum(2732), atj.qum(2721), atj.qum(2741), atj.qum(23886), atj.qum(2638), atj.qum(2625), atj.qum(2174), atj.qum(2645), atj.qum(3666), atj.qum(2664), atj.qum(2674), atj.qum(2567) };
	}

	/// <summary>
	/// Case-insensitive membership test done by lower-casing the input with the current culture and
	/// scanning the lower-case table linearly; a null name throws NullReferenceException.
	/// </summary>
	internal static bool IsStandardHeader(string name)
	{
		string lowerName = name.ToLower();
		for (int i = 0; i < lowerCaseHeaderNames.Length; i++)
		{
			if (lowerName == lowerCaseHeaderNames[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the canonical spelling stored at the same index as the matching lower-case entry, so
	/// input differing only in case is normalised; names not in the table come back unchanged.
	/// </summary>
	internal static string GetStandardHeaderName(string name)
	{
		string lowerName = name.ToLower();
		for (int i = 0; i < lowerCaseHeaderNames.Length; i++)
		{
			if (lowerName == lowerCaseHeaderNames[i])
			{
				return headerNames[i];
			}
		}
		return name;
	}

	/// <summary>
	/// Splits a multipart body into the raw bytes between consecutive boundary delimiters. A part
	/// keeps the bytes that follow its delimiter line, including any line break, up to the start of
	/// the next delimiter. An empty list is returned when the opening delimiter or the closing
	/// delimiter after it is missing.
	/// </summary>
	internal static IList<byte[]> SplitMultipart(byte[] data, string boundary)
	{
		IList<byte[]> list = new List<byte[]>();
		string delimiter = atj.qum(3699) + boundary;
		// The closing delimiter starts with the ordinary delimiter bytes, so the plain delimiter
		// search below also stops on it; reaching closeIndex ends the loop.
		string closeDelimiter = delimiter + atj.qum(3699);
		byte[] delimiterBytes = Encoding.UTF8.GetBytes(delimiter);
		byte[] closeDelimiterBytes = Encoding.UTF8.GetBytes(closeDelimiter);
		int start = IndexOf(data, delimiterBytes);
		if (start <= -1)
		{
			return list;
		}
		int closeIndex = IndexOf(data, closeDelimiterBytes, start + delimiterBytes.Length);
		if (closeIndex <= -1)
		{
			return list;
		}
		int next = IndexOf(data, delimiterBytes, start + delimiterBytes.Length);
		// Stops when no further delimiter exists (next is -1) or when two delimiters are adjacent;
		// in the adjacent case no empty part is added. Example: delimiter of length 5 at offset 0
		// and next at 20 gives a part of bytes 5 to 19, length 15.
		while (next > start + delimiterBytes.Length)
		{
			byte[] part = new byte[next - start - delimiterBytes.Length];
			Array.Copy(data, start + delimiterBytes.Length, part, 0, part.Length);
			list.Add(part);
			if (next == closeIndex)
			{
				break;
			}
			start = next;
			next = IndexOf(data, delimiterBytes, next + delimiterBytes.Length);
		}
		return list;
	}

	/// <summary>
	/// Resolves a charset label to an Encoding, defaulting to UTF-8 for null, empty or unresolvable
	/// labels.
	/// </summary>
	internal static Encoding GetEncoding(string charset)
	{
		Encoding encoding = Encoding.UTF8;
		if (!string.IsNullOrEmpty(charset))
		{
			try
			{
				encoding = Encoding.GetEncoding(charset);
			}
			catch
			{
				if (charset.ToLower().IndexOf(atj.qum(2238)) > -1)
				{
					charset = atj.qum(2229);
				}
				else if (charset.ToLower().IndexOf(atj.qum(2120)) > -1)
				{
					charset = atj.qum(2119);
				}
				else if (charset.ToLower().IndexOf(atj.qum(2138)) > -1)
				{
					charset = charset.Replace(atj.qum(2130), atj.qum(2153));
				}
				else if (charset.ToLower().StartsWith(atj.qum(2130)))
				{
					charset = charset.Replace(atj.qum(2130), atj.qum(2151));
				}
				try
				{
					encoding = Encoding.GetEncoding(charset);
				}
				catch
				{
				}
			}
		}
		return encoding;
	}

	/// <summary>
	/// Any UTF-16 code unit above 127 counts, including each half of a surrogate pair.
	/// </summary>
	internal static bool ContainsNonAscii(string value)
	{
		char[] array = value.ToCharArray();
		foreach (char c in array)
		{
			if (c > 127)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Values already wrapped in a pair of double quotes pass through untouched.
	/// </summary>
	internal static string QuoteParameterValue(string value)
	{
		if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
		{
			return value;
		}
		foreach (char c in value)
		{
			// Quotes the whole value if any character is a control or space (at most ' '), lies
			// above '~', or is one of the listed special characters. Example: a b becomes "a b",
			// while abc stays as is.
			if (c <= ' ' || c > '~' || "()<>@,;:\\\"/[]?=".IndexOf(c) > -1)
			{
				return "\"" + value + "\"";
			}
		}
		// An empty value becomes a pair of quotes so the parameter still has a value.
		return value.Length > 0 ? value : "\"\"";
	}

	/// <summary>
	/// True when the value holds a non-ASCII character, except for the one header whose lower-case
	/// name is atj.qum(2174), the same string that appears in lowerCaseHeaderNames; that header is
	/// never reported as needing encoding.
	/// </summary>
	internal static bool RequiresEncoding(string name, string value)
	{
		if (name.ToLower() != atj.qum(2174))
		{
			char[] array = value.ToCharArray();
			foreach (char c in array)
			{
				if (c > 127)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Recognises a word that contains neither of two separator strings and has an atj.qum(28860)
	/// lying between an opening atj.qum(28679) and the first atj.qum(28673) found from that
	/// opening. SplitHeaderWords uses this to keep such words out of larger chunks.
	/// </summary>
	private static bool IsAddressWord(string value)
	{
		if (value.IndexOf(atj.qum(29249)) > -1)
		{
			return false;
		}
		if (value.IndexOf(atj.qum(29220)) > -1)
		{
			return false;
		}
		int open = value.IndexOf(atj.qum(28679));
		if (open == -1)
		{
			return false;
		}
		int close = value.IndexOf(atj.qum(28673), open);
		if (close == -1)
		{
			return false;
		}
		int at = value.IndexOf(atj.qum(28860));
		if (at == -1 || at < open || at > close)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Builds an encoded header value from chunks of at most 67 characters produced by
	/// SplitHeaderWords. Chunks containing non-ASCII text become encoded words that carry the
	/// charset label and the encoding letter from EmailUtil.GetHeaderEncoding. Pure ASCII chunks
	/// are copied as they are. Any headerEncoding other than the two handled below yields an empty
	/// string.
	/// </summary>
	internal static string EncodeHeaderValue(string value, string charset, HeaderEncoding headerEncoding)
	{
		Encoding encoding = null;
		try
		{
			encoding = Encoding.GetEncoding(charset);
		}
		catch
		{
			// If the charset cannot be resolved, the bytes are produced as UTF-8 and the label is
			// replaced too, so the label written into the encoded word matches the bytes.
			encoding = Encoding.UTF8;
			charset = atj.qum(28783);
		}
		string text = "";
		if (headerEncoding == HeaderEncoding.QuotedPrintable)
		{
			string[] words = SplitHeaderWords(value, 68);
			for (int j = 0; j < words.Length; j++)
			{
				if (ContainsNonAscii(words[j]))
				{
					string encodedWord = EncodeQ(words[j], encoding);
					encodedWord = atj.qum(2161) + charset + atj.qum(27847) + EmailUtil.GetHeaderEncoding(headerEncoding) + atj.qum(27847) + encodedWord + atj.qum(2162);
					// A separator is inserted before each chunk only when the text built so far
					// does not already end with one of the two separator strings, which avoids
					// doubling them.
					if (text.EndsWith(atj.qum(29249)) || text.EndsWith(atj.qum(29220)))
					{
						text += encodedWord;
					}
					else
					{
						text = text + atj.qum(29249) + encodedWord;
					}
				}
				else
				{
					text = ((!text.EndsWith(atj.qum(29249)) && !text.EndsWith(atj.qum(29220))) ? (text + atj.qum(29249) + words[j]) : (text + words[j]));
				}
			}
		}
		else if (headerEncoding == HeaderEncoding.Binary)
		{
			// Same chunking as above, but non-ASCII chunks are written as base64 of their bytes in
			// the resolved encoding.
			string[] words = SplitHeaderWords(value, 68);
			for (int k = 0; k < words.Length; k++)
			{
				if (ContainsNonAscii(words[k]))
				{
					byte[] bytes = encoding.GetBytes(words[k]);
					string encodedWord = Convert.ToBase64String(bytes, 0, bytes.Length);
					encodedWord = atj.qum(2161) + charset + atj.qum(27847) + EmailUtil.GetHeaderEncoding(headerEncoding) + atj.qum(27847) + encodedWord + atj.qum(2162);
					if (text.EndsWith(atj.qum(29249)) || text.EndsWith(atj.qum(29220)))
					{
						text += encodedWord;
					}
					else
					{
						text = text + atj.qum(29249) + encodedWord;
					}
				}
				else
				{
					text = ((!text.EndsWith(atj.qum(29249)) && !text.EndsWith(atj.qum(29220))) ? (text + atj.qum(29249) + words[k]) : (text + words[k]));
				}
			}
		}
		return text;
	}

	/// <summary>
	/// Encodes text for an encoded word. It first round-trips the text through the encoding, so
	/// characters the encoding cannot represent become its replacement character. Printable ASCII
	/// from 33 to 126 is kept, except 61 and 95, which are escaped. Characters at or below 32,
	/// including space, and 127 are escaped by their own code. Characters 95 and above 127 are
	/// escaped once for every byte the encoding gives them.
	/// </summary>
	internal static string EncodeQ(string value, Encoding encoding)
	{
		byte[] bytes = encoding.GetBytes(value);
		char[] chars = encoding.GetChars(bytes);
		StringBuilder stringBuilder = new StringBuilder(bytes.Length);
		for (int i = 0; i < chars.Length; i++)
		{
			int num = chars[i];
			if ((num >= 33 && num <= 60) || (num >= 62 && num <= 94) || (num >= 96 && num <= 126))
			{
				stringBuilder.Append(chars[i]);
				continue;
			}
			if (num == 95 || num > 127)
			{
				string text = chars[i].ToString();
				byte[] charBytes = encoding.GetBytes(text);
				for (int j = 0; j < charBytes.Length; j++)
				{
					byte b = charBytes[j];
					text = b.ToString(atj.qum(14827));
					if (text.Length == 1)
					{
						text = atj.qum(22633) + text;
					}
					text = atj.qum(3596) + text;
					stringBuilder.Append(text);
				}
			}
			else
			{
				string text = num.ToString(atj.qum(14827));
				if (text.Length == 1)
				{
					text = atj.qum(22633) + text;
				}
				text = atj.qum(3596) + text;
				stringBuilder.Append(text);
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Body-text variant of EncodeQ. Space, tab, 95 and everything from 62 to 126 stay literal,
	/// while 61, other controls including CR and LF, and 127 are escaped. No soft line breaks are
	/// added here; WrapQuotedPrintable does that afterwards.
	/// </summary>
	internal static string EncodeQuotedPrintable(string value, Encoding encoding)
	{
		byte[] bytes = encoding.GetBytes(value);
		char[] chars = encoding.GetChars(bytes);
		StringBuilder stringBuilder = new StringBuilder(bytes.Length);
		for (int i = 0; i < chars.Length; i++)
		{
			int num = chars[i];
			if ((num >= 33 && num <= 60) || (num >= 62 && num <= 126) || num == 9 || num == 32)
			{
				stringBuilder.Append(chars[i]);
				continue;
			}
			if (num > 127)
			{
				string text = chars[i].ToString();
				byte[] charBytes = encoding.GetBytes(text);
				for (int j = 0; j < charBytes.Length; j++)
				{
					byte b = charBytes[j];
					text = b.ToString(atj.qum(14827));
					if (text.Length == 1)
					{
						text = atj.qum(22633) + text;
					}
					text = atj.qum(3596) + text;
					stringBuilder.Append(text);
				}
			}
			else
			{
				string text = num.ToString(atj.qum(14827));
				if (text.Length == 1)
				{
					text = atj.qum(22633) + text;
				}
				text = atj.qum(3596) + text;
				stringBuilder.Append(text);
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Decodes every encoded word in a header value and keeps the plain text around them. The value
	/// is returned unchanged unless an opening marker is followed by a closing marker.
	/// headerEncoding is left as passed when no word has a recognised type; otherwise it ends up as
	/// the type of the last recognised word.
	/// </summary>
	internal static string DecodeHeaderValue(string value, ref HeaderEncoding headerEncoding)
	{
		int start = value.IndexOf(atj.qum(2161));
		if (start == -1)
		{
			return value;
		}
		int end = value.IndexOf(atj.qum(2162), start);
		if (end == -1)
		{
			return value;
		}
		if (end < start)
		{
			return value;
		}
		// These substitutions run before any word is located, so all offsets below refer to the
		// rewritten value.
		value = value.Replace(atj.qum(2063), atj.qum(2053));
		value = value.Replace(atj.qum(2048), atj.qum(2053));
		value = value.Replace(atj.qum(2073), atj.qum(2053));
		value = value.Replace(atj.qum(2065), atj.qum(2053));
		value = value.Replace(atj.qum(2088), atj.qum(2053));
		value = value.Replace(atj.qum(2082), atj.qum(2053));
		value = value.Replace(atj.qum(2103), atj.qum(2053));
		value = value.Replace(atj.qum(2507), atj.qum(2053));
		// Plain text in front of the first encoded word is kept verbatim.
		string text = value.Substring(0, start);
		while (true)
		{
			int firstMark = value.IndexOf(atj.qum(27847), start + 2);
			int secondMark = value.IndexOf(atj.qum(27847), firstMark + 1);
			if (firstMark > -1 && secondMark > -1)
			{
				end = value.IndexOf(atj.qum(2162), secondMark + 1);
				if (end == -1)
				{
					// A word without a closing marker runs to the end of the value, with end set
					// two characters short of the length.
					end = value.Length - 2;
				}
				// The charset is read between the two characters after start and the first mark.
				// The type is the single character after that mark, and the payload lies between
				// the second mark and end.
				string charset = value.Substring(start + 2, firstMark - start - 2);
				string type = value.Substring(firstMark + 1, 1);
				string encodedText = null;
				encodedText = ((end <= -1) ? value.Substring(secondMark + 1) : value.Substring(secondMark + 1, end - secondMark - 1));
				if (type == atj.qum(3598) || type == atj.qum(2526))
				{
					headerEncoding = HeaderEncoding.QuotedPrintable;
					Encoding encoding = null;
					try
					{
						encoding = Encoding.GetEncoding(charset);
					}
					catch
					{
						encoding = Encoding.UTF8;
						charset = atj.qum(28783);
					}
					// The atj.qum(3818) to atj.qum(29249) substitution is applied to the payload
					// before it reaches DecodeQuotedPrintableString.
					encodedText = encodedText.Replace(atj.qum(3818), atj.qum(29249));
					string decoded = DecodeQuotedPrintableString(encodedText, encoding);
					text += decoded;
				}
				else if (type == atj.qum(3592) || type == atj.qum(2520))
				{
					headerEncoding = HeaderEncoding.Binary;
					Encoding encoding = null;
					try
					{
						encoding = Encoding.GetEncoding(charset);
					}
					catch
					{
						encoding = Encoding.UTF8;
						charset = atj.qum(28783);
					}
					string decoded = DecodeBase64String(encodedText, encoding);
					text += decoded;
				}
			}
			// Whatever sits between two encoded words, whitespace included, is appended as it is.
			// If a later opening marker has no closing marker, the method returns without the text
			// from that marker onward.
			start = value.IndexOf(atj.qum(2161), end + 2);
			if (start == -1)
			{
				text += value.Substring(end + 2, value.Length - end - 2);
				return text;
			}
			int previousEnd = end;
			end = value.IndexOf(atj.qum(2162), start);
			text += value.Substring(previousEnd + 2, start - previousEnd - 2);
			if (end == -1)
			{
				return text;
			}
		}
	}

	/// <summary>
	/// Splits the text into lines and leaves lines shorter than 76 characters alone. Longer lines
	/// are regrouped from SplitWords tokens into segments under 76 characters, and each segment
	/// ends with atj.qum(3773). DecodeQuotedPrintable removes that same string first, so it undoes
	/// this wrapping. A single token of 76 or more characters is emitted as one oversized segment.
	/// </summary>
	internal static string WrapQuotedPrintable(string value)
	{
		StringBuilder stringBuilder = new StringBuilder(value.Length);
		string[] lines = SplitLines(value);
		foreach (string line in lines)
		{
			if (line.Length < 76)
			{
				stringBuilder.Append(line);
				continue;
			}
			string[] words = SplitWords(line);
			string text = "";
			foreach (string word in words)
			{
				if (text.Length + word.Length < 76)
				{
					text += word;
				}
				else
				{
					if (text.Length > 0)
					{
						text += atj.qum(3773);
						stringBuilder.Append(text);
						text = "";
					}
					text += word;
				}
			}
			if (text.Length > 0)
			{
				text += atj.qum(3773);
				stringBuilder.Append(text);
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Inserts atj.qum(28700) after every full 76-character block, the same string DecodeBase64
	/// removes. Example: length 200 gives capacity 204; blocks start at 0 and 76, then lineEnd
	/// reaches 232 and the loop stops, leaving a 48-character tail at 152. A length of exactly 76
	/// ends with the separator and an empty tail.
	/// </summary>
	internal static string WrapBase64(string value)
	{
		int length = value.Length;
		int lineCount = value.Length / 76;
		int capacity = length + lineCount * 2;
		StringBuilder stringBuilder = new StringBuilder(capacity);
		int lineEnd = 76;
		int index = 0;
		while (lineEnd < capacity + 1)
		{
			string line = value.Substring(index, 76);
			stringBuilder.Append(line + atj.qum(28700));
			lineEnd += 78;
			index += 76;
		}
		string rest = value.Substring(index);
		stringBuilder.Append(rest);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Invalid base64 decodes to an empty byte array in DecodeBase64, so this then returns an empty
	/// string.
	/// </summary>
	internal static string DecodeBase64String(string value, Encoding encoding)
	{
		byte[] bytes = DecodeBase64(value);
		return encoding.GetString(bytes, 0, bytes.Length);
	}

	/// <summary>
	/// Tolerant base64 decoder. Null or empty input gives an empty array. The separators inserted
	/// by WrapBase64 and any trailing dots are removed first. If decoding fails, one padding
	/// character is appended according to how the value ends, atj.qum(29249) occurrences are
	/// stripped, and the value is tried again. If that fails as well the result is an empty array.
	/// </summary>
	internal static byte[] DecodeBase64(string value)
	{
		if (value == null || value.Length == 0)
		{
			return new byte[0];
		}
		value = value.Replace(atj.qum(28700), string.Empty);
		value = value.TrimEnd('.');
		byte[] result = new byte[0];
		try
		{
			result = Convert.FromBase64String(value);
		}
		catch
		{
			if (!value.EndsWith(atj.qum(2522)) && value.EndsWith(atj.qum(3596)))
			{
				value += atj.qum(3596);
			}
			else if (!value.EndsWith(atj.qum(2522)) && !value.EndsWith(atj.qum(3596)))
			{
				value += atj.qum(2522);
			}
			value = value.Replace(atj.qum(29249), string.Empty);
		}
		try
		{
			result = Convert.FromBase64String(value);
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Same repair steps as DecodeBase64, except that separators are not stripped beforehand and
	/// the second attempt runs only after the first one fails.
	/// </summary>
	internal static byte[] DecodeBase64Value(string value)
	{
		if (value == null || value.Length == 0)
		{
			return new byte[0];
		}
		value = value.TrimEnd('.');
		byte[] result = new byte[0];
		try
		{
			result = Convert.FromBase64String(value);
		}
		catch
		{
			bool endsWithPadding = value.EndsWith(atj.qum(2522));
			if (!endsWithPadding && value.EndsWith(atj.qum(3596)))
			{
				value += atj.qum(3596);
			}
			else if (!value.EndsWith(atj.qum(2522)) && !value.EndsWith(atj.qum(3596)))
			{
				value += atj.qum(2522);
			}
			value = value.Replace(atj.qum(29249), string.Empty);
			try
			{
				result = Convert.FromBase64String(value);
			}
			catch
			{
			}
		}
		return result;
	}

	/// <summary>
	/// An OverflowException from DecodeQuotedPrintable returns the undecoded input. Any other
	/// exception is rethrown as MessageFormatException carrying the same message.
	/// </summary>
	internal static string DecodeQuotedPrintableString(string value, Encoding encoding)
	{
		try
		{
			byte[] array = DecodeQuotedPrintable(value);
			return encoding.GetString(array, 0, array.Length);
		}
		catch (OverflowException)
		{
			return value;
		}
		catch (Exception innerException)
		{
			throw new MessageFormatException(innerException.Message, innerException);
		}
	}

	/// <summary>
	/// Decodes quoted-printable text into bytes. The text is first turned into UTF-8 bytes, so
	/// non-ASCII characters become bytes above 126 and are discarded. The output can never be
	/// longer than the input, so a buffer of input length is enough and is trimmed to count at the
	/// end.
	/// </summary>
	internal static byte[] DecodeQuotedPrintable(string value)
	{
		value = value.Replace(atj.qum(3757), atj.qum(29220));
		value = value.Replace(atj.qum(3745), atj.qum(29249));
		// Removes the soft-break string that WrapQuotedPrintable appends, so wrapped lines join
		// back together.
		value = value.Replace(atj.qum(3773), "");
		byte[] bytes = Encoding.UTF8.GetBytes(value);
		byte[] buffer = new byte[bytes.Length];
		int count = 0;
		int lineEnd = 0;
		int lineStart = 0;
		byte[] line = null;
		// Input is processed one line at a time, each line ending just after an LF or at the final
		// byte. CR and LF bytes stay inside the line and are copied to the output like any other
		// byte.
		for (int j = 0; j < bytes.Length; j++)
		{
			if (bytes[j] == 13)
			{
				continue;
			}
			if (bytes[j] == 10)
			{
				lineEnd = j + 1;
			}
			else
			{
				if (j < bytes.Length - 1)
				{
					continue;
				}
				lineEnd = bytes.Length;
			}
			if (lineEnd > 1)
			{
				line = new byte[lineEnd - lineStart];
				Array.Copy(bytes, lineStart, line, 0, lineEnd - lineStart);
				lineStart = lineEnd;
			}
			else
			{
				line = new byte[bytes.Length - lineStart];
				Array.Copy(bytes, lineStart, line, 0, bytes.Length - lineStart);
				lineStart = bytes.Length;
			}
			for (int k = 0; k < line.Length; k++)
			{
				byte b = line[k];
				if (b > 126)
				{
					continue;
				}
				// When fewer than two bytes follow '=' on the line, it is dropped. Otherwise, if
				// the check on the next two bytes passes, they are parsed as one hex byte (for
				// example =41 gives 0x41) and both are skipped. If the check fails, only '=' is
				// dropped.
				if (b == 61)
				{
					if (k >= line.Length - 2)
					{
						continue;
					}
					int high = line[k + 1];
					int low = line[k + 2];
					if ((high > 47 && high < 58) || (high > 64 && high < 71) || (high > 96 && high < 103 && low > 47 && low < 58) || (low > 64 && low < 71) || (low > 96 && low < 103))
					{
						string hex = Convert.ToString((char)high) + char.ToString((char)low);
						try
						{
							byte decoded = byte.Parse(hex, NumberStyles.HexNumber);
							buffer[count++] = decoded;
						}
						catch
						{
						}
						k += 2;
					}
				}
				else
				{
					buffer[count++] = b;
				}
			}
		}
		byte[] result = new byte[count];
		Array.Copy(buffer, 0, result, 0, count);
		return result;
	}

	/// <summary>
	/// Splits an address list at whichever of two separators occurs first and builds a Mailbox from
	/// each piece. Whatever is left after the last separator always becomes the final Mailbox.
	/// Input with no separator therefore gives one Mailbox, and a trailing separator gives a final
	/// Mailbox built from an empty string.
	/// </summary>
	internal static IList<Mailbox> ParseMailboxes(string value)
	{
		IList<Mailbox> list = new List<Mailbox>();
		int comma = value.IndexOf(atj.qum(3681));
		int semicolon = value.IndexOf(atj.qum(28385));
		int separator = comma;
		if ((comma == -1 && semicolon > -1) || (comma > -1 && semicolon > -1 && semicolon < comma))
		{
			separator = semicolon;
		}
		while (separator > -1)
		{
			int quoteStart = value.IndexOf(atj.qum(30079));
			int quoteEnd = value.IndexOf(atj.qum(30079), quoteStart + 1);
			// A separator between the first two atj.qum(30079) marks of the remaining text counts
			// as quoted. The search then jumps past the closing mark instead of splitting there.
			if (quoteStart < separator && separator < quoteEnd)
			{
				comma = value.IndexOf(atj.qum(3681), quoteEnd + 1);
				semicolon = value.IndexOf(atj.qum(28385), quoteEnd + 1);
			}
			else
			{
				string address = value.Substring(0, separator);
				value = value.Substring(separator + 1);
				Mailbox mailbox = new Mailbox(address);
				list.Add(mailbox);
				comma = value.IndexOf(atj.qum(3681));
				semicolon = value.IndexOf(atj.qum(28385));
			}
			separator = comma;
			if ((comma == -1 && semicolon > -1) || (comma > -1 && semicolon > -1 && semicolon < comma))
			{
				separator = semicolon;
			}
		}
		Mailbox lastMailbox = new Mailbox(value);
		list.Add(lastMailbox);
		return list;
	}

	/// <summary>
	/// Splits at every atj.qum(28700) and keeps the separator on the end of each piece, so joining
	/// the pieces gives back the input. The last piece is the remainder and may be empty.
	/// </summary>
	private static string[] SplitLines(string value)
	{
		IList<string> list = new List<string>();
		int index = value.IndexOf(atj.qum(28700));
		int start = 0;
		string line = "";
		while (index > -1)
		{
			line = value.Substring(start, index + 2 - start);
			start = index + 2;
			list.Add(line);
			index = value.IndexOf(atj.qum(28700), start);
		}
		line = value.Substring(start);
		list.Add(line);
		string[] array = new string[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			array[i] = list[i];
		}
		return array;
	}

	/// <summary>
	/// Joins SplitWords tokens into chunks shorter than maxLength. A token longer than that becomes
	/// a chunk of its own. Tokens recognised by IsAddressWord close the current chunk and stand
	/// alone, so they are never merged with neighbouring text.
	/// </summary>
	private static string[] SplitHeaderWords(string value, int maxLength)
	{
		IList<string> list = new List<string>();
		string[] words = SplitWords(value);
		string text = "";
		foreach (string word in words)
		{
			if (IsAddressWord(word))
			{
				if (text.Length > 0)
				{
					list.Add(text);
					text = "";
				}
				list.Add(word);
			}
			else if (text.Length + word.Length < maxLength)
			{
				text += word;
			}
			else
			{
				if (text.Length > 0)
				{
					list.Add(text);
					text = "";
				}
				text += word;
			}
		}
		if (text.Length > 0)
		{
			list.Add(text);
		}
		string[] array = new string[list.Count];
		for (int j = 0; j < list.Count; j++)
		{
			array[j] = list[j];
		}
		return array;
	}

	/// <summary>
	/// Values no longer than maxLength pass through. Longer values are grouped into segments under
	/// maxLength, each segment is trimmed of spaces and tabs at both ends, and the segments are
	/// joined with atj.qum(2519). ReplaceLineBreaks turns that joiner back into a separator.
	/// </summary>
	internal static string FoldHeader(string value, int maxLength)
	{
		if (value.Length > maxLength)
		{
			IList<string> list = new List<string>();
			string[] words = SplitWords(value);
			string text = "";
			foreach (string word in words)
			{
				if (text.Length + word.Length < maxLength)
				{
					text += word;
				}
				else
				{
					if (text.Length > 0)
					{
						list.Add(text);
						text = "";
					}
					text += word;
				}
			}
			if (text.Length > 0)
			{
				list.Add(text);
			}
			string result = "";
			for (int j = 0; j < list.Count; j++)
			{
				result += list[j].Trim(whiteSpaceChars);
				if (j < list.Count - 1)
				{
					result += atj.qum(2519);
				}
			}
			return result;
		}
		return value;
	}

	/// <summary>
	/// Tokenises so that runs of non-whitespace form one token and every space or tab is a token of
	/// its own. Example: "ab␣␣cd" gives "ab", "␣", "␣", "cd". Concatenating the tokens always
	/// reproduces the input exactly, which the wrapping and folding callers depend on. Input over
	/// 2097152 characters is returned as a single token and so is never wrapped.
	/// </summary>
	private static string[] SplitWords(string value)
	{
		if (value.Length > 2097152)
		{
			return new string[1] { value };
		}
		IList<string> list = new List<string>();
		char[] array = value.ToCharArray();
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] != ' ' && array[i] != '\t')
			{
				if (i == 0)
				{
					stringBuilder.Append(array[i]);
				}
				else if (array[i - 1] == ' ' || array[i - 1] == '\t')
				{
					if (stringBuilder.Length > 0)
					{
						list.Add(stringBuilder.ToString());
					}
					stringBuilder = new StringBuilder();
					stringBuilder.Append(array[i]);
				}
				else
				{
					stringBuilder.Append(array[i]);
				}
			}
			else
			{
				if (stringBuilder.Length > 0)
				{
					list.Add(stringBuilder.ToString());
				}
				stringBuilder = new StringBuilder();
				stringBuilder.Append(array[i]);
			}
		}
		if (stringBuilder.Length > 0)
		{
			list.Add(stringBuilder.ToString());
		}
		string[] result = new string[list.Count];
		for (int j = 0; j < list.Count; j++)
		{
			result[j] = list[j];
		}
		return result;
	}

	internal static int IndexOf(byte[] data, byte[] pattern)
	{
		return IndexOf(data, pattern, 0);
	}

	/// <summary>
	/// Naive search that returns the first offset at or after startIndex where every pattern byte
	/// matches, or -1. An empty pattern never sets match, so it also returns -1.
	/// </summary>
	internal static int IndexOf(byte[] data, byte[] pattern, int startIndex)
	{
		for (int i = startIndex; i <= data.Length - pattern.Length; i++)
		{
			bool match = false;
			for (int j = 0; j < pattern.Length; j++)
			{
				if (data[i + j] == pattern[j])
				{
					match = true;
				}
				else
				{
					match = false;
					break;
				}
			}
			if (match)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Both replacements map to the same separator, and the joiner used by FoldHeader is replaced
	/// first.
	/// </summary>
	internal static string ReplaceLineBreaks(string value)
	{
		return value.Replace(atj.qum(2519), atj.qum(29249)).Replace(atj.qum(2515), atj.qum(29249));
	}

	/// <summary>
	/// Null passes through. UnescapeXml applies the same five pairs with source and target swapped,
	/// in the same order.
	/// </summary>
	internal static string EscapeXml(string value)
	{
		if (value == null)
		{
			return null;
		}
		return value.Replace(atj.qum(17846), atj.qum(2543)).Replace(atj.qum(28679), atj.qum(2533)).Replace(atj.qum(28673), atj.qum(2528))
			.Replace(atj.qum(28347), atj.qum(2559))
			.Replace(atj.qum(30079), atj.qum(2548));
	}

	internal static string UnescapeXml(string value)
	{
		if (value == null)
		{
			return null;
		}
		return value.Replace(atj.qum(2543), atj.qum(17846)).Replace(atj.qum(2533), atj.qum(28679)).Replace(atj.qum(2528), atj.qum(28673))
			.Replace(atj.qum(2559), atj.qum(28347))
			.Replace(atj.qum(2548), atj.qum(30079));
	}

	/// <summary>
	/// Rewrites every lone CR or lone LF as CR LF and copies existing CR LF pairs unchanged; the CR
	/// branch consumes the LF that follows it. Any result of exactly two bytes gets another CR LF
	/// appended. For example a single LF becomes CR LF CR LF, and "ab" becomes "ab" CR LF.
	/// </summary>
	internal static byte[] NormalizeLineBreaks(byte[] data)
	{
		MemoryStream stream = new MemoryStream();
		for (int i = 0; i < data.Length; i++)
		{
			byte b = data[i];
			if (b != 10)
			{
				if (b != 13)
				{
					stream.WriteByte(data[i]);
				}
				else if (i == data.Length - 1)
				{
					stream.WriteByte(13);
					stream.WriteByte(10);
				}
				else if (data[i + 1] != 10)
				{
					stream.WriteByte(13);
					stream.WriteByte(10);
				}
				else
				{
					stream.WriteByte(13);
					stream.WriteByte(data[i + 1]);
					i++;
				}
			}
			else if (i == 0)
			{
				stream.WriteByte(13);
				stream.WriteByte(10);
			}
			else if (data[i - 1] != 13)
			{
				stream.WriteByte(13);
				stream.WriteByte(10);
			}
			else
			{
				stream.WriteByte(10);
			}
		}
		if (stream.Length == 2L)
		{
			stream.WriteByte(13);
			stream.WriteByte(10);
		}
		return stream.ToArray();
	}

	/// <summary>
	/// Removes each CR LF pair and keeps lone CR or LF bytes. The loop stops one byte short, so the
	/// last byte is written afterwards unless it completes a final CR LF. Example: "a" CR LF "b"
	/// gives "ab".
	/// </summary>
	internal static byte[] RemoveLineBreaks(byte[] data)
	{
		MemoryStream stream = new MemoryStream(data.Length);
		for (int i = 0; i < data.Length - 1; i++)
		{
			if (data[i] != 13 || data[i + 1] != 10)
			{
				stream.WriteByte(data[i]);
			}
			else
			{
				i++;
			}
		}
		if (data.Length > 1 && (data[data.Length - 2] != 13 || data[data.Length - 1] != 10))
		{
			stream.WriteByte(data[data.Length - 1]);
		}
		return stream.ToArray();
	}

	/// <summary>
	/// Three values from NextRandom joined by atj.qum(32017).
	/// </summary>
	internal static string GenerateUniqueId()
	{
		return NextRandom().ToString() + atj.qum(32017) + NextRandom().ToString() + atj.qum(32017) + NextRandom().ToString();
	}

	internal static int NextRandom()
	{
		// Returns a value from 0 to int.MaxValue - 1.
		return random.Next(int.MaxValue);
	}

	/// <summary>
	/// Parses a message date and returns DateTime.Now whenever parsing fails before
	/// Convert.ToDateTime succeeds. Any exception is swallowed, so a failure after that point
	/// returns the date with whatever zone adjustment was already applied.
	/// </summary>
	internal static DateTime ParseDate(string value)
	{
		DateTime now = DateTime.Now;
		DateTime result = now;
		string text = Regex.Replace(value, atj.qum(2445), "");
		text = Regex.Replace(text, atj.qum(2432), atj.qum(29249));
		text = Regex.Replace(text, atj.qum(2460), "");
		text = Regex.Replace(text, atj.qum(2459), "");
		// Only the first comma splits the text. The part before it is taken as the day name and
		// later checked against the weekday of the parsed date, and a mismatch throws, which makes
		// the result DateTime.Now.
		string[] array = text.Split(new char[1] { ',' }, 2);
		string dayName;
		if (array.Length == 2)
		{
			dayName = array[0];
			text = array[1];
		}
		else
		{
			dayName = "";
		}
		try
		{
			// The last separator divides the date part from the zone. An index below 1 means there
			// is no zone token, and the throw leads to DateTime.Now.
			int index = text.LastIndexOf(atj.qum(29249));
			if (index < 1)
			{
				throw new FormatException(atj.qum(2454));
			}
			string datePart = text.Substring(0, index);
			string zone = text.Substring(index + 1);
			// Convert.ToDateTime parses with the current culture's rules.
			result = Convert.ToDateTime(datePart);
			if (dayName != string.Empty && ((result.DayOfWeek == DayOfWeek.Friday && dayName != atj.qum(2466)) || (result.DayOfWeek == DayOfWeek.Monday && dayName != atj.qum(2494)) || (result.DayOfWeek == DayOfWeek.Saturday && dayName != atj.qum(2490)) || (result.DayOfWeek == DayOfWeek.Sunday && dayName != atj.qum(2486)) || (result.DayOfWeek == DayOfWeek.Thursday && dayName != atj.qum(2482)) || (result.DayOfWeek == DayOfWeek.Tuesday && dayName != atj.qum(2382)) || (result.DayOfWeek == DayOfWeek.Wednesday && dayName != atj.qum(2378))))
			{
				throw new FormatException(atj.qum(2374));
			}
			if (Regex.IsMatch(zone, atj.qum(2386)))
			{
				// For a numeric zone, characters 1 and 2 give hours and characters 3 and 4 give
				// minutes, both added with the sign taken from the first character. Example: with
				// the sign that maps to -1 and digits 0530, the result moves back 5 hours and 30
				// minutes.
				int sign = 0;
				string hours = zone.Substring(1, 2);
				string minutes = zone.Substring(3, 2);
				if (zone.Substring(0, 1) == atj.qum(2420))
				{
					sign = -1;
				}
				else if (zone.Substring(0, 1) == atj.qum(32017))
				{
					sign = 1;
				}
				else
				{
					throw new FormatException(atj.qum(2422));
				}
				result = result.AddHours(sign * Convert.ToInt32(hours));
				result = result.AddMinutes(sign * Convert.ToInt32(minutes));
			}
			else if (zone != null)
			{
				if (zone.Length == 1)
				{
					// A single-letter zone from A to M (J has no case) adds 1 to 12 hours, and N
					// to Y subtracts 1 to 12 hours. Any other letter leaves the time unchanged.
					switch (zone[0])
					{
						case 'A':
							result = result.AddHours(1.0);
							break;
						case 'B':
							result = result.AddHours(2.0);
							break;
						case 'C':
							result = result.AddHours(3.0);
							break;
						case 'D':
							result = result.AddHours(4.0);
							break;
						case 'E':
							result = result.AddHours(5.0);
							break;
						case 'F':
							result = result.AddHours(6.0);
							break;
						case 'G':
							result = result.AddHours(7.0);
							break;
						case 'H':
							result = result.AddHours(8.0);
							break;
						case 'I':
							result = result.AddHours(9.0);
							break;
						case 'K':
							result = result.AddHours(10.0);
							break;
						case 'L':
							result = result.AddHours(11.0);
							break;
						case 'M':
							result = result.AddHours(12.0);
							break;
						case 'N':
							result = result.AddHours(-1.0);
							break;
						case 'O':
							result = result.AddHours(-2.0);
							break;
						case 'P':
							result = result.AddHours(-3.0);
							break;
						case 'Q':
							result = result.AddHours(-4.0);
							break;
						case 'R':
							result = result.AddHours(-5.0);
							break;
						case 'S':
							result = result.AddHours(-6.0);
							break;
						case 'T':
							result = result.AddHours(-7.0);
							break;
						case 'U':
							result = result.AddHours(-8.0);
							break;
						case 'V':
							result = result.AddHours(-9.0);
							break;
						case 'W':
							result = result.AddHours(-10.0);
							break;
						case 'X':
							result = result.AddHours(-11.0);
							break;
						case 'Y':
							result = result.AddHours(-12.0);
							break;
					}
				}
				else if (zone == atj.qum(2331))
				{
					result = result.AddHours(1.0);
				}
				else if (zone == atj.qum(2327))
				{
					result = result.AddHours(5.0);
				}
				else if (zone == atj.qum(2323))
				{
					result = result.AddHours(4.0);
				}
				else if (zone == atj.qum(2351))
				{
					result = result.AddHours(6.0);
				}
				else if (zone == atj.qum(2347))
				{
					result = result.AddHours(5.0);
				}
				else if (zone == atj.qum(2343))
				{
					result = result.AddHours(7.0);
				}
				else if (zone == atj.qum(2339))
				{
					result = result.AddHours(6.0);
				}
				else if (zone == atj.qum(2367))
				{
					result = result.AddHours(8.0);
				}
				else if (zone == atj.qum(2363))
				{
					result = result.AddHours(7.0);
				}
			}
		}
		catch (Exception)
		{
		}
		return result;
	}
}
