/*
 * Holds the property-name strings for a message rule: id, actions, conditions, exceptions, display
 * name, the error, enabled and read-only flags, and sequence. Each string lowers the first letter
 * of its member name.
 */
namespace Independentsoft.Graph.Mails
{
    public static class MessageRulePropertyName
    {
        public const string Id = "id";
        public const string Actions = "actions";
        public const string Conditions = "conditions";
        public const string DisplayName = "displayName";
        public const string Exceptions = "exceptions";
        public const string HasError = "hasError";
        public const string IsEnabled = "isEnabled";
        public const string IsReadOnly = "isReadOnly";
        public const string Sequence = "sequence";
    }
}
