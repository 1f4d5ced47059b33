/*
 * Holds the property-name strings for a sharing link: application, download restriction, type,
 * scope, HTML, URL, password and expiry. Only ExpirationTime's string differs from its member name
 * by more than case.
 */
namespace Independentsoft.Graph.Files
{
    public static class SharingLinkPropertyName
    {
        public const string Application = "application";
        public const string PreventsDownload = "preventsDownload";
        public const string Type = "type";
        public const string Scope = "scope";
        public const string WebHtml = "webHtml";
        public const string WebUrl = "webUrl";
        public const string Password = "password";
        public const string ExpirationTime = "expirationDateTime";
    }
}
