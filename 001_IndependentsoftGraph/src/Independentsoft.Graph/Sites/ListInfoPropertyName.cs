/*
 * Holds the property-name strings for list settings; TemplateType is stored as "template", without
 * "Type".
 */
namespace Independentsoft.Graph.Sites
{
    public static class ListInfoPropertyName
    {
        public const string ContentTypesEnabled = "contentTypesEnabled";
        public const string Hidden = "hidden";
        public const string TemplateType = "template";
    }
}
