/*
 * Holds the single property-name string for a share action's recipients.
 */
namespace Independentsoft.Graph.Files
{
    public static class ShareActionPropertyName
    {
        public const string Recipients = "recipients";
    }
}
