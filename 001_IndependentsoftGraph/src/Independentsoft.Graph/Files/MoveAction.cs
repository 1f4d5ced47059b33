/*
 * Records a move as two strings, the "from" and "to" values from JSON; both are readonly, so the
 * public constructor yields null for each.
 */
namespace Independentsoft.Graph.Files
{
    public class MoveAction
    {
        private readonly string from;
        private readonly string to;

        public string From
        {
            get { return from; }
        }

        public string To
        {
            get { return to; }
        }

        public MoveAction()
        {
        }

        internal MoveAction(Json.Parser.JsonObject jsonObject)
        {
            from = jsonObject.GetStringValue("from");
            to = jsonObject.GetStringValue("to");
        }
    }
}
