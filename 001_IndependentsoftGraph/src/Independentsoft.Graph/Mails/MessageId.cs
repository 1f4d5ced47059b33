/*
 * Identifies one message by id and builds its resource path as "/messages/" followed by the id.
 */
namespace Independentsoft.Graph.Mails
{
    public class MessageId : OutlookResourceId
    {
        public MessageId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get { return "/messages/" + Id; }
        }
    }
}
