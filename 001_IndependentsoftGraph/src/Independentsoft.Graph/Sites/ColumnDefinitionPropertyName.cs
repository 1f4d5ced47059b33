/*
 * Holds the property-name strings for a column definition. The first group holds settings shared
 * by columns, such as name, group, description, hidden, indexed, read-only, required and default
 * value. The typed members that follow each map to the type name alone: ChoiceColumn is "choice"
 * and PersonOrGroupColumn is "personOrGroup".
 */
namespace Independentsoft.Graph.Sites
{
    public static class ColumnDefinitionPropertyName
    {
        public const string Id = "id";
        public const string ColumnGroup = "columnGroup";
        public const string Description = "description";
        public const string DisplayName = "displayName";
        public const string EnforceUniqueValues = "enforceUniqueValues";
        public const string Hidden = "hidden";
        public const string Indexed = "indexed";
        public const string Name = "name";
        public const string ReadOnly = "readOnly";
        public const string Required = "required";
        public const string DefaultValue = "defaultValue";
        /// <summary>
        /// From here to the end, each of the ten members ends in Column and its string drops that
        /// suffix.
        /// </summary>
        public const string BooleanColumn = "boolean";
        public const string CalculatedColumn = "calculated";
        public const string ChoiceColumn = "choice";
        public const string CurrencyColumn = "currency";
        public const string DateTimeColumn = "dateTime";
        public const string GeolocationColumn = "geolocation";
        public const string LookupColumn = "lookup";
        public const string NumberColumn = "number";
        public const string PersonOrGroupColumn = "personOrGroup";
        public const string TextColumn = "text";
    }
}
