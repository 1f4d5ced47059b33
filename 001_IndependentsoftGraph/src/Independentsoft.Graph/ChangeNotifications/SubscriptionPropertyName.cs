/*
 * Holds the property-name strings for a subscription as constants, so callers use a member instead
 * of retyping the literal. Because they are const, each value is compiled into the calling code,
 * so a changed string reaches callers only when they are rebuilt.
 */
namespace Independentsoft.Graph.ChangeNotifications
{
    public static class SubscriptionPropertyName
    {
        public const string ApplicationId = "applicationId";
        /// <summary>
        /// The member name is plural but the string is the singular "changeType".
        /// </summary>
        public const string ChangeTypes = "changeType";
        public const string ClientState = "clientState";
        public const string CreatorId = "creatorId";
        public const string EncryptionCertificate = "encryptionCertificate";
        public const string EncryptionCertificateId = "encryptionCertificateId";
        /// <summary>
        /// The string is "expirationDateTime", not "expirationTime".
        /// </summary>
        public const string ExpirationTime = "expirationDateTime";
        public const string Id = "id";
        public const string IncludeResourceData = "includeResourceData";
        public const string LatestSupportedTlsVersion = "latestSupportedTlsVersion";
        public const string LifecycleNotificationUrl = "lifecycleNotificationUrl";
        public const string NotificationContentType = "notificationContentType";
        public const string NotificationUrl = "notificationUrl";
        public const string Resource = "resource";
    }
}
