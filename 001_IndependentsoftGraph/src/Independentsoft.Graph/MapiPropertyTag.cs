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
			Type = GetExtendedPropertyType(tag);

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MapiPropertyTag"/> class.
		/// </summary>
		public MapiPropertyTag(int tag, string type)
		{
			Tag = tag;
			Type = EnumConverter.ParseExtendedPropertyType(type);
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
			return EnumConverter.FormatExtendedPropertyType(Type) + " 0x" + Tag.ToString("X4", CultureInfo.InvariantCulture); 
		}

		private static ExtendedPropertyType GetExtendedPropertyType(long tag) => (tag & 0xFFFF) switch
		{
			0x0001 => ExtendedPropertyType.Null, 0x0002 => ExtendedPropertyType.Short, 0x0003 => ExtendedPropertyType.Integer,
			0x0004 => ExtendedPropertyType.Float, 0x0005 => ExtendedPropertyType.Double, 0x0006 => ExtendedPropertyType.Currency,
			0x0007 => ExtendedPropertyType.ApplicationTime, 0x000A => ExtendedPropertyType.Error, 0x000B => ExtendedPropertyType.Boolean,
			0x000D => ExtendedPropertyType.Object, 0x0014 => ExtendedPropertyType.Long, 0x0040 => ExtendedPropertyType.SystemTime,
			0x0048 => ExtendedPropertyType.Clsid, 0x0102 => ExtendedPropertyType.Binary, 0x1002 => ExtendedPropertyType.ShortArray,
			0x1003 => ExtendedPropertyType.IntegerArray, 0x1004 => ExtendedPropertyType.FloatArray, 0x1005 => ExtendedPropertyType.DoubleArray,
			0x1006 => ExtendedPropertyType.CurrencyArray, 0x1007 => ExtendedPropertyType.ApplicationTimeArray, 0x100D => ExtendedPropertyType.ObjectArray,
			0x1014 => ExtendedPropertyType.LongArray, 0x101E or 0x101F => ExtendedPropertyType.StringArray, 0x1040 => ExtendedPropertyType.SystemTimeArray,
			0x1048 => ExtendedPropertyType.ClsidArray, 0x1102 => ExtendedPropertyType.BinaryArray, _ => ExtendedPropertyType.String
		};
	}
}
