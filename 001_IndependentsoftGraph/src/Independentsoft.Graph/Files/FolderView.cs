/*
 * Holds a folder's read-only view settings (sort key, view type and sort order) parsed from JSON
 * strings; there is no serializer, so these values are only read in.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class FolderView 
    {
        public SortBy SortBy
        {
            get { return sortBy; }
        }

        public ViewType ViewType
        {
            get { return viewType; }
        }

        public SortOrder SortOrder
        {
            get { return sortOrder; }
        }
  
        private readonly SortBy sortBy = SortBy.Default;
        private readonly ViewType viewType = ViewType.Default;
        /// <summary>
        /// Without an initializer, sortOrder starts at the SortOrder enum's zero value, unlike the
        /// two fields above, which start at Default.
        /// </summary>
        private readonly SortOrder sortOrder;

        public FolderView()
        {

        }

        internal FolderView(JsonObject jsonObject)
        {
            string sortByString = jsonObject.GetStringValue("sortBy");
            // Each key is parsed only when present, so absent keys keep the field defaults.
            if (sortByString != null)
            {
                sortBy = EnumStrings.ParseSortBy(sortByString);
            }

            string viewTypeString = jsonObject.GetStringValue("viewType");
            if (viewTypeString != null)
            {
                viewType = EnumStrings.ParseViewType(viewTypeString);
            }

            string sortOrderString = jsonObject.GetStringValue("sortOrder");
            if (sortOrderString != null)
            {
                sortOrder = EnumStrings.ParseSortOrder(sortOrderString);
            }
        }
    }
}
