/*
 * Wraps Microsoft Graph calls that create attachments and calendars, and uploads a large
 * attachment in slices. CreateAttachment posts JSON to the attachments collection under a user and
 * Outlook resource, then turns the response into the matching attachment subtype.
 * UploadLargeAttachment sends a stream to an upload session URL in sequential PUT requests, each
 * carrying one buffer-sized slice. It follows the server's next expected range until a 201 Created
 * response arrives or the stream is used up. The CreateCalendar overloads fill in missing ids and
 * pass the call to a four-argument overload.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using System.IO;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Attachment> CreateAttachment(Independentsoft.Graph.Users.UserId userId, Attachment value, OutlookResourceId outlookResourceId)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            
            if (outlookResourceId == null)
            {
                throw new ArgumentNullException("outlookResourceId");
            }
            
            // The URL is built by concatenating the service root, the user path, the resource path
            // and the attachments segment, in that order.
            string url = _serviceRootUrl + userId.Path + outlookResourceId.Path + "/attachments";
            string jsonBody = value.ToCreateJson();
            
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(jsonBody, RequestEncoding, "application/json");
                
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Independentsoft.Json.Parser.JsonParser parser = new Independentsoft.Json.Parser.JsonParser(new StreamReader(stream));
                        
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)parser.Parse();                        
                            if (jsonObject != null)
                            {
                                // The OData type decides the concrete class. An unrecognised type
                                // or a null parse result falls through to the final null return.
                                string type = jsonObject.GetStringValue("@odata.type");
                                if (type == "#microsoft.graph.fileAttachment")
                                {
                                    return new FileAttachment(jsonObject);
                                }
                                else if (type == "#microsoft.graph.itemAttachment")
                                {
                                    return new ItemAttachment(jsonObject);
                                }
                                else if (type == "#microsoft.graph.referenceAttachment")
                                {
                                    return new ReferenceAttachment(jsonObject);
                                }
                            }                        
                        }
                    }
                    else
                    {
                        // If OnRequestError returns rather than throws, the method goes on to
                        // return null.
                        await OnRequestError(response, url, jsonBody).ConfigureAwait(false);
                    }
                }
            }
            
            // Reached for any non-success response, null JSON or unknown attachment type.
            return null;
        }
        
        public async Task<string> UploadLargeAttachment(UploadSession uploadSession, System.IO.Stream stream, int maxSliceSize)
        {
            if (uploadSession == null)
            {
                throw new ArgumentNullException("uploadSession");
            }
            
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            
            // A zero or negative slice size falls back to 1,024,000 bytes.
            if (maxSliceSize <= 0)
            {
                maxSliceSize = 1024000;
            }
            
            long startOffset = 0;
            long endOffset = 0;
            // Reading Length requires a stream whose length is known before the upload starts.
            long fileLength = stream.Length;

            string nextExpectedRanges = null;
            string currentUrl = uploadSession.UploadUrl;
            // One buffer is reused for every slice. ByteArrayContent is given the byte count
            // actually read, so a short final read sends only those bytes.
            byte[] bytes = new byte[maxSliceSize];
            
            // The using block disposes the caller's stream when the upload ends, so the caller
            // cannot reuse it afterwards.
            using (System.IO.Stream contentStream = stream)
            {
                do
                {
                    int countBytes = contentStream.Read(bytes, 0, bytes.Length);
                    // Example: a 2,500,000-byte file with the default slice size is sent as
                    // 0-1023999, then 1024000-2047999, then 2048000-2499999 (452,000 bytes).
                    endOffset = startOffset + countBytes - 1;

                    using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, currentUrl))
                    {
                        // This clears the Authorization header on the client's default headers,
                        // not just on this request, so the change stays on httpClient after the
                        // method returns.
                        httpClient.DefaultRequestHeaders.Authorization = null;

                        request.Content = new ByteArrayContent(bytes, 0, countBytes);
                        request.Content.Headers.Add("Content-Type", "application/octet-stream");
                        request.Content.Headers.Add("Content-Length", countBytes.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        // The Content-Range header has the form "bytes start-end/total", using
                        // inclusive offsets.
                        request.Content.Headers.Add("Content-Range", "bytes " + startOffset.ToString() + '-' + endOffset.ToString() + '/' + fileLength.ToString());

                        using (HttpResponseMessage response = await SendAsync(request, true).ConfigureAwait(false))
                        {
                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                using (System.IO.Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                                {                                
                                    Independentsoft.Json.Parser.JsonParser parser = new Independentsoft.Json.Parser.JsonParser(new StreamReader(responseStream));
                                
                                    Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)parser.Parse();                        
                                    if (jsonObject != null)
                                    {
                                        UploadSession session = new UploadSession(jsonObject);

                                        // A 200 response carries the session state. The first
                                        // range the server still expects becomes the next start
                                        // offset.
                                        if (session.NextExpectedRanges.Length > 0)
                                        {
                                            // If the server expects a different offset, the stream
                                            // is moved by the difference relative to its current
                                            // position. Example: endOffset 1023999 and an expected
                                            // start of 1000000 seek back 24,000 bytes. This needs
                                            // a seekable stream.
                                            if (session.NextExpectedRanges[0].Start != endOffset + 1)
                                            {
                                                contentStream.Seek(session.NextExpectedRanges[0].Start - (endOffset + 1), SeekOrigin.Current);
                                            }

                                            startOffset = session.NextExpectedRanges[0].Start;
                                        }
                                        else
                                        {
                                            // If the server reports no expected range, or the body
                                            // parses to null, the upload continues with the byte
                                            // after the last one sent.
                                            startOffset = endOffset + 1;
                                        }
                                    }
                                    else
                                    {
                                        startOffset = endOffset + 1;
                                    }
                                }
                            }
                            else if (response.StatusCode == HttpStatusCode.Created)
                            {
                                using (System.IO.Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                                {
                                    // A 201 response ends the upload. Its Location header string
                                    // becomes the return value and stops the loop.
                                    nextExpectedRanges = response.Headers.Location.ToString();
                                }
                            }
                            else
                            {
                                // Other status codes go to OnRequestError. If that returns, the
                                // loop condition decides whether another slice is sent.
                                await OnRequestError(response, currentUrl, null).ConfigureAwait(false);
                            }
                        }
                    }
                }
                while (nextExpectedRanges == null && endOffset < fileLength - 1);
            }
            
            // The result is the Location header from the 201 response, or null if no 201 arrived.
            return nextExpectedRanges;
        }
        
        public async Task<Calendars.Calendar> CreateCalendar(Calendars.Calendar value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            
            // Passing null calendar and group ids plus a default-constructed UserId lets the
            // four-argument overload handle the request.
            return await CreateCalendar(value, null, null, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Calendars.Calendar> CreateCalendar(Calendars.Calendar value, Calendars.CalendarId calendarId)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            
            // This keeps the given calendar id and leaves the group id null.
            return await CreateCalendar(value, calendarId, null, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Calendars.Calendar> CreateCalendar(Calendars.Calendar value, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            
            // Both ids are passed through together with a default-constructed UserId.
            return await CreateCalendar(value, calendarId, calendarGroupId, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Calendars.Calendar> CreateCalendar(Calendars.Calendar value, Independentsoft.Graph.Users.UserId userId)
        {
            // Unlike the other overloads, this one passes value on without checking it for null.
            return await CreateCalendar(value, null, null, userId).ConfigureAwait(false);
        }

    }
}
