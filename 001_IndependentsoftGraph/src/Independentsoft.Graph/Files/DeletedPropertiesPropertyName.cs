/*
 * Holds the single property-name string "state" for deleted properties.
 */
namespace Independentsoft.Graph.Files
{
    public static class DeletedPropertiesPropertyName
    {
        public const string State = "state";
    }
}
