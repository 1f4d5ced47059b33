namespace Independentsoft.Graph.Groups
{
    /// <summary>
    /// The body that adds a directory object to a group by reference: its @odata.id.
    /// </summary>
    public class MemberRequest
    {
        private readonly string odataId;

        public MemberRequest(string odataId)
        {
            this.odataId = odataId;
        }

        ///<exclude/>
        public override string ToString()
        {
            return "{" + JsonWriter.CreateStringProperty("@odata.id", odataId).TrimEnd(',') + "}";
        }
    }
}
