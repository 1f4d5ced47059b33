/*
 * Holds the property-name strings for one message header as a name and value pair.
 */
namespace Independentsoft.Graph.Mails
{
    public static class InternetMessageHeaderPropertyName
    {
        public const string Name = "name";
        public const string Value = "value";
    }
}
