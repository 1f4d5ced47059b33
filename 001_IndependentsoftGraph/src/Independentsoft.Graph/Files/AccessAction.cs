using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Access capabilities that are assigned for the current driveItem
    /// </summary>
    public class AccessAction
    {
        public AccessAction()
        {
        }

        /// <summary>
        /// Internal JSON constructor; this type holds no fields, so nothing is read.
        /// </summary>
        internal AccessAction(JsonObject json)
        {
            
        }
    }
}
