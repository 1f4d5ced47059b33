/*
 * Parses one page of a drive item change listing. Each object in the "value" array becomes a
 * DriveItem, kept in array order. The "@odata.nextLink" and "@odata.deltaLink" strings are kept
 * for fetching the next page or later changes.
 */
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Files
{
    public class DriveItemChanges
    {
        public string NextLink
        {
            get { return nextLink; }
        }

        public string DeltaLink
        {
            get { return deltaLink; }
        }

        public IList<DriveItem> DriveItems
        {
            get { return driveItems; }
        }

        private readonly string nextLink;
        private readonly string deltaLink;
        private readonly IList<DriveItem> driveItems = new List<DriveItem>();

        public DriveItemChanges()
        {

        }

        internal DriveItemChanges(JsonObject jsonObject)
        {
            nextLink = jsonObject.GetStringValue("@odata.nextLink");
            deltaLink = jsonObject.GetStringValue("@odata.deltaLink");

            foreach (JsonObject driveItemJsonObject in jsonObject.GetArrayValues("value"))
            {
                DriveItem driveItem = new DriveItem(driveItemJsonObject);
                DriveItems.Add(driveItem);
            }
        }

        /// <summary>
        /// Returns the next-page link when present, else the delta link. A page with a null next
        /// link and delta link "d" returns "d", and a page with neither returns null.
        /// </summary>
        public override string ToString()
        {
            return NextLink ?? DeltaLink;
        }
    }
}
