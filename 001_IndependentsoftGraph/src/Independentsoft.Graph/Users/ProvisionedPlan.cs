/*
 * Holds three string values read from a parsed JSON object by the internal constructor and exposes
 * them through getters only. It implements neither ICreatable nor IUpdatable and has no writer, so
 * it only carries data received as JSON; an instance from the public constructor has all three
 * values null.
 */
namespace Independentsoft.Graph.Users
{
    public class ProvisionedPlan
    {
        private readonly string capabilityStatus;
        private readonly string provisioningStatus;
        private readonly string service;

        public string CapabilityStatus
        {
            get
            {
                return capabilityStatus;
            }

        }

        public string ProvisioningStatus
        {
            get
            {
                return provisioningStatus;
            }

        }

        public string Service
        {
            get
            {
                return service;
            }

        }

        public ProvisionedPlan()
        {
        }

        internal ProvisionedPlan(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            capabilityStatus = jsonObject.GetStringValue(atj.qum(13187));
            provisioningStatus = jsonObject.GetStringValue(atj.qum(11622));
            service = jsonObject.GetStringValue(atj.qum(13202));
        }
    }
}
