namespace Independentsoft.Email.Mime
{
	/// <summary>A parameter of a Content-Type or Content-Disposition field.</summary>
	public class Parameter
	{
		private string name;
		private string val;

		/// <summary>Creates and initializes a Parameter instance with a specified name and value.</summary>
		public Parameter(string name, string value)
		{
			this.name = name;
			this.val = value;
		}

		/// <summary>Gets or sets the parameter name.</summary>
		public string Name
		{
			get{return name;}
			set{name=value;}
		}

		/// <summary>Gets or sets the parameter value.</summary>
		public string Value
		{
			get{return val;}
			set{val=value;}
		}
	}
}
