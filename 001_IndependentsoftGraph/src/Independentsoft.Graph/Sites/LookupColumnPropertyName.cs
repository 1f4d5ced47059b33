/*
 * Holds the property-name strings for a lookup column: multiple values, unlimited length, the
 * looked-up column name and list id, and the primary lookup column id.
 */
namespace Independentsoft.Graph.Sites
{
    public static class LookupColumnPropertyName
    {
        public const string AllowMultipleValues = "allowMultipleValues";
        public const string AllowUnlimitedLength = "allowUnlimitedLength";
        public const string ColumnName = "columnName";
        public const string ListId = "listId";
        public const string PrimaryLookupColumnId = "primaryLookupColumnId";
    }
}
