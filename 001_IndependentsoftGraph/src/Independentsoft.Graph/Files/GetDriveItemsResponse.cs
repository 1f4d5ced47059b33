/*
 * Parses one page of a drive item listing. Each object in the "value" array becomes a DriveItem,
 * added in array order to a list created with the instance. The "@odata.nextLink" string, when
 * present, points at the following page.
 */
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Files
{
    public class GetDriveItemsResponse
    {
        public string NextLink
        {
            get { return nextLink; }
        }

        public IList<DriveItem> DriveItems
        {
            get { return driveItems; }
        }

        private readonly string nextLink;
        private readonly IList<DriveItem> driveItems = new List<DriveItem>();

        public GetDriveItemsResponse()
        {

        }

        internal GetDriveItemsResponse(JsonObject jsonObject)
        {
            nextLink = jsonObject.GetStringValue("@odata.nextLink");

            foreach (JsonObject driveItemJsonObject in jsonObject.GetArrayValues("value"))
            {
                DriveItem driveItem = new DriveItem(driveItemJsonObject);
                DriveItems.Add(driveItem);
            }
        }
    }
}
