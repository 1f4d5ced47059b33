namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents a name/value pair of a JSON object.
    /// </summary>
    public class Member
    {
        string name;
        JsonValue value;

        public Member(string name, JsonValue value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get { return name; }
        }

        public JsonValue Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            return new JsonString(name).ToString() + ":" + value.ToString();
        }
    }
}
