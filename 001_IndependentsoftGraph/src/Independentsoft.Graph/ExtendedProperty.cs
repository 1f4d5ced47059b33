namespace Independentsoft.Graph;

/// <summary>
/// Represents extended property. This object contains both a property definition and a property value.
/// </summary>
public abstract class ExtendedProperty
{
	/// <summary>
	/// Get id of the extended property.
	/// </summary>
	public global::Independentsoft.Graph.ExtendedPropertyId Id;

	/// <summary>
	/// Creates new extended property.
	/// </summary>
	protected ExtendedProperty()
	{
	}
}
