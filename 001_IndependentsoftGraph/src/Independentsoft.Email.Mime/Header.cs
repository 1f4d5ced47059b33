namespace Independentsoft.Email.Mime
{
	/// <summary>Specifies Internet message header.</summary>
	public class Header
	{
		private string name;
		private string val;

		/// <summary>Creates and initializes a Header instance with default settings.</summary>
		public Header()
		{
		}

		/// <summary>Creates and initializes a Header instance with a specified name and value.</summary>
		/// <param name="name">Internet message header name.</param>
		/// <param name="value">Internet message header value.</param>
		public Header(string name, string value)
		{
			this.name = name;
			this.val = value;
		}

		/// <summary>Creates and initializes a Header instance with a standard header and header value.</summary>
		/// <param name="name">Standard header.</param>
		/// <param name="value">Internet message header value.</param>
		public Header(StandardHeader name, string value)
		{
			// Stores the canonical spelling, so later lookups compare it as a plain string.
			this.name = EmailUtil.GetStandardHeader(name);
			this.val = value;
		}

		/// <summary>Returns the Header object as a string.</summary>
		public override string ToString()
		{
			// A header without a name renders as an empty string even when a value is set. A null
			// value with a name renders as "Name: ".
			if(name != null)
			{
				return name + ": " + val ;
			}
			else
			{
				return "";
			}
		}

		/// <summary>Gets or sets Internet message header name.</summary>
		public string Name
		{
			get{return name;}
			set{name=value;}
		}

		/// <summary>
		/// Gets or sets Internet message header value.
		/// </summary>
		public string Value
		{
			get{return val;}
			set{val=value;}
		}
	}
}
