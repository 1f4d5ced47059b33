/*
 * Holds the single property-name string "locale" for a currency column.
 */
namespace Independentsoft.Graph.Sites
{
    public static class CurrencyColumnPropertyName
    {
        public const string Locale = "locale";
    }
}
