/*
 * Wraps one page of drive item search results. The JSON constructor builds a DriveItem for each
 * element of the "value" array and keeps "@odata.nextLink" for the following page.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class SearchDriveItemsResponse
    {
        /// <summary>
        /// Initialized at declaration, so DriveItems is an empty list and never null, even with the
        /// parameterless constructor.
        /// </summary>
        private readonly IList<DriveItem> driveItems = new List<DriveItem>();
        private readonly string nextLink;

        public string NextLink
        {
            get { return nextLink; }
        }

        public IList<DriveItem> DriveItems
        {
            get { return driveItems; }
        }

        public SearchDriveItemsResponse()
        {
        }

        internal SearchDriveItemsResponse(JsonObject jObject)
        {
            nextLink = jObject.GetStringValue("@odata.nextLink");

            foreach (JsonValue jValue in jObject.GetArrayValues("value"))
            {
                DriveItem driveItem = new DriveItem((JsonObject)jValue);
                DriveItems.Add(driveItem);
            }
        }
    }
}
