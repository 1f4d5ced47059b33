using System;

namespace Independentsoft.Graph;

/// <summary>
/// Represents string name of extended property id.
/// </summary>
public class ExtendedPropertyName : ExtendedPropertyId
{
	/// <summary>
	/// The Name.
	/// </summary>
	public string Name;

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
	public ExtendedPropertyName()
	{
	}

	/// <summary>
	/// Creates new extended property id.
	/// </summary>
	/// <param name="name">Specifies a valid MAPI name property string.</param>
	/// <param name="set">Specifies a valid MAPI GUID property string.</param>
	/// <param name="type">Specifies an Microsoft Exchange Web Services (EWS) property type that the name argument represents.</param>
	public ExtendedPropertyName(string name, string set, global::Independentsoft.Graph.ExtendedPropertyType type)
	{
		Name = name;
		Set = set;
		Type = type;
	}

	/// <summary>
	/// Returns the string name of extended property id.
	/// </summary>
	/// <returns>Returns the string name of extended property id.</returns>
	public override string ToString()
	{
		return EnumConverter.FormatExtendedPropertyType(Type) + atj.qum(29249) + Set + atj.qum(20636) + Name;
	}
}
