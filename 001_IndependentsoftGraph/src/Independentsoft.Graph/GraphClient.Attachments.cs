using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>Get the attachments of a message, event, or post.</summary>
		/// <param name="id">The ID of the message, event, or post.</param>
		/// <param name="resourceId">Source type, such as User, Class or Team.</param>
		/// <exception cref="ODataException">An OData error has occurred.</exception>
		/// <exception cref="ArgumentNullException">One or more required parameters are null or empty.</exception>
		/// <exception cref="WebException">An error occurred while sending the request.</exception>>
		/// <returns>An Attachment object.</returns>
		public async Task<Attachment> GetAttachment(string id, OutlookResourceId resourceId, Query query)
		{
			return await GetAttachment(id, resourceId, null, query).ConfigureAwait(false);
		}

		/// <summary>Get the attachments of a message, event, or post.</summary>
		/// <param name="id">The ID of the message, event, or post.</param>
		/// <param name="resourceId">Source type, such as User, Class or Team.</param>
		/// <exception cref="ODataException">An OData error has occurred.</exception>
		/// <exception cref="ArgumentNullException">One or more required parameters are null or empty.</exception>
		/// <exception cref="WebException">An error occurred while sending the request.</exception>>
		/// <returns>An Attachment object.</returns>
		public async Task<Attachment> GetAttachment(string id, OutlookResourceId resourceId, ResourceId subsourceId)
		{
			return await GetAttachment(id, resourceId, subsourceId, null).ConfigureAwait(false);
		}

		/// <summary>Get the attachments of a message, event, or post.</summary>
		/// <param name="id">The ID of the message, event, or post.</param>
		/// <param name="resourceId">Source type, such as User, Class or Team.</param>
		/// <exception cref="ODataException">An OData error has occurred.</exception>
		/// <exception cref="ArgumentNullException">One or more required parameters are null or empty.</exception>
		/// <exception cref="WebException">An error occurred while sending the request.</exception>>
		/// <returns>An Attachment object.</returns>
		public async Task<Attachment> GetAttachment(string id, OutlookResourceId resourceId, ResourceId subsourceId, Query query)
		{
			return await GetAttachmentCore(id, resourceId, subsourceId, query).ConfigureAwait(false);
		}

		private async Task<Attachment> GetAttachmentCore(string id, OutlookResourceId resourceId, ResourceId subsourceId, Query query)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			if (resourceId == null)
			{
				throw new ArgumentNullException(nameof(resourceId));
			}

			string requestUrl = _serviceRootUrl + (subsourceId ?? new Users.UserId()).Path + resourceId.Path + "/attachments/" + id;

			if (query != null)
			{
				requestUrl += query.ToString();
			}

			Attachment result = null;
			string odataType;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream dataStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jo = (JsonObject)new JsonParser(new StreamReader(dataStream)).Parse();

							if (jo != null)
							{
								odataType = jo.GetStringValue("@odata.type");

								if (odataType == "#microsoft.graph.fileAttachment")
								{
									result = new FileAttachment(jo);
								}
								else if (odataType == "#microsoft.graph.itemAttachment")
								{
									result = new ItemAttachment(jo);
								}
								else if (odataType == "#microsoft.graph.referenceAttachment")
								{
									result = new ReferenceAttachment(jo);
								}
							}
						}
					}
					else
					{
						await OnRequestError(response, requestUrl, null).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

		/// <summary>Get the attachments of a message, event, or post.</summary>
		/// <param name="resourceId">Source type, such as User, Class or Team.</param>
		/// <exception cref="ODataException">An OData error has occurred.</exception>
		/// <exception cref="ArgumentNullException">One or more required parameters are null or empty.</exception>
		/// <exception cref="WebException">An error occurred while sending the request.</exception>>
		/// <returns>A list of Attachment objects.</returns>
		public async Task<IList<Attachment>> GetAttachments(OutlookResourceId resourceId)
		{
			return await GetAttachments(resourceId, null, null).ConfigureAwait(false);
		}

		/// <summary>Get the attachments of a message, event, or post.</summary>
		/// <param name="resourceId">Source type, such as User, Class or Team.</param>
		/// <exception cref="ODataException">An OData error has occurred.</exception>
		/// <exception cref="ArgumentNullException">One or more required parameters are null or empty.</exception>
		/// <exception cref="WebException">An error occurred while sending the request.</exception>>
		/// <returns>A list of Attachment objects.</returns>
		public async Task<IList<Attachment>> GetAttachments(OutlookResourceId resourceId, Query query)
		{
			return await GetAttachments(resourceId, null, query).ConfigureAwait(false);
		}

		/// <summary>Get the attachments of a message, event, or post.</summary>
		/// <param name="resourceId">Source type, such as User, Class or Team.</param>
		/// <exception cref="ODataException">An OData error has occurred.</exception>
		/// <exception cref="ArgumentNullException">One or more required parameters are null or empty.</exception>
		/// <exception cref="WebException">An error occurred while sending the request.</exception>>
		/// <returns>A list of Attachment objects.</returns>
		public async Task<IList<Attachment>> GetAttachments(OutlookResourceId resourceId, ResourceId subsourceId)
		{
			return await GetAttachments(resourceId, subsourceId, null).ConfigureAwait(false);
		}

		/// <summary>Get the attachments of a message, event, or post.</summary>
		/// <param name="resourceId">Source type, such as User, Class or Team.</param>
		/// <exception cref="ODataException">An OData error has occurred.</exception>
		/// <exception cref="ArgumentNullException">One or more required parameters are null or empty.</exception>
		/// <exception cref="WebException">An error occurred while sending the request.</exception>>
		/// <returns>A list of Attachment objects.</returns>
		public async Task<IList<Attachment>> GetAttachments(OutlookResourceId resourceId, ResourceId subsourceId, Query query)
		{
			return await GetAttachmentsCore(resourceId, subsourceId, query).ConfigureAwait(false);
		}

		private async Task<IList<Attachment>> GetAttachmentsCore(OutlookResourceId resourceId, ResourceId subsourceId, Query query)
		{
			if (resourceId == null)
			{
				throw new ArgumentNullException(nameof(resourceId));
			}

			string requestUrl = _serviceRootUrl + (subsourceId ?? new Users.UserId()).Path + resourceId.Path + "/attachments";

			if (query != null)
			{
				requestUrl += query.ToString();
			}

			IList<Attachment> result = null;
			string odataType;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream dataStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jo = (JsonObject)new JsonParser(new StreamReader(dataStream)).Parse();

							result = new List<Attachment>();

							if (jo != null)
							{
								IList<JsonValue> values = jo.GetArrayValues("value");

								if (values != null)
								{
									foreach (JsonObject item in values)
									{
										odataType = item.GetStringValue("@odata.type");

										if (odataType == "#microsoft.graph.fileAttachment")
										{
											result.Add(new FileAttachment(item));
										}
										else if (odataType == "#microsoft.graph.itemAttachment")
										{
											result.Add(new ItemAttachment(item));
										}
										else if (odataType == "#microsoft.graph.referenceAttachment")
										{
											result.Add(new ReferenceAttachment(item));
										}
									}
								}
							}
						}
					}
					else
					{
						await OnRequestError(response, requestUrl, null).ConfigureAwait(false);
					}
				}
			}

			return result;
		}
	}
}
