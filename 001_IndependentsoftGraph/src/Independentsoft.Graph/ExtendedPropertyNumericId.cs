using System;
using System.Globalization;

namespace Independentsoft.Graph;

/// <summary>
/// Represents numeric id of extended property id.
/// </summary>
public class ExtendedPropertyNumericId : ExtendedPropertyId
{
	/// <summary>
	/// The Id.
	/// </summary>
	public int Id;

	/// <summary>
	/// The Set.
	/// </summary>
	public string Set;

	/// <summary>
	/// The Type.
	/// </summary>
	public global::Independentsoft.Graph.ExtendedPropertyType Type = global::Independentsoft.Graph.ExtendedPropertyType.String;

	/// <summary>
	/// Creates new extended property id.
	/// </summary>
	public ExtendedPropertyNumericId()
	{
	}

	/// <summary>
	/// Creates new extended property id.
	/// </summary>
	/// <param name="id">Specifies a valid numeric MAPI property ID.</param>
	/// <param name="set">Specifies a valid MAPI GUID property string.</param>
	/// <param name="type">Specifies an Microsoft Exchange Web Services (EWS) property type that the id argument represents.</param>
	public ExtendedPropertyNumericId(int id, string set, global::Independentsoft.Graph.ExtendedPropertyType type)
	{
		Id = id;
		Set = set;
		Type = type;
	}

	/// <summary>
	/// Returns the string name of extended property id.
	/// </summary>
	/// <returns>Returns the string name of extended property id.</returns>
	public override string ToString()
	{
		return EnumConverter.FormatExtendedPropertyType(Type) + atj.qum(29249) + Set + atj.qum(20629) + Id.ToString(CultureInfo.InvariantCulture);
	}
}
