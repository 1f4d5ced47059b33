/*
 * Carries the old and new names of a rename, read from the "oldName" and "newName" JSON keys. The
 * parameterless constructor leaves both null.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class RenameAction
    {
        private readonly string oldName;
        private readonly string newName;

        public string OldName
        {
            get { return oldName; }
        }

        public string NewName
        {
            get { return newName; }
        }

        public RenameAction()
        {
        }

        internal RenameAction(JsonObject jObject)
        {
            oldName = jObject.GetStringValue("oldName");
            newName = jObject.GetStringValue("newName");
        }
    }
}
