/*
 * Holds the single property-name string for a mention action's mentionees.
 */
namespace Independentsoft.Graph.Files
{
    public static class MentionActionPropertyName
    {
        public const string Mentionees = "mentionees";
    }
}
