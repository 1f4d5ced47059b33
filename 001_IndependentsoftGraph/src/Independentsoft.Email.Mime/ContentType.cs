using System;
using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
    /// <summary>Content-Type fields.</summary>
	public class ContentType
	{
		private string type;
		private string subType;
		private ParameterList parameters = new ParameterList();

		/// <summary>Creates and initializes a ContentType instance with default settings.</summary>
		public ContentType()
		{

		}

		/// <summary>Creates and initializes a ContentType instance with a specified type and subytpe.</summary>
		/// <param name="type">Represent the general type of data.</param>
		/// <param name="subtype">Specifies the subytpe of data.</param>
		public ContentType(string type, string subtype)
		{
			this.type = type;
			this.subType = subtype;
		}

		/// <summary>Creates and initializes a ContentType instance with a specified type and subytpe.</summary>
		/// <param name="type">Represent the general type of data.</param>
		/// <param name="subtype">Specifies the subytpe of data.</param>
		/// <param name="charset">Represent the character set.</param>
		public ContentType(string type, string subtype, string charset) : this(type,subtype)
		{
			CharSet = charset;
		}

		/// <summary>Creates and initializes a ContentType with a specified content-type field value.</summary>
		/// <param name="contentType">Content-Type field value.</param>
		public ContentType(string contentType)
		{
			Parse(contentType);
		}

		private void Parse(string contentType)
		{
			if(contentType!=null && contentType.Length > 0)
			{
				string[] values = Split(contentType);

				for(int i = 0; i < values.Length; i++)
				{
					if(i==0)
					{
						values[i] = values[i].Trim();
						string[] typeArray = values[i].Split('/'); 

						if(typeArray.Length == 1)
						{
							type = typeArray[0];
						}
						else if(typeArray.Length == 2)
						{
							type = typeArray[0];
							subType = typeArray[1];
						}
					}
					else
					{
						values[i] = values[i].Trim();

						if(values[i].Length > 0)
						{
							int index = values[i].IndexOf('=');

							if(index > -1)
							{
								string name = values[i].Substring(0,index);
								string parameterValue = values[i].Substring(index+1);

								name = name.Trim();
								parameterValue = parameterValue.Trim().Trim(new char[]{'"', ' '});

								Parameter parameter = new Parameter(name, parameterValue);
								parameters.Add(parameter);
							}
						}
					}
				}
			}
		}

		private static string[] Split(string contentType)
		{
			IList<string> items = new List<string>();

			int index = contentType.IndexOf(';');

			while(index > -1)
			{
				int firstQuote = contentType.IndexOf('"');
				int secondQuote = contentType.IndexOf('"', firstQuote + 1);

				if(firstQuote < index && index < secondQuote)
				{
					index = contentType.IndexOf(';', secondQuote + 1);      
				}
				else
				{
					string item = contentType.Substring(0,index);
					contentType = contentType.Substring(index+1);

					items.Add(item);

					index = contentType.IndexOf(';');
				}
			}
			
			items.Add(contentType);

			string[] itemArray = new string[items.Count];

			for(int i = 0; i < itemArray.Length; i++)
			{
				itemArray[i] = items[i];
			}

			return itemArray;
		}

		/// <summary>Returns the content-type field value as a string.</summary>
		public override string ToString()
		{
			string str = type;

			if(type != null && subType != null)
			{
				string result = type + "/" + subType;

				if(parameters != null)
				{
					foreach(Parameter parameter in parameters)
					{
						if(parameter.Name!=null && parameter.Value !=null)
						{
							result = result + " ;" + parameter.Name + "=" + MimeUtil.QuoteParameterValue(parameter.Value);
						}
					}
				}

				str = result;
			}
			else
			{
				return "";
			}

			return str;
		}

		/// <summary>Gets or sets the general type of content.</summary>
		public string Type
		{
			get{return type;}
			set{type=value;}
		}
       
		/// <summary>Gets or sets the subytpe of content.</summary>
		public string SubType
		{
			get{return subType;}
			set{subType=value;}
		}

		/// <summary>Gets or sets the character set.</summary>
		public string CharSet
		{
			get
			{
				Parameter charSet = parameters["charset"];

				if(charSet != null)
				{	
					return charSet.Value;
				}

				return null;
			}

			set 
			{
				if(value != null)
				{
					parameters.Remove("charset");
					Parameter parameter = new Parameter("charset",value);
					parameters.Add(parameter);
				}
				else
				{
					parameters.Remove("charset");
				}
			}
		}

		/// <summary>Represents a collection of Content-Type parameters.</summary>
		public ParameterList Parameters 
		{
			get{return parameters;}
		}
	}
}
