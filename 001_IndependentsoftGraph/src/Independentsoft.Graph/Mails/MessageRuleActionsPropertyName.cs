/*
 * Holds the property-name strings for the eleven actions a message rule can take, from assigning
 * categories and copying or moving to a folder through forwarding, redirecting, deleting and
 * marking.
 */
namespace Independentsoft.Graph.Mails
{
    public static class MessageRuleActionsPropertyName
    {
        public const string AssignCategories = "assignCategories";
        public const string CopyToFolder = "copyToFolder";
        public const string Delete = "delete";
        public const string ForwardAsAttachmentTo = "forwardAsAttachmentTo";
        public const string ForwardTo = "forwardTo";
        public const string MarkAsRead = "markAsRead";
        public const string MarkImportance = "markImportance";
        public const string MoveToFolder = "moveToFolder";
        public const string PermanentDelete = "permanentDelete";
        public const string RedirectTo = "redirectTo";
        /// <summary>
        /// Every member here maps to its name with the first letter lowered, so a new key can
        /// follow the same pattern.
        /// </summary>
        public const string StopProcessingRules = "stopProcessingRules";
    }
}
