using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
    /// <summary>
    /// A service plan assigned to a user.
    /// </summary>
    public class AssignedPlan
    {
        public DateTime AssignedDateTime;
        public string CapabilityStatus;
        public string Service;
        public string ServicePlanId;

        internal AssignedPlan(JsonObject jsonObject)
        {
            AssignedDateTime = jsonObject.GetDateTimeValue("assignedDateTime");
            CapabilityStatus = jsonObject.GetStringValue("capabilityStatus");
            Service = jsonObject.GetStringValue("service");
            ServicePlanId = jsonObject.GetStringValue("servicePlanId");
        }
    }
}
