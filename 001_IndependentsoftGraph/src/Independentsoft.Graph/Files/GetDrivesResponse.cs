/*
 * Parses one page of a drive listing. Each object in "value" becomes a Drive appended in order,
 * and "@odata.nextLink" is kept for requesting the next page.
 */
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Files
{
    public class GetDrivesResponse
    {
        public string NextLink
        {
            get { return nextLink; }
        }

        public IList<Drive> Drives
        {
            get { return drives; }
        }

        private readonly string nextLink;
        /// <summary>
        /// Initialized at declaration, so Drives is an empty list, not null, after the public
        /// constructor.
        /// </summary>
        private readonly IList<Drive> drives = new List<Drive>();

        public GetDrivesResponse()
        {

        }

        internal GetDrivesResponse(JsonObject jsonObject)
        {
            nextLink = jsonObject.GetStringValue("@odata.nextLink");

            foreach (JsonObject driveItemJsonObject in jsonObject.GetArrayValues("value"))
            {
                Drive driveItem = new Drive(driveItemJsonObject);
                Drives.Add(driveItem);
            }
        }
    }
}
