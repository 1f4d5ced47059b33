using System;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a Outlook resource ID.
	/// </summary>
	public abstract class OutlookResourceId
	{
		/// <summary>
		/// Unique for this resource. Read-only.
		/// </summary>
		public string Id;

		/// <summary>
		/// String representation of the path.
		/// </summary>
		public abstract string Path 
		{
			// Derived types supply the path string; no setter is declared.
			get;
		}
	}
}
