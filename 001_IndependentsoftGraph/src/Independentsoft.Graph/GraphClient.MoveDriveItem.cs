using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Moves a driveItem to a new folder.
        /// </summary>
        /// <param name="id">The identifier of the item to be updated.</param>
        /// <param name="newName">Optional. The new name for the item; if unspecified, the existing name is kept.</param>
        /// <param name="itemReference">Optional. Reference to the new location for the item.</param>
        /// <param name="resourceId">The resource that holds the item.</param>
        /// <returns>Returns the moved drive item.</returns>
        public async Task<DriveItem> MoveDriveItem(string id, string newName, ItemReference itemReference, ResourceId resourceId)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            string url = GetDriveItemUrl(resourceId, id);

            var requestBody = " {";

            if (itemReference != null)
            {
                requestBody += string.Format(CultureInfo.InvariantCulture, " \"parentReference\": {0},", itemReference.ToUpdateJson());
            }

            if (newName != null)
            {
                requestBody += string.Format(CultureInfo.InvariantCulture, " \"name\": \"{0}\",", newName);
            }

            requestBody = requestBody.TrimEnd(',');
            requestBody += "  } ";

            DriveItem driveItem = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(new HttpMethod("PATCH"), url))
            {
                httpRequestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                driveItem = new DriveItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await HandleUnsuccessfulResponseMessage(httpResponseMessage, url, requestBody).ConfigureAwait(false);
                    }
                }
            }

            return driveItem;
        }
    }
}
