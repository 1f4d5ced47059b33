using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
	/// <summary>Represents a collection of parameters.</summary>
	public class ParameterList : List<Parameter>
	{
		/// <summary>Removes the parameters with a specified name.</summary>
		/// <param name="name">Parameter name.</param>
		public void Remove(string name)
		{
			if (name != null)
			{
				for (int i = Count - 1; i >= 0; i--)
				{
					if (base[i] != null && base[i].Name != null && base[i].Name.ToLower() == name.ToLower())
					{
						RemoveAt(i);
					}
				}
			}
		}

		/// <summary>Gets a parameter by a specified name.</summary>
		public Parameter this[string name]
		{
			get
			{
				if (name != null)
				{
					for (int i = 0; i < Count; i++)
					{
						if (base[i] != null && base[i].Name != null && base[i].Name.ToLower() == name.ToLower())
						{
							return base[i];
						}
					}
				}

				return null;
			}
		}
	}
}
