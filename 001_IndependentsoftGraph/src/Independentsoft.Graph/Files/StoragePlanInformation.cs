/*
 * Holds one flag, UpgradeAvailable, read from the "upgradeAvailable" JSON key. The parameterless
 * constructor leaves it false.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class StoragePlanInformation
    {
        private readonly bool upgradeAvailable;

        public bool UpgradeAvailable
        {
            get { return upgradeAvailable; }
        }

        public StoragePlanInformation()
        {
        }

        internal StoragePlanInformation(JsonObject jObject)
        {
            upgradeAvailable = jObject.GetBooleanValue("upgradeAvailable");
        }
    }
}
