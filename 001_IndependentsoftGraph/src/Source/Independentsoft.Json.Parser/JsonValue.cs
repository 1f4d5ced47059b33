namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents any JSON value: object, array, string, number, boolean or null.
    /// </summary>
    public abstract class JsonValue
    {
    }
}
