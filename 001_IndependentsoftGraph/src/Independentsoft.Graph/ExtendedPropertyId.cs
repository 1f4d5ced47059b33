namespace Independentsoft.Graph;

/// <summary>
/// Represents extended property id.
/// </summary>
public abstract class ExtendedPropertyId
{
	/// <summary>
	/// Creates new extended property id.
	/// </summary>
	protected ExtendedPropertyId()
	{
	}
}
