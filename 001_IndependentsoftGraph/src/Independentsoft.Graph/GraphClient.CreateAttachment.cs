/*
 * Forwards a mail message with a comment and uploads or attaches content. Byte-array and file
 * overloads wrap their data in a stream. They then pass through the stream overloads to
 * UploadAttachment, which always takes the large-upload path; a slice size of 0 is passed when
 * none is given. Event-attachment overloads build a UserId and route through AddAttachment to the
 * overload that takes the user id first.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
    {
		public async Task<Independentsoft.Graph.Mails.Message> ForwardMail(string messageId, string comment, Users.UserId userId)
		{
			if (messageId == null)
			{
				throw new ArgumentNullException("messageId");
			}

			if (comment == null)
			{
				throw new ArgumentNullException("comment");
			}

			string url = _serviceRootUrl + userId.Path + "/messages" + "/" + messageId + "/forward";
			// Any trailing comma from the writer is trimmed, so the body is a one-property JSON
			// object.
			string data = "{" + JsonWriter.CreateStringProperty("comment", comment).TrimEnd(',') + "}";

			Independentsoft.Graph.Mails.Message message = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(data, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					// A null ContentLength (length unknown) still counts as non-zero and is
					// parsed. A success with ContentLength 0 leaves message null.
					if (response.IsSuccessStatusCode && response.Content.Headers.ContentLength != 0)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							var result = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (result != null)
							{
								message = new Independentsoft.Graph.Mails.Message(result);
							}
						}
					}
					else if (!response.IsSuccessStatusCode)
					{
						// The URL and request body are handed over for error reporting. If this
						// returns instead of throwing, the method returns null.
						await OnRequestError(response, url, data).ConfigureAwait(false);
					}
				}
			}

			return message;
		}

		public async Task<string> CreateAttachment(UploadSession uploadSession, byte[] bytes)
		{
			// The await sits inside the using, so the stream is disposed only after the upload
			// finishes.
			using (MemoryStream stream = new MemoryStream(bytes))
			{
				return await CreateAttachment(uploadSession, stream).ConfigureAwait(false);
			}
		}

		public async Task<string> CreateAttachment(UploadSession uploadSession, string filePath)
		{
			// Passes 0 as the maximum slice size, as the two-argument stream overload also does.
			return await CreateAttachment(uploadSession, filePath, 0).ConfigureAwait(false);
		}

		public async Task<string> CreateAttachment(UploadSession uploadSession, string filePath, int maximumSlicesize)
		{
			// FileMode.Open throws if the file does not exist. The file stays open until the
			// upload completes.
			using (FileStream stream = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
			{
				return await CreateAttachment(uploadSession, stream, maximumSlicesize).ConfigureAwait(false);
			}
		}

		public async Task<string> CreateAttachment(UploadSession uploadSession, Stream stream)
		{
			return await CreateAttachment(uploadSession, stream, 0).ConfigureAwait(false);
		}

		public async Task<string> CreateAttachment(UploadSession uploadSession, Stream stream, int maximumSlicesize)
		{
			return await UploadAttachment(uploadSession, stream, maximumSlicesize).ConfigureAwait(false);
		}

		private async Task<string> UploadAttachment(UploadSession uploadSession, Stream stream, int maximumSlicesize)
		{
			return await UploadLargeAttachment(uploadSession, stream, maximumSlicesize).ConfigureAwait(false);
		}

		public async Task<Attachment> CreateAttachment(Attachment attachment, OutlookResourceId eventId)
		{
			// A default UserId is used when no delegate user is named.
			return await CreateAttachment(attachment, eventId, new Users.UserId()).ConfigureAwait(false);
		}

		public async Task<Attachment> CreateAttachment(Attachment attachment, OutlookResourceId eventId, string delegateUser)
		{
			return await CreateAttachment(attachment, eventId, new Users.UserId(delegateUser)).ConfigureAwait(false);
		}

		public async Task<Attachment> CreateAttachment(Attachment attachment, OutlookResourceId eventId, Users.UserId userId)
		{
			return await AddAttachment(attachment, eventId, userId).ConfigureAwait(false);
		}

		private async Task<Attachment> AddAttachment(Attachment attachment, OutlookResourceId outlookResourceId, Users.UserId userId)
		{
			// The arguments are reordered, which selects the userId-first overload instead of
			// calling back into the eventId-last one.
			return await CreateAttachment(userId, attachment, outlookResourceId).ConfigureAwait(false);
		}
    }
}
