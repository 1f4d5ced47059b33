using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
    /// <summary>
    /// The state of a license assigned to a user.
    /// </summary>
    public class LicenseAssignmentState
    {
        public string AssignedByGroup;
        public IList<string> DisabledPlans;
        public LicenseAssignmentFailureError Error;
        public DateTime LastUpdatedDateTime;
        public string SkuId;
        public AssignmentState State;

        internal LicenseAssignmentState(JsonObject jsonObject)
        {
            AssignedByGroup = jsonObject.GetStringValue("assignedByGroup");
            DisabledPlans = jsonObject.GetStringArrayValues("disabledPlans");
            Error = EnumStrings.ParseLicenseAssignmentFailureError(jsonObject.GetStringValue("error"));
            LastUpdatedDateTime = jsonObject.GetDateTimeValue("lastUpdatedDateTime");
            SkuId = jsonObject.GetStringValue("skuId");
            State = GraphEnumMapping.ToAssignmentState(jsonObject.GetStringValue("state"));
        }
    }
}
