/*
 * Reports a drive's storage figures as read from JSON: total, used, remaining and deleted counts,
 * a state and optional plan information. The four counts are stored as given and not
 * cross-checked, so Remaining is not derived from Total and Used here.
 */
namespace Independentsoft.Graph.Files
{
    public class Quota
    {
        private readonly long total;
        private readonly long used;
        private readonly long remaining;
        private readonly long deleted;
        private readonly StorageSpaceState state;
        private readonly StoragePlanInformation storagePlanInformation;

        public long Total
        {
            get { return total; }
        }

        public long Used
        {
            get { return used; }
        }

        public long Remaining
        {
            get { return remaining; }
        }

        public long Deleted
        {
            get { return deleted; }
        }

        public StorageSpaceState State
        {
            get { return state; }
        }

        public StoragePlanInformation StoragePlanInformation
        {
            get { return storagePlanInformation; }
        }

        public Quota()
        {
        }

        internal Quota(Json.Parser.JsonObject jsonObject)
        {
            total = jsonObject.GetLongValue("total");
            used = jsonObject.GetLongValue("used");
            remaining = jsonObject.GetLongValue("remaining");
            deleted = jsonObject.GetLongValue("deleted");

            // State is parsed only when the key is present; otherwise it keeps
            // default(StorageSpaceState).
            string stateValue = jsonObject.GetStringValue("state");
            if (stateValue != null)
            {
                state = EnumStrings.ParseStorageSpaceState(stateValue);
            }

            Json.Parser.JsonObject storagePlanInformationValue = jsonObject.GetObjectValue("storagePlanInformation");

            // StoragePlanInformation stays null when the JSON has no such object, and it is always
            // null after the public constructor.
            if (storagePlanInformationValue != null)
            {
                storagePlanInformation = new StoragePlanInformation(storagePlanInformationValue);
            }
        }
    }
}
