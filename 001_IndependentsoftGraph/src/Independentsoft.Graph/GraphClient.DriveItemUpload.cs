using Independentsoft.Graph.Files;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Uploads a file 4 MB or smaller in 1 request.
        /// </summary>
        /// <param name="path">User friendly of path of the file or the file to upload</param>
        /// <returns>Uploaded item</returns>
        public async Task<DriveItem> UploadDriveItem(string path, ResourceId parentId, byte[] fileBytes)
        {
            using (Stream contentStream = new MemoryStream(fileBytes))
            {
                return await PutDriveItemContent(path, parentId, contentStream).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Uploads a file 4 MB or smaller in 1 request.
        /// </summary>
        /// <param name="path">User friendly of path of the file or the file to upload</param>
        /// <returns>Uploaded item</returns>
        public async Task<DriveItem> UploadDriveItem(string path, ResourceId parentId, Stream contentStream = null)
        {
            return await PutDriveItemContent(path, parentId, contentStream).ConfigureAwait(false);
        }

        private async Task<DriveItem> PutDriveItemContent(string path, ResourceId parentId, Stream contentStream)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (contentStream == null)
            {
                contentStream = new MemoryStream();
            }

            string url = GetDriveItemPath(parentId, path) + ":/content";

            DriveItem driveItem = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, url))
            {
                request.Content = new StreamContent(contentStream);
                request.Content.Headers.Add("Content-Type", "application/octet-stream");

                using (HttpResponseMessage response = await this.SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Json.Parser.JsonObject result = (Json.Parser.JsonObject) new Json.Parser.JsonParser(new StreamReader(responseStream)).Parse();

                            if (result != null)
                            {
                                driveItem = new DriveItem(result);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return driveItem;
        }

        /// <summary>
        /// Uploads a file using an upload session.
        /// </summary>
        /// <param name="fileBytes">Content of the file to upload</param>
        /// <returns>Uploaded item</returns>
        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, byte[] fileBytes)
        {
            using (Stream contentStream = new MemoryStream(fileBytes))
            {
                return await UploadDriveItem(uploadSession, contentStream).ConfigureAwait(false);
            }            
        }

        /// <summary>
        /// Uploads a file using an upload session.
        /// </summary>
        /// <param name="path">Full path of the file to upload</param>
        /// <returns>Uploaded item</returns>
        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, string path)
        {
            return await UploadDriveItem(uploadSession, path, 0).ConfigureAwait(false);
        }

        /// <summary>
        /// Uploads a file using an upload session.
        /// </summary>
        /// <param name="path">Full path of the file to upload</param>
        /// <param name="index">Offset of the first byte to upload</param>
        /// <returns>Uploaded item</returns>
        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, string path, int index)
        {
            using (FileStream contentStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return await UploadDriveItem(uploadSession, contentStream, index).ConfigureAwait(false);
            }            
        }

        /// <summary>
        /// Uploads a file using an upload session.
        /// </summary>
        /// <param name="contentStream">Content of the file to upload</param>
        /// <returns>Uploaded item</returns>
        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, Stream contentStream)
        {
            return await UploadDriveItem(uploadSession, contentStream, 0).ConfigureAwait(false);
        }

        /// <summary>
        /// Uploads a file using an upload session.
        /// </summary>
        /// <param name="contentStream">Content of the file to upload</param>
        /// <param name="index">Offset of the first byte to upload</param>
        /// <returns>Uploaded item</returns>
        public async Task<DriveItem> UploadDriveItem(UploadSession uploadSession, Stream contentStream, int index)
        {
            return await UploadSessionRange(uploadSession, contentStream, index).ConfigureAwait(false);
        }        

        private async Task<DriveItem> UploadSessionRange(UploadSession uploadSession, Stream contentStream, int index)
        {
            long length = contentStream.Length;
            byte[] buffer = new byte[length - index];

            contentStream.Position = index;
            await contentStream.ReadExactlyAsync(buffer, 0, buffer.Length).ConfigureAwait(false);

            DriveItem driveItem = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, uploadSession.UploadUrl))
            {
                request.Content = new ByteArrayContent(buffer);
                request.Content.Headers.Add("Content-Range", "bytes " + index + "-" + (length - 1) + "/" + length);

                using (HttpResponseMessage response = await this.SendAsync(request, true).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Json.Parser.JsonObject result = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(responseStream)).Parse();

                            if (result != null && response.StatusCode != System.Net.HttpStatusCode.Accepted)
                            {
                                driveItem = new DriveItem(result);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, uploadSession.UploadUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return driveItem;
        }
    }
}
