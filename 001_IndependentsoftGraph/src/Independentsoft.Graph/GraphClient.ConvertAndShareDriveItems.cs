/*
 * Wraps the item-conversion and sharing-permission endpoints of a drive item as async methods on
 * the client. Each public method is a thin overload pair that forwards to a private Execute
 * method, supplying null when no ResourceId is given. Each Execute method builds its URL from
 * GetDriveItemUrl plus a fixed suffix, sends it through SendAsync and hands any non-success
 * response to OnRequestError. JSON replies go through JsonParser and become SharingPermission
 * objects, while conversions return raw bytes or a stream.
 */
using Independentsoft.Graph.QueryOptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Independentsoft.Graph.Files;



namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		#region DriveItems

		#region ConvertDriveItem

		/// <summary>
		/// Both overloads share one implementation; passing null as resourceId leaves it to
		/// GetDriveItemUrl to decide how the item path is built.
		/// </summary>
		public async Task<byte[]> ConvertDriveItem(string itemId, string format)
		{
			return await ExecuteConvertDriveItem(itemId, format, null);
		}

		public async Task<byte[]> ConvertDriveItem(string itemId, string format, ResourceId resourceId)
		{
			return await ExecuteConvertDriveItem(itemId, format, resourceId);
		}

		#endregion //ConvertDriveItem

		#region ConvertDriveItemAsStream

		public async Task<Stream> ConvertDriveItemAsStream(string itemId, string format)
		{
			return await ExecuteConvertDriveItemAsStream(itemId, format, null);
		}

		public async Task<Stream> ConvertDriveItemAsStream(string itemId, string format, ResourceId resourceId)
		{
			return await ExecuteConvertDriveItemAsStream(itemId, format, resourceId);
		}

		#endregion //ConvertDriveItemAsStream

		#endregion DriveItems

		#region Sharing

		#region GetSharingPermission

		public async Task<SharingPermission> GetSharingPermission(string itemId, string permissionId)
		{
			return await ExecuteGetSharingPermission(itemId, permissionId, null);
		}

		public async Task<SharingPermission> GetSharingPermission(string itemId, string permissionId, ResourceId resourceId)
		{
			return await ExecuteGetSharingPermission(itemId, permissionId, resourceId);
		}

		#endregion //GetSharingPermission

		#region DeleteSharingPermission

		public async Task DeleteSharingPermission(string itemId, string permissionId)
		{
			await ExecuteDeleteSharingPermission(itemId, permissionId, null);
		}

		public async Task DeleteSharingPermission(string itemId, string permissionId, ResourceId resourceId)
		{
			await ExecuteDeleteSharingPermission(itemId, permissionId, resourceId);
		}

		#endregion //DeleteSharingPermission

		#region CreateSharingLink

		public async Task<SharingPermission> CreateSharingLink(SharingLink link, string itemId)
		{
			return await ExecuteCreateSharingLink(link, itemId, null);
		}

		public async Task<SharingPermission> CreateSharingLink(SharingLink link, string itemId, ResourceId resourceId)
		{
			return await ExecuteCreateSharingLink(link, itemId, resourceId);
		}

		#endregion //CreateSharingLink

		#region GetSharingPermissions

		public async Task<IList<SharingPermission>> GetSharingPermissions(string itemId)
		{
			return await ExecuteGetSharingPermissions(itemId, null);
		}

		public async Task<IList<SharingPermission>> GetSharingPermissions(string itemId, ResourceId resourceId)
		{
			return await ExecuteGetSharingPermissions(itemId, resourceId);
		}

		#endregion //GetSharingPermissions

		#endregion Sharing

		/// <summary>
		/// Builds on the stream variant and buffers the whole converted file in memory, so the
		/// result size is bounded only by available memory.
		/// </summary>
		private async Task<byte[]> ExecuteConvertDriveItem(string itemId, string format, ResourceId resourceId)
		{
			// The using block disposes the conversion stream once it has been copied, because the
			// stream variant leaves disposal to its caller.
			using (Stream stream = await ExecuteConvertDriveItemAsStream(itemId, format, resourceId))
			{
				MemoryStream memoryStream = new MemoryStream();
				await stream.CopyToAsync(memoryStream);
				// ToArray returns a copy holding exactly the bytes written, so an empty response
				// yields a zero-length array.
				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// For itemId "abc" and format "pdf", the URL is GetDriveItemUrl(resourceId, "abc") +
		/// "/content?format=pdf"; format is appended as given.
		/// </summary>
		private async Task<Stream> ExecuteConvertDriveItemAsStream(string itemId, string format, ResourceId resourceId)
		{
			string url = GetDriveItemUrl(resourceId, itemId) + "/content?format=" + format;

			// The response is not wrapped in using here because its content stream is returned to
			// the caller.
			HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url));

			if (!response.IsSuccessStatusCode)
			{
				// No request body is involved in a GET, so null is passed as the body argument.
				await OnRequestError(response, url, null);
			}

			return await response.Content.ReadAsStreamAsync();
		}

		private async Task<SharingPermission> ExecuteGetSharingPermission(string itemId, string permissionId, ResourceId resourceId)
		{
			string url = GetDriveItemUrl(resourceId, itemId) + "/permissions/" + permissionId;

			using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)))
			{
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, url, null);
				}

				// The parsed root is cast straight to JsonObject, so a reply whose root is not an
				// object fails at this cast.
				return new SharingPermission((Json.Parser.JsonObject)new Json.Parser.JsonParser(await response.Content.ReadAsStringAsync()).Parse());
			}
		}

		private async Task ExecuteDeleteSharingPermission(string itemId, string permissionId, ResourceId resourceId)
		{
			// Uses the same permission URL as the get operation, differing only in the DELETE
			// verb.
			string url = GetDriveItemUrl(resourceId, itemId) + "/permissions/" + permissionId;

			using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Delete, url)))
			{
				// The response content is never read; only the status code matters for a delete.
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, url, null);
				}
			}
		}

		private async Task<SharingPermission> ExecuteCreateSharingLink(SharingLink link, string itemId, ResourceId resourceId)
		{
			string url = GetDriveItemUrl(resourceId, itemId) + "/createLink";
			// The body is serialized before the request so the same text can be passed to
			// OnRequestError if the call fails.
			string body = link.ToCreateJson();

			// The body is sent as application/json using the client's RequestEncoding.
			using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(body, RequestEncoding, "application/json") }))
			{
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, url, body);
				}

				return new SharingPermission((Json.Parser.JsonObject)new Json.Parser.JsonParser(await response.Content.ReadAsStringAsync()).Parse());
			}
		}

		private async Task<IList<SharingPermission>> ExecuteGetSharingPermissions(string itemId, ResourceId resourceId)
		{
			string url = GetDriveItemUrl(resourceId, itemId) + "/permissions";
			// The list is created before the request, so a reply with an empty "value" array
			// returns an empty list.
			IList<SharingPermission> permissions = new List<SharingPermission>();

			using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)))
			{
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, url, null);
				}

				Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(await response.Content.ReadAsStringAsync()).Parse();

				// Each element of the "value" array is cast to JsonObject and wrapped as one
				// SharingPermission, preserving the reply's order.
				foreach (Json.Parser.JsonObject permission in jsonObject.GetArrayValues("value"))
				{
					permissions.Add(new SharingPermission(permission));
				}
			}

			return permissions;
		}
	}
}
