/*
 * Uploads a stream to an upload session in consecutive chunks, each sent as a PUT to the session's
 * upload URL with a Content-Range header. After a 202 Accepted reply, the first expected range in
 * the reply sets where the next chunk starts, and the stream moves if needed. A 200 OK or 201
 * Created reply ends the loop and returns the parsed DriveItem. The stream must report Length, and
 * it is disposed when the method ends.
 */
using System;
using System.Net;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Files;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<DriveItem> UploadChunkedAsync(UploadSession uploadSession, Stream stream, int chunkSize = 1024000)
		{
			if (uploadSession == null)
			{
				throw new ArgumentNullException("session");
			}

			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			// Zero or negative sizes fall back to the default of 1024000 bytes instead of failing.
			if (chunkSize <= 0)
			{
				chunkSize = 1024000;
			}

			long fromByte = 0;
			long toByte = 0;
			long fileSize = stream.Length;
			string url = uploadSession.UploadUrl;
			DriveItem driveItem = null;

			byte[] buffer = new byte[chunkSize];

			using(Stream content = stream)
			{
				while (true)
				{
					int bytesRead = content.Read(buffer, 0, buffer.Length);
					// This is the inclusive end offset: 1024000 bytes read from offset 0 give
					// 1023999, so the header reads "bytes 0-1023999/2500000" for a 2500000-byte
					// stream.
					toByte = fromByte + bytesRead - 1;

					using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, url))
					{
						ByteArrayContent byteArrayContent = new ByteArrayContent(buffer, 0, bytesRead);
						byteArrayContent.Headers.Add("Content-Type", "application/octet-stream");
						byteArrayContent.Headers.Add("Content-Length", bytesRead.ToString(System.Globalization.CultureInfo.InvariantCulture));
						byteArrayContent.Headers.Add("Content-Range", "bytes " + fromByte.ToString() + "-" +  toByte.ToString() + "/" + fileSize.ToString());

						request.Content = byteArrayContent;

						// This clears the Authorization header on the shared client, so it stays
						// cleared for later requests made through that client.
						httpClient.DefaultRequestHeaders.Authorization = null;

						using (HttpResponseMessage response = await SendAsync(request, true).ConfigureAwait(false))
						{
							if (response.StatusCode == System.Net.HttpStatusCode.Accepted)
							{
								using(Stream data = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
								{
									JsonParser jsonParser = new JsonParser(new StreamReader(data));
									JsonObject jsonObject = (JsonObject)jsonParser.Parse();

									if (jsonObject != null)
									{
										uploadSession = new UploadSession(jsonObject);

										if (uploadSession.NextExpectedRanges.Length > 0)
										{
											if (uploadSession.NextExpectedRanges[0].Start != toByte + 1)
											{
												// Moves the stream by the gap between the server's
												// expected start and the byte after this chunk: if
												// 1000000 is expected after sending 0-1023999, it
												// seeks back 24000 bytes.
												content.Seek(uploadSession.NextExpectedRanges[0].Start - (toByte + 1), SeekOrigin.Current);
											}

											fromByte = uploadSession.NextExpectedRanges[0].Start;
										}
										else
										{
											// With no expected ranges, the next chunk is assumed
											// to follow directly.
											fromByte = toByte + 1;
										}
									}
									else
									{
										fromByte = toByte + 1;
									}
								}
							}
							else if (response.StatusCode == System.Net.HttpStatusCode.OK || response.StatusCode == System.Net.HttpStatusCode.Created)
							{
								using(Stream data = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
								{
									JsonParser jsonParser = new JsonParser(new StreamReader(data));
									JsonObject jsonObject = (JsonObject)jsonParser.Parse();

									if (jsonObject != null)
									{
										driveItem = new DriveItem(jsonObject);
									}

									return driveItem;
								}
							}
							else
							{
								await OnRequestError(response, url, null).ConfigureAwait(false);
							}
						}
					}
				}
			}
		}
	}
}
