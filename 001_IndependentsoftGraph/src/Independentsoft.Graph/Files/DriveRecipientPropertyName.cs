/*
 * Holds the property-name strings that identify a drive recipient by email, alias or object id.
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveRecipientPropertyName
    {
        public const string Email = "email";
        public const string Alias = "alias";
        public const string ObjectId = "objectId";
    }
}
