/*
 * Builds JSON property fragments as strings, one name and value pair per call, with fixed pieces
 * taken from atj.qum framing each one. Most writers follow the same three-way rule: a value
 * present gives the name, a separator and the formatted value; a missing value with a name gives a
 * separate fixed suffix; a null name gives an empty string. The Update and Create variants forward
 * to a shared writer, except for nested objects, where they choose between ToUpdateJson and
 * ToCreateJson. Strings pass through EscapeJson, and numbers are formatted with the invariant
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

internal class JsonWriter {

	/// <summary>
	/// Embeds the nested object's own update JSON as the value; the name is not escaped, so it must
	/// already be valid inside a JSON string.
	/// </summary>
	internal static string UpdatableProperty(string name, Independentsoft.Graph.IUpdatable value) {
	    if (value != null) {
		return atj.qum(30079) + name + atj.qum(14376) + value.ToUpdateJson() + atj.qum(28385);
	    }
	
	    // With a name but no value, the pair is still written, ending in the fixed suffix
	    // atj.qum(14372) in place of a value.
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14372);
	    }
	
	    // A null name suppresses the property entirely, whatever the value.
	    return "";
	}
	
	/// <summary>
	/// Mirrors UpdatableProperty but calls ToCreateJson, which lets the nested object produce its
	/// create-time JSON.
	/// </summary>
	internal static string CreatableProperty(string name, Independentsoft.Graph.ICreatable value) {
	    if (value != null) {
		return atj.qum(30079) + name + atj.qum(14376) + value.ToCreateJson() + atj.qum(28385);
	    }
	
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14372);
	    }
	
	    return "";
	}
	
	/// <summary>
	/// The Update and Create string writers only forward here, so a change to StringProperty
	/// affects both paths.
	/// </summary>
	internal static string UpdateStringProperty(string name, string value) {
		return StringProperty(name, value);
	}
	
	internal static string CreateStringProperty(string name, string value) {
		return StringProperty(name, value);
	}
	
	/// <summary>
	/// Unlike the object writers, the value goes through EscapeJson and is framed by atj.qum(14397)
	/// and atj.qum(14392), not the pair used for unescaped values.
	/// </summary>
	internal static string StringProperty(string name, string value) {
	    if (value != null) {
		return atj.qum(30079) + name + atj.qum(14397) + EscapeJson(value) + atj.qum(14392);
	    }
	
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14389);
	    }
	
	    return "";
	}
	
	internal static string UpdateBoolProperty(string name, bool value) {
		return BoolProperty(name, value);
	}
	
	internal static string CreateBoolProperty(string name, bool value) {
		return BoolProperty(name, value);
	}

	/// <summary>
	/// A bool has no missing state, so only a null name skips output; true and false map to
	/// atj.qum(28411) and atj.qum(28413).
	/// </summary>
	internal static string BoolProperty(string name, bool value) {
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14376) + (value ? atj.qum(28411) : atj.qum(28413)) + atj.qum(28385);
	    }
	
	    return "";
	}
		
	/// <summary>
	/// Defaults withTime to true, so the full timestamp is written unless the three-argument
	/// overload asks for the date alone.
	/// </summary>
	internal static string UpdateDateTimeProperty(string name, DateTime value) {
		return DateTimeProperty(name, value, true);
	}
	
	internal static string UpdateDateTimeProperty(string name, DateTime value, bool withTime) {
		return DateTimeProperty(name, value, withTime);
	}

	internal static string CreateDateTimeProperty(string name, DateTime value) {
		return DateTimeProperty(name, value, true);
	}
	
	internal static string CreateDateTimeProperty(string name, DateTime value, bool withTime) {
		return DateTimeProperty(name, value, withTime);
	}
	
	/// <summary>
	/// Formatting is left to DateUtil, with withTime false picking FormatDate; the result is framed
	/// like a string value but not passed through EscapeJson.
	/// </summary>
	internal static string DateTimeProperty(string name, DateTime value, bool withTime) {
	    if (name != null) {
	   	if (withTime) {
			return atj.qum(30079) + name + atj.qum(14397) + DateUtil.FormatDateTime(value) + atj.qum(14392);
		}
		    	
		return atj.qum(30079) + name + atj.qum(14397) + DateUtil.FormatDate(value) + atj.qum(14392);
	    }
	
	    return "";
	}
	
	internal static string UpdateIntProperty(string name, int value) {
		return IntProperty(name, value);
	}
	
	internal static string CreateIntProperty(string name, int value) {
		return IntProperty(name, value);
	}

	/// <summary>
	/// The invariant culture keeps the text independent of the machine's locale settings.
	/// </summary>
	internal static string IntProperty(string name, int value) {
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14376) + value.ToString(CultureInfo.InvariantCulture) + atj.qum(28385);
	    }
	
	    return "";
	}
	
	internal static string UpdateLongProperty(string name, long value) {
		return LongProperty(name, value);
	}
	
	internal static string CreateLongProperty(string name, long value) {
		return LongProperty(name, value);
	}
	
	internal static string LongProperty(string name, long value) {
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14376) + value.ToString(CultureInfo.InvariantCulture) + atj.qum(28385);
	    }
	
	    return "";
	}
	
	internal static string UpdateFloatProperty(string name, float value) {
	 	return FloatProperty(name, value);
	}
	
	internal static string CreateFloatProperty(string name, float value) {
	 	return FloatProperty(name, value);
	}

	/// <summary>
	/// InvariantCulture makes 1.5f print as 1.5 even where the locale uses a comma as decimal
	/// separator, which would otherwise split the number.
	/// </summary>
	internal static string FloatProperty(string name, float value) {
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14376) + value.ToString(CultureInfo.InvariantCulture) + atj.qum(28385);
	    }
	
	    return "";
	}
	
	internal static string UpdateDoubleProperty(string name, double value) {
	 	return DoubleProperty(name, value);
	}
	
	internal static string CreateDoubleProperty(string name, double value) {
	 	return DoubleProperty(name, value);
	}
	
	internal static string DoubleProperty(string name, double value) {
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14376) + value.ToString(CultureInfo.InvariantCulture) + atj.qum(28385);
	    }
	
	    return "";
	}
	
	internal static string UpdateStringListProperty(string name, IList<string> value) {
		return StringListProperty(name, value);
	}
		
	internal static string CreateStringListProperty(string name, IList<string> value) {
		return StringListProperty(name, value);
	}

	/// <summary>
	/// An array is written only for a list with at least one element; a null list and an empty list
	/// both give the same fixed form from atj.qum(14790).
	/// </summary>
	internal static string StringListProperty(string name, IList<string> value) {
	    if (name != null && value != null && value.Count > 0) {
		StringBuilder sb = new StringBuilder(atj.qum(30079) + name + atj.qum(14796));
		
		for (int i = 0; i < value.Count; i ++) {
		    if (value[i] != null) {
			sb.Append('"');
			// Each item is escaped and wrapped in literal double quotes, so items a and b give
			// "a", the separator atj.qum(28675), then "b".
			sb.Append(EscapeJson(value[i].ToString(CultureInfo.InvariantCulture)));
			sb.Append('"');
		    }
		    
		    // The separator goes after every index but the last.
		    if (i < value.Count - 1) {
			sb.Append(atj.qum(28675));
		    }
		}
		
		sb.Append(atj.qum(14794));
		return sb.ToString();
	    }
	
	    if (name != null && (value == null || value.Count == 0)) {
		return atj.qum(30079) + name + atj.qum(14790);
	    }
	
	    return "";
	}
	
	internal static string UpdatableObjectProperty(string name, Object value) {
	    return UpdatableObjectProperty(name, null, value);
	}
	
	/// <summary>
	/// Handles three shapes: a list becomes an array, any other non-null value is cast to
	/// IUpdatable without a check and so must implement it, and a missing value ends in the fixed
	/// suffix atj.qum(14389).
	/// </summary>
	internal static string UpdatableObjectProperty(string name, string typeName, Object value) {
	    if (value is System.Collections.IList) {
		System.Collections.IList list = (System.Collections.IList)value;
	    
		if(name != null && list != null && list.Count > 0) {
		    StringBuilder sb = new StringBuilder(atj.qum(30079) + name + atj.qum(14796));
		
		    for (int i = 0; i < list.Count; i++) {
			if(list[i] != null) {
			    if(list[i] is Independentsoft.Graph.IUpdatable) {
				// A non-empty typeName wraps each element: atj.qum(18582) and a typeName entry
				// before its JSON, atj.qum(18593) after it.
				if(!string.IsNullOrEmpty(typeName))
				{
				    sb.Append(atj.qum(18582));
				    sb.Append(atj.qum(30079) + typeName + atj.qum(14376));
				}
				
				sb.Append(((Independentsoft.Graph.IUpdatable)list[i]).ToUpdateJson());
			
				if(!string.IsNullOrEmpty(typeName))
				{
				    sb.Append(atj.qum(18593));
				}
			    }
			    else
			    {
				// Items that are not IUpdatable are written with ToString unescaped, so their text
				// must already be valid JSON.
				sb.Append(list[i].ToString());
			    }	
			}
		    
			if(i < list.Count - 1) {
			    sb.Append(atj.qum(28675));
			}
		    }
		
		    sb.Append(atj.qum(14794));
		    return sb.ToString();
		}
		
		// Only an empty list reaches here; a null value fails the IList test and takes the
		// name-only branch further down.
		if(name != null && list != null && list.Count == 0) {
		    return atj.qum(30079) + name + atj.qum(14790);
		}
	    }
	
	    // Non-list values land here; a list with a null name also falls through, but the name
	    // checks skip it and an empty string is returned.
	    if (name != null && value != null) {
		StringBuilder sb = new StringBuilder(atj.qum(30079) + name + atj.qum(14376));
		
		if(!string.IsNullOrEmpty(typeName))
		{
		    sb.Append(atj.qum(18582));
		    sb.Append(atj.qum(30079) + typeName + atj.qum(14376));
		}
	
		// The trailing atj.qum(28385) is added only without a typeName; with one, the closing
		// piece atj.qum(14815) is appended instead.
		sb.Append(((Independentsoft.Graph.IUpdatable)value).ToUpdateJson() + (string.IsNullOrEmpty(typeName) ? atj.qum(28385) : ""));
		
		if(!string.IsNullOrEmpty(typeName))
		{
		    sb.Append(atj.qum(14815));
		}
		
		return sb.ToString();
	    }
	
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14389);
	    }
			
	    return "";
	}
	
	internal static string CreatableObjectProperty(string name, Object value) {
	    return CreatableObjectProperty(name, null, value);
	}
	
	/// <summary>
	/// Same flow as UpdatableObjectProperty, but it tests and casts to ICreatable and calls
	/// ToCreateJson.
	/// </summary>
	internal static string CreatableObjectProperty(string name, string typeName, Object value) {
	    if (value is System.Collections.IList) {
		System.Collections.IList list = (System.Collections.IList)value;
	    
		if(name != null && list != null && list.Count > 0) {
		    StringBuilder sb = new StringBuilder(atj.qum(30079) + name + atj.qum(14796));
		
		    for (int i = 0; i < list.Count; i++) {
			if(list[i] != null) {
			    if(list[i] is Independentsoft.Graph.ICreatable) {
				if(!string.IsNullOrEmpty(typeName))
				{
				    sb.Append(atj.qum(18582));
				    sb.Append(atj.qum(30079) + typeName + atj.qum(14376));
				}
				
				sb.Append(((Independentsoft.Graph.ICreatable)list[i]).ToCreateJson());
			
				if(!string.IsNullOrEmpty(typeName))
				{
				    sb.Append(atj.qum(18593));
				}
			    }
			    else
			    {
				sb.Append(list[i].ToString());
			    }	
			}
		    
			if(i < list.Count - 1) {
			    sb.Append(atj.qum(28675));
			}
		    }
		
		    sb.Append(atj.qum(14794));
		    return sb.ToString();
		}
		
		if(name != null && list != null && list.Count == 0) {
		    return atj.qum(30079) + name + atj.qum(14790);
		}
	    }
	
	    if (name != null && value != null) {
		StringBuilder sb = new StringBuilder(atj.qum(30079) + name + atj.qum(14376));
		
		if(!string.IsNullOrEmpty(typeName))
		{
		    sb.Append(atj.qum(18582));
		    sb.Append(atj.qum(30079) + typeName + atj.qum(14376));
		}
	
		sb.Append(((Independentsoft.Graph.ICreatable)value).ToCreateJson() + (string.IsNullOrEmpty(typeName) ? atj.qum(28385) : ""));
		
		if(!string.IsNullOrEmpty(typeName))
		{
		    sb.Append(atj.qum(14815));
		}
		
		return sb.ToString();
	    }
	
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14389);
	    }
			
	    return "";
	}
	
	/// <summary>
	/// Writes list items and single values through ToString with no escaping or quoting, so the
	/// text must already be valid JSON.
	/// </summary>
	internal static string RawProperty(string name, Object value) {
	     if (value is System.Collections.IList) {
		System.Collections.IList list = (System.Collections.IList)value;
	    
		if (name != null && list != null && list.Count > 0) {
		    StringBuilder sb = new StringBuilder(atj.qum(30079) + name + atj.qum(14796));
		
		    for (int i = 0; i < list.Count; i++) {
			if(list[i] != null)
			{
			    sb.Append(list[i].ToString());
			}
		    
			if(i < list.Count - 1) {
			    sb.Append(atj.qum(28675));
			}
		    }
		
		    sb.Append(atj.qum(14794));
		    return sb.ToString();
		}
		
		if(name != null && list != null && list.Count == 0) {
		    return atj.qum(30079) + name + atj.qum(14790);
		}
	    }
	
	    if (name != null && value != null) {
		return atj.qum(30079) + name + atj.qum(14376) + value.ToString() + atj.qum(28385);
	    }
	
	    if (name != null) {
		return atj.qum(30079) + name + atj.qum(14389);
	    }
			
	    return "";
	}

	/// <summary>
	/// Copies the text one character at a time, putting a backslash before backslash, double quote
	/// and forward slash and replacing the named control characters with fixed sequences; null and
	/// empty input both give an empty string.
	/// </summary>
	internal static string EscapeJson(string text) {
	    if (text == null || text.Length == 0) {
		return "";
	    }

	    char c;
		
	    int len = text.Length;
	    // A capacity of len + 4 leaves room for a few escapes before the builder must grow.
	    StringBuilder sb = new StringBuilder(len + 4);
		
	    for (int i = 0; i < len; i ++) {
		c = text[i];
			
		switch (c) {
		    case '\\':
		    case '"':
			sb.Append('\\');
			sb.Append(c);
			break;
		    case '/':
			sb.Append('\\');
			sb.Append(c);
			break;
		    case '\b':
			sb.Append(atj.qum(29472));
			break;
		    case '\t':
			sb.Append(atj.qum(14811));
			break;
		    case '\n':
			sb.Append(atj.qum(14804));
			break;
		    case '\f':
			sb.Append(atj.qum(14801));
			break;
		    case '\r':
			sb.Append(atj.qum(14802));
			break;
		    default:
			// Other characters below a space get a numeric escape: the code is formatted with
			// atj.qum(14827), prefixed with atj.qum(14831), and the last four characters of that
			// string follow atj.qum(27850).
			if (c < ' ') {
			    string hex = atj.qum(14831) + ((int)c).ToString(atj.qum(14827));
			    sb.Append(atj.qum(27850) + hex.Substring(hex.Length - 4));
			} else {
			    sb.Append(c);
			}
		    break;
				
		}
	    }
		
	    return sb.ToString();
	}

}
