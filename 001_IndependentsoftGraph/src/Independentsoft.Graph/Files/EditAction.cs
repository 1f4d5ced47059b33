/*
 * Marks an edit action; it holds no data and reads nothing from its JSON.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class EditAction
    {
        public EditAction()
        {

        }

        internal EditAction(JsonObject jsonObject)
        {
            
        }
    }
}
