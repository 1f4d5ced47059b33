/*
 * Describes a table: its name, style and display switches such as headers, totals, banding,
 * highlighted first or last column and the filter button. Instances come either from JSON through
 * the internal constructor or empty from the public one. Id and LegacyId have only getters, so
 * they can be set only when a table is read from JSON.
 */
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class Table
    {
        private readonly string id;
        private readonly string legacyId;
        public string Name;
        public bool ShowHeaders;
        public bool ShowTotals;
        public string Style;
        public bool HighlightFirstColumn;
        public bool HighlightLastColumn;
        public bool ShowBandedColumns;
        public bool ShowBandedRows;
        public bool ShowFilterButton;

        public Table()
        {
        }

        /// <summary>
        /// Each field is copied from the JSON property of the same name in camel case, and legacyId
        /// is read last into its read-only field.
        /// </summary>
        internal Table(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            Name = jsonObject.GetStringValue("name");
            ShowHeaders = jsonObject.GetBooleanValue("showHeaders");
            ShowTotals = jsonObject.GetBooleanValue("showTotals");
            Style = jsonObject.GetStringValue("style");
            HighlightFirstColumn = jsonObject.GetBooleanValue("highlightFirstColumn");
            HighlightLastColumn = jsonObject.GetBooleanValue("highlightLastColumn");
            ShowBandedColumns = jsonObject.GetBooleanValue("showBandedColumns");
            ShowBandedRows = jsonObject.GetBooleanValue("showBandedRows");
            ShowFilterButton = jsonObject.GetBooleanValue("showFilterButton");
            legacyId = jsonObject.GetStringValue("legacyId");
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        public string LegacyId
        {
            get
            {
                return legacyId;
            }
        }
    }
}
