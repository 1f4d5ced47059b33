using System;

namespace Independentsoft.Email.Mime
{
	/// <summary>Content-Disposition fields.</summary>
	public class ContentDisposition
	{
		private ContentDispositionType type = ContentDispositionType.Inline;
		private ParameterList parameters = new ParameterList();

		/// <summary>Creates and initializes a ContentDisposition instance with default settings.</summary>
		public ContentDisposition()
		{
		}

		/// <summary>Creates and initializes a ContentDisposition instance with a specified type.</summary>
		/// <param name="type">Content disposition type.</param>
		public ContentDisposition(ContentDispositionType type)
		{
			this.type = type;
		}

		/// <summary>Creates and initializes a ContentDisposition with a specified content-disposition field value.</summary>
		/// <param name="contentDisposition">Content-Disposition field value.</param>
		public ContentDisposition(string contentDisposition)
		{
			Parse(contentDisposition);
		}

		private void Parse(string contentDisposition)
		{
			if(contentDisposition != null)
			{
				string[] values = contentDisposition.Split(new char[]{';'});

				for(int i = 0; i < values.Length - 1; i++)
				{
					int firstQuote = values[i].IndexOf('"');

					if(firstQuote > -1)
					{
						int secondQuote = values[i].IndexOf('"', firstQuote + 1);
						int nextFirstQuote = values[i + 1].IndexOf('"');

						if(nextFirstQuote > -1)
						{
							int nextSecondQuote = values[i + 1].IndexOf('"', nextFirstQuote + 1);

							if(firstQuote > 0 && secondQuote == -1 && nextFirstQuote > 0 && nextSecondQuote == -1)
							{
								values[i] = values[i] + ";" + values[i + 1];
								values[i + 1] = "";
							}
						}
					}
				}

				if(values.Length > 0)
				{
					type = EmailUtil.GetContentDispositionType(values[0]);
				}

				for(int i = 1; i < values.Length; i++)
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
							parameterValue = parameterValue.Trim(new char[]{'"', ' '});

							Parameter parameter = new Parameter(name, parameterValue);
							parameters.Add(parameter);
						}
					}
				}
			}
		}

		/// <summary>Returns the content-disposition field value as a string.</summary>
		public override string ToString()
		{
			string result = EmailUtil.GetContentDisposition(type);

			for(int i = 0; i < parameters.Count; i++)
			{
				if(parameters[i].Name != null && parameters[i].Value != null)
				{
					result = result + " ;" + parameters[i].Name + "=" + MimeUtil.QuoteParameterValue(parameters[i].Value);
				}
			}

			return result;
		}

		/// <summary>Gets or sets the content disposition type.</summary>
		public ContentDispositionType Type
		{
			get{return type;}
			set{type=value;}
		}

		/// <summary>Represents a collection of Content-Disposition parameters.</summary>
		public ParameterList Parameters
		{
			get{return parameters;}
		}
	}
}
