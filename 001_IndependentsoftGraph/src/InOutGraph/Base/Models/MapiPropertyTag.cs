using System;
using System.Globalization;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a MAPI property where the type and identification are based on an integer.
	/// </summary>
	public class MapiPropertyTag : ExtendedPropertyId
	{
		/// <summary>
		/// Holds the datatype and property ID of a single MAPI property. <see cref="Independentsoft.Graph.ExtendedPropertyType"/>
		/// </summary>
		public int Tag;

		/// <summary>
		/// Type of a single MAPI property (PT I2 (MAPIPT I2), PT MV BINARY (MAPIPT MV BINARY), PT MV DOUBLE (MAPIPT MV DOUBLE), PT MV LONG (MAPIPT MV LONG), PT MV STRING8 (MAPIPT MV STRING8) and so on). <see cref="Independentsoft.Graph.ExtendedPropertyType"/>
		/// </summary>
		public ExtendedPropertyType Type = ExtendedPropertyType.String;


		/// <summary>
		/// Initializes a new instance of the <see cref="MapiPropertyTag"/> class.
		/// </summary>
		public MapiPropertyTag()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MapiPropertyTag"/> class.
		/// </summary>
		public MapiPropertyTag(long tag)
		{
			if (tag <= 0xFFFFL)
			{
				Tag = (int)tag;
				return;
			}

			Tag = (int)(tag >> 16);
			Type = Utility.GetExtendedPropertyType(tag);

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MapiPropertyTag"/> class.
		/// </summary>
		public MapiPropertyTag(int tag, string type)
		{
			Tag = tag;
			Type = Utility.StringToExtendedPropertyType(type);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MapiPropertyTag"/> class.
		/// </summary>
		public MapiPropertyTag(int tag, ExtendedPropertyType type)
		{
			Tag = tag;
			Type = type;
		}

		/// <summary>
		/// serializes current object 
		/// </summary>
		public override string ToString()
		{
			return Utility.ExtendedPropertyTypeToString(Type) + "." + Tag.ToString("X4", CultureInfo.InvariantCulture); 
		}
	}
}
