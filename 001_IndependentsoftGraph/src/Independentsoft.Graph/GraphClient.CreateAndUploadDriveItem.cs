/*
 * Creates OneDrive items and uploads their content through Microsoft Graph URLs built from a
 * ResourceId. Public overloads fill in defaults (ResourceId.Me, null properties, no deferred
 * commit, 327680-byte chunks) and pass to a few private workers. Small content goes out as one PUT
 * to an item's /content URL. Streams and files go through an upload session and are sent chunk by
 * chunk. Several paths set the shared PropertyName before a request, and the byte-array create
 * reads its result back from the shared DriveItem property.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {        
        public async Task<DriveItem> CreateDriveItem(string parentId, string fileName, Stream stream)
        {
            return await CreateDriveItemFromStream(parentId, ResourceId.Me, fileName, stream);
        }

        /// <summary>
        /// Groups and SharePoint resources name the parent by "parentReference/driveId"; all other
        /// resources use "parentReference/id". The chosen path is passed on with the parent id.
        /// </summary>
        public async Task<DriveItem> CreateDriveItem(string parentId, ResourceId resourceId, string fileName)
        {
            string parentIdPath = "parentReference/id";

            if (resourceId == ResourceId.Groups || resourceId == ResourceId.SharePoint)
            {
                parentIdPath = "parentReference/driveId";
            }

            return await CreateDriveItem(resourceId, parentIdPath, parentId, fileName);
        }

        /// <summary>
        /// Sends the whole byte array in one PUT to a path-addressed URL, for example
        /// .../items/{parentId}:/{encoded name}:/content, or .../root:/{encoded name}:/content when
        /// parentId is null or empty.
        /// </summary>
        public async Task<DriveItem> CreateDriveItem(string parentId, ResourceId resourceId, string fileName, byte[] content)
        {
            using (System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient())
            {
                string url = GetUrl(resourceId);

                if (!string.IsNullOrEmpty(parentId))
                {
                    url += "/items/" + parentId + ":/";
                }
                else
                {
                    url += "/root:/";
                }

                url += StringHelper.ConvertToUriString(fileName) + ":/content";

                HttpRequestMessage message = new HttpRequestMessage(System.Net.Http.HttpMethod.Put, url);             
                message.Content = new ByteArrayContent(content);

                // PropertyName and DriveItem are instance state shared by every call on this
                // client. The result is read from DriveItem after ProcessRequest, not from a
                // return value.
                PropertyName = null;

                await ProcessRequest(httpClient, message);

                return DriveItem;                
            }
        }

        public async Task<DriveItem> CreateDriveItem(string parentId, ResourceId resourceId, string fileName, Stream stream)
        {
            return await CreateDriveItemFromStream(parentId, resourceId, fileName, stream);
        }

        /// <summary>
        /// Opens an upload session for the file name under the parent and then streams the content
        /// through it in default-sized chunks. It returns null when no session is created.
        /// </summary>
        private async Task<DriveItem> CreateDriveItemFromStream(string parentId, ResourceId resourceId, string fileName, Stream stream)
        {
            string parentIdPath = "parentReference/id";

            if (resourceId == ResourceId.Groups || resourceId == ResourceId.SharePoint)
            {
                parentIdPath = "parentReference/driveId";
            }

            // Set before the session request so the response handling on this client uses
            // "driveItem".
            PropertyName = "driveItem";

            UploadSession uploadSession = await CreateUploadSession(resourceId, parentIdPath, parentId, fileName);
              
            if (uploadSession != null)
            {                    
                return await UploadDriveItem(uploadSession, stream);               
            }
            return null;
        }

        public async Task<DriveItem> CreateDriveItem(string parentId, DriveItem driveItem)
        {
            return await CreateDriveItemInternal(parentId, ResourceId.Me, driveItem);
        }

        public async Task<DriveItem> CreateDriveItem(string parentId, ResourceId resourceId, DriveItem driveItem)
        {
            return await CreateDriveItemInternal(parentId, resourceId, driveItem);
        }

        /// <summary>
        /// Items with a File facet are uploaded through an upload session with no content. Other
        /// items, such as folders, are created by a JSON POST to the parent's children collection.
        /// Note that the caller's DriveItem object is changed here.
        /// </summary>
        private async Task<DriveItem> CreateDriveItemInternal(string parentId, ResourceId resourceId, DriveItem driveItem)
        {
            using (System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient())
            {
                if (driveItem.File != null)
                {
                    // A conflict behavior other than None is sent as the
                    // "@microsoft.graph.conflictBehavior" annotation in AdditionalData. The typed
                    // property and File are then cleared on the caller's object.
                    if (driveItem.ConflictBehavior != ConflictBehavior.None)
                    {
                        driveItem.AdditionalData.Add("@microsoft.graph.conflictBehavior", driveItem.ConflictBehavior.ToString());
                    }
                    driveItem.ConflictBehavior = ConflictBehavior.None;
                    driveItem.File = null;

                    PropertyName = "driveItem";

                    UploadSession uploadSession = await CreateUploadSession(resourceId, null, null, null, null, false, driveItem);

                    if (uploadSession != null)
                    {
                        return await UploadDriveItem(uploadSession, (byte[])null);
                    }
                }
                else
                {
                    string url = GetUrl(resourceId);

                    if (!string.IsNullOrEmpty(parentId))
                    {
                        url += "/items/" + parentId + "/children";
                    }
                    else
                    {
                        url += "/root/children";
                    }

                    HttpResponseMessage response2 = await httpClient.PostAsJsonAsync(url, driveItem);

                    return ProcessDriveItemResponse(response2);
                }
            }
            // Reached only when the File branch got no upload session.
            return null;
        }

        public async Task<DriveItem> UploadDriveItem(string itemId, byte[] content)
        {
            return await UploadDriveItem(itemId, ResourceId.Me, content);
        }

        public async Task<DriveItem> UploadDriveItem(string itemId, Stream stream)
        {
            return await UploadDriveItemContent(itemId, ResourceId.Me, stream);
        }

        /// <summary>
        /// The range covers the whole array. For 10 bytes it is 0–9. An empty array gets 0–0
        /// instead of 0–(-1), with a length of 0. Null content returns null without a request.
        /// </summary>
        public async Task<DriveItem> UploadDriveItem(string itemId, ResourceId resourceId, byte[] content)
        {
            string uploadUrl = null;
            ContentRange contentRange = null;

            if (content != null)
            {
                if (content.Length == 0)
                {
                    contentRange = new ContentRange(null, 0, 0);
                }
                else
                {
                    contentRange = new ContentRange(null, 0, content.Length - 1);
                }
                uploadUrl = GetUrl(resourceId) + "/items/" + itemId + "/content";

                return await UploadDriveItem(uploadUrl, itemId, content, content.Length, contentRange);
            }
            return null;
        }

        public async Task<DriveItem> UploadDriveItem(string itemId, ResourceId resourceId, Stream stream)
        {
            return await UploadDriveItemContent(itemId, resourceId, stream);
        }

        /// <summary>
        /// The range is 0 to Length-1, so the stream must report its Length. Non-seekable streams
        /// throw on Length. An empty stream gives a range end of -1, unlike the byte-array
        /// overload.
        /// </summary>
        private async Task<DriveItem> UploadDriveItemContent(string itemId, ResourceId resourceId, Stream stream)
        {
            string uploadUrl = null;

            if (stream != null)
            {
                ContentRange contentRange = new ContentRange(null, 0, stream.Length - 1);

                uploadUrl = GetUrl(resourceId) + "/items/" + itemId + "/content";

                return await UploadDriveItem(uploadUrl, itemId, stream, stream.Length, contentRange);
            }
            return null;
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemId)
        {
            return await CreateUploadSession(driveItemId, (DriveItemUploadableProperties)null);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemId, DriveItemUploadableProperties properties)
        {
            return await CreateUploadSession(driveItemId, properties, false);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemId, DriveItemUploadableProperties properties, bool deferCommit)
        {
            return await CreateUploadSession(driveItemId, ResourceId.Me, properties, deferCommit);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemId, ResourceId resourceId)
        {
            return await CreateUploadSession(driveItemId, resourceId, null);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemId, ResourceId resourceId, DriveItemUploadableProperties properties)
        {
            return await CreateUploadSession(driveItemId, resourceId, properties, false);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemId, ResourceId resourceId, bool deferCommit)
        {
            return await CreateUploadSession(driveItemId, resourceId, null, deferCommit);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemId, ResourceId resourceId, DriveItemUploadableProperties properties, bool deferCommit)
        {
            return await CreateDriveItemUploadSession(driveItemId, resourceId, properties, deferCommit);
        }

        /// <summary>
        /// A null item id means the session is for a new child of the root. Any other id targets
        /// that existing item. Every other optional argument is passed as null.
        /// </summary>
        private async Task<UploadSession> CreateDriveItemUploadSession(string driveItemId, ResourceId resourceId, DriveItemUploadableProperties properties, bool deferCommit)
        {
            UploadSessionType uploadSessionType = UploadSessionType.RootChild;

            if (driveItemId != null)
            {
                uploadSessionType = UploadSessionType.Item;
            }

            return await CreateUploadSession(uploadSessionType, driveItemId, null, resourceId, null, null, null, null, null, null, properties, deferCommit);
        }

        /// <summary>
        /// Sends the whole array as the session's first expected range. For an expected range
        /// starting at 0 and ending at 99, the declared length is 100. The session must list at
        /// least one expected range.
        /// </summary>
        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, byte[] content)
        {
            ContentRange contentRange = new ContentRange(uploadSession.NextExpectedRanges[0].Item1, 0, uploadSession.NextExpectedRanges[0].Item2);

            return await UploadDriveItem(uploadSession, uploadSession.ItemId, content, uploadSession.NextExpectedRanges[0].Item2 + 1, contentRange);
        }

        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, string filePath)
        {
            return await UploadDriveItem(uploadSession, filePath, 327680);
        }

        /// <summary>
        /// The file is opened read-only and closed in the finally block, whether the upload returns
        /// or throws.
        /// </summary>
        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, string filePath, int bufferSize)
        {
            Stream stream = null;

            try
            {
                stream = System.IO.File.Open(filePath, FileMode.Open, FileAccess.Read);
                return await UploadDriveItem(uploadSession, stream, bufferSize);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, Stream stream)
        {
            return await UploadDriveItem(uploadSession, stream, 327680);
        }

        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, Stream stream, int bufferSize)
        {
            return await UploadDriveItemChunks(uploadSession, stream, bufferSize);
        }

        /// <summary>
        /// Each pass reads up to bufferSize bytes and takes the start offset from the session's
        /// first expected range. The loop therefore advances only as far as the session's
        /// NextExpectedRanges changes between passes.
        /// </summary>
        private async Task<DriveItem> UploadDriveItemChunks(UploadSession uploadSession, Stream stream, int bufferSize)
        {
            bool fileCompleted = false;

            while (fileCompleted == false)
            {
                ContentRange contentRange = new ContentRange(uploadSession.NextExpectedRanges[0].Item1, 0, uploadSession.NextExpectedRanges[0].Item2);

                byte[] buffer = new byte[bufferSize];

                // A read that returns fewer bytes than requested is treated as the final chunk,
                // even if the stream has not reached its end.
                int count = stream.Read(buffer, 0, bufferSize);

                // With nothing left to read, a request with no body and a length of 0 is sent, and
                // its result ends the upload.
                if (count == 0)
                {
                    return await UploadDriveItem(uploadSession, uploadSession.ItemId, null, 0, contentRange);
                }
                else
                {
                    // A short read is copied into an array of exactly count bytes, so no unused
                    // buffer tail is sent. With a start of 327680 and 1000 bytes read, the range
                    // is 327680–328679.
                    if (count < bufferSize)
                    {
                        int partialBufferSize = count;
                        byte[] partialBuffer = new byte[partialBufferSize];

                        for (int i = 0; i < partialBufferSize; i++)
                        {
                            partialBuffer[i] = buffer[i];
                        }
                        contentRange.To = uploadSession.NextExpectedRanges[0].Item1 + partialBufferSize - 1;
                        return await UploadDriveItem(uploadSession, uploadSession.ItemId, partialBuffer, partialBuffer.Length, contentRange);
                    }
                    else
                    {
                        // A full chunk ends at start + bufferSize - 1. With a start of 0 and the
                        // default 327680-byte buffer, the range is 0–327679.
                        contentRange.To = uploadSession.NextExpectedRanges[0].Item1 + buffer.Length - 1;
                        DriveItem uploadedItem = await UploadDriveItem(uploadSession, uploadSession.ItemId, buffer, buffer.Length, contentRange);

                        // A non-null item means the service finished the upload. A null result
                        // means more chunks are expected, so the loop continues.
                        if (uploadedItem != null)
                        {
                            return uploadedItem;
                        }
                    }
                }
            }
            return null;
        }

        public async Task DeleteDriveItem(string itemId)
        {
            await DeleteDriveItem(ResourceId.Me, itemId);
        }
    }
}
