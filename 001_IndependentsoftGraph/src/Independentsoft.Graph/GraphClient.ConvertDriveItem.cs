/*
 * Closes a workbook session with a POST and downloads a drive item converted to another format,
 * returned as a byte array or as an in-memory stream. Each public overload forwards to one
 * internal method that checks its arguments, builds the URL from GetItemUrl plus a fixed suffix,
 * and sends it through SendRequest. Responses that are not a success are passed to
 * CreateException. Closing a session reads and writes the shared WorkbookSessionId property: a
 * given id is stored before the request is sent, and the property is cleared once the server
 * reports success.
 */
#pragma warning disable 1591

using System;
using System.Net.Http;

namespace Independentsoft.Graph
{
    public partial class GraphClient{
        public async System.Threading.Tasks.Task CloseWorkbookSession(string workbookId,string workbookSessionId)
        {
            await CloseWorkbookSession(workbookId,workbookSessionId,null).ConfigureAwait(false);
        }
        /// <summary>
        /// This overload passes no session id, so WorkbookSessionId keeps whatever value it already
        /// holds when the request is sent.
        /// </summary>
        public async System.Threading.Tasks.Task CloseWorkbookSession(string workbookId,ResourceId parentResource)
        {
            await CloseWorkbookSession(workbookId,null,parentResource).ConfigureAwait(false);
        }
        public async System.Threading.Tasks.Task CloseWorkbookSession(string workbookId,string workbookSessionId,ResourceId parentResource)
        {
            await CloseWorkbookSessionInternal(workbookId,workbookSessionId,parentResource).ConfigureAwait(false);
        }
        internal async System.Threading.Tasks.Task CloseWorkbookSessionInternal(string workbookId, string workbookSessionId, ResourceId parentResource)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException(nameof(workbookId));
            }

            string requestUri = GetItemUrl(parentResource, workbookId) + "/workbook/closeSession";

            // The id is written to the shared property before SendRequest runs. A null id keeps
            // the stored value rather than clearing it.
            if (workbookSessionId != null)
            {
                WorkbookSessionId = workbookSessionId;
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUri))
            {
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // The property is cleared only on success, so after a failed close the
                        // stored id is still present.
                        WorkbookSessionId = null;
                    }
                    else
                    {
                        // If CreateException returns instead of throwing, the method simply
                        // completes and WorkbookSessionId is left unchanged.
                        await CreateException(response, requestUri, null).ConfigureAwait(false);
                    }
                }
            }
        }
        public async System.Threading.Tasks.Task<byte[]> ConvertDriveItem(string itemId, string format)
        {
            return await ConvertDriveItem(itemId, format, null).ConfigureAwait(false);
        }
        public async System.Threading.Tasks.Task<byte[]> ConvertDriveItem(string itemId, string format, ResourceId parentResource)
        {
            return await ConvertDriveItemInternal(itemId, format, parentResource).ConfigureAwait(false);
        }
        private async System.Threading.Tasks.Task<byte[]> ConvertDriveItemInternal(string itemId, string format, ResourceId parentResource)
        {            
            string requestUri;
            
            if (itemId == null)
            {
                throw new ArgumentNullException(nameof(itemId));
            }

            if (format == null)
            {
                throw new ArgumentNullException(nameof(format));
            }
            // Every dot is removed, so an extension-style value also works: ".pdf" becomes "pdf"
            // and the query ends in ?format=pdf. The value is appended to the URL without
            // encoding.
            format = format.Replace(".", "");

            requestUri = GetItemUrl(parentResource, itemId) + "/content" + "?format=" + format;
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // The whole body is read into memory before the response is disposed.
                        return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    }
                    else
                    {
                        await CreateException(response, requestUri, null).ConfigureAwait(false);
                    }
                }
                // This line is reached only when the status is not a success and CreateException
                // returns instead of throwing, so callers may receive null.
                return null;
            }
        }
        public async System.Threading.Tasks.Task<System.IO.Stream> ConvertDriveItemAsStream(string itemId,string format)
        {
            return await ConvertDriveItemAsStream(itemId,format,null).ConfigureAwait(false);
        }
        public async System.Threading.Tasks.Task<System.IO.Stream> ConvertDriveItemAsStream(string itemId,string format,ResourceId parentResource)
        {
            return await ConvertDriveItemAsStreamInternal(itemId,format,parentResource).ConfigureAwait(false);
        }
        /// <summary>
        /// The null checks, the dot stripping and the URL are the same as in
        /// ConvertDriveItemInternal. Only the shape of the result differs.
        /// </summary>
        private async System.Threading.Tasks.Task<System.IO.Stream> ConvertDriveItemAsStreamInternal(string itemId,string format,ResourceId parentResource)
        {            
            string requestUri;
            
            if (itemId == null) 
            {
                throw new ArgumentNullException(nameof(itemId));
            }
            
            if (format == null)
            {
                throw new ArgumentNullException(nameof(format));
            }
            format = format.Replace(".","");

            requestUri = GetItemUrl(parentResource, itemId) + "/content" + "?format=" + format;
            using(HttpRequestMessage request=new HttpRequestMessage(HttpMethod.Get,requestUri))
            {
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // Wrapping the bytes that were already read in a MemoryStream keeps the
                        // returned stream usable after the using blocks dispose the response and
                        // request. The stream is not tied to the network connection.
                        return new System.IO.MemoryStream(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                    }
                    else
                    {
                        await CreateException(response, requestUri, null).ConfigureAwait(false);
                    }
                }
                // As in the byte-array version, null is returned only when the request fails and
                // CreateException does not throw.
                return null;
            }
        } 
    }
}
