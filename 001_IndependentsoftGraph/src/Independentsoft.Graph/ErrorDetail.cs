namespace Independentsoft.Graph;

/// <summary>
/// Represents OData error.
/// </summary>
public class ErrorDetail
{
	private readonly string target;

	private readonly string code;

	/// <summary>
	/// Gets the target of the error.
	/// </summary>
	/// <returns>The target of the error.</returns>
	public string Target => target;

	/// <summary>
	/// Gets the error code.
	/// </summary>
	/// <returns>The error code.</returns>
	public string Code => code;

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.ErrorDetail.
	/// </summary>
	public ErrorDetail()
	{
	}

	/// <summary>
	/// Only this constructor sets the fields, so an instance from the public parameterless
	/// constructor keeps Target and Code null.
	/// </summary>
	internal ErrorDetail(global::Independentsoft.Json.Parser.JsonObject jsonObject)
	{
		target = jsonObject.GetStringValue(atj.qum(20616));
		code = jsonObject.GetStringValue(atj.qum(20609));
	}
}
