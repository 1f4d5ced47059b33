/*
 * Holds the property-name strings for a choice column: whether text entry is allowed, the choices
 * and the display style.
 */
namespace Independentsoft.Graph.Sites
{
    public static class ChoiceColumnPropertyName
    {
        public const string AllowTextEntry = "allowTextEntry";
        public const string Choices = "choices";
        public const string DisplayAs = "displayAs";
    }
}
