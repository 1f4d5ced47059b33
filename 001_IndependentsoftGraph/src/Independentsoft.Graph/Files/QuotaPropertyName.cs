/*
 * Holds the property-name strings for storage quota amounts (total, used, remaining, deleted), the
 * quota state and the storage plan information.
 */
namespace Independentsoft.Graph.Files
{
    public static class QuotaPropertyName
    {
        public const string Total = "total";
        public const string Used = "used";
        public const string Remaining = "remaining";
        public const string Deleted = "deleted";
        public const string State = "state";
        public const string StoragePlanInformation = "storagePlanInformation";
    }
}
