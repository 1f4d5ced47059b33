using System;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents an address book item phone number.
	/// </summary>
	public class Phone : ICreatable, IUpdatable
	{
		/// <summary>
		/// The phone number.
		/// </summary>
		public string Number;

		/// <summary>
		/// The type of phone number. The possible values are: home, business, mobile, other, assistant, homeFax, businessFax, otherFax, pager, radio. <see cref="Independentsoft.Graph.PhoneType"/>
		/// </summary>
		public PhoneType Type = PhoneType.Other;


		/// <summary>
		/// Initializes a new instance of the <see cref="Phone"/> class.
		/// </summary>
		public Phone()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Phone"/> class.
		/// </summary>
		public Phone(string number)
		{
			Number = number;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Phone"/> class.
		/// </summary>
		public Phone(string number, PhoneType type)
		{
			Number = number;
			Type = type;
		}

		internal Phone(JsonObject json)
		{
			Number = json.GetStringValue("number");

			string valueInProgress2 = json.GetStringValue("type");
			if (valueInProgress2 != null)
			{
				Type = EnumConverter.ParsePhoneType(valueInProgress2);
			}
		}

		public string ToCreateJson()
		{
			string jsonText = "{";

			if(Number != null)
			{
				jsonText += JsonWriter.CreateStringProperty("number", Number);
			}

			jsonText += JsonWriter.CreateStringProperty("type", EnumConverter.FormatPhoneType(Type));

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
		    {
		        propertyNames = new List<string>();
		    }

		    string jsonText = "{";

			if (propertyNames.Contains("number") || (propertyNames.Count == 0 && Number != null))
			{
				jsonText += JsonWriter.UpdateStringProperty("number", Number);
			}

			if (propertyNames.Contains("type") || (propertyNames.Count == 0 && Type != PhoneType.Other))
			{
				jsonText += JsonWriter.UpdateStringProperty("type", EnumConverter.FormatPhoneType(Type));
			}

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}

		/// <summary>
		/// serializes current object 
		/// </summary>
		public override string ToString()
		{
			return Number;
		}
	}
}
