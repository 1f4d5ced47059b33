/*
 * Collects the people mentioned in an action as a list of IdentitySet, one for each object in the
 * JSON "mentionees" array.
 */
namespace Independentsoft.Graph.Files
{
    using System.Collections.Generic;

    public class MentionAction
    {
        private readonly IList<IdentitySet> mentionees = new List<IdentitySet>();

        public IList<IdentitySet> Mentionees
        {
            get { return mentionees; }
        }

        public MentionAction()
        {
        }

        internal MentionAction(Json.Parser.JsonObject jsonObject)
        {
            // The foreach casts each element to JsonObject; null elements are skipped, so the list
            // can be shorter than the array.
            foreach (Json.Parser.JsonObject value in jsonObject.GetArrayValues("mentionees"))
            {
                if (value != null)
                {
                    IdentitySet item = new IdentitySet(value);

                    mentionees.Add(item);
                }
            }
        }
    }
}
