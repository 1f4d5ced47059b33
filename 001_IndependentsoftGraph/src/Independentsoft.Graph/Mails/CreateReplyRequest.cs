namespace Independentsoft.Graph.Mails
{
    internal class CreateReplyRequest : ICreatable
    {
        public string NewBody;
        public Message UpdateMessage;

        public string ToCreateJson()
        {
            string json = "{";

            if (NewBody != null)
            {
                json += JsonWriter.CreateStringProperty("comment", NewBody);
            }

            if (UpdateMessage != null)
            {
                json += JsonWriter.CreatableProperty("message", UpdateMessage);
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }

    internal class CreateReplyAllRequest : CreateReplyRequest
    {
    }
}
