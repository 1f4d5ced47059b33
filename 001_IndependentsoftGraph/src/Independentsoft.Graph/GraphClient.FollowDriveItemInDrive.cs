using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Http;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Allows to communicate with Microsoft Graph service
	/// </summary>
	public partial class GraphClient
	{
		/// <summary>
		/// Marks the item as followed by the signed-in user
		/// </summary>
		/// <param name="item">Drive item's identifier or path</param>
		/// <returns>A Task object representing the asynchronous operation. The result of Task object contains Drive Item object</returns>
		public async Task<Files.DriveItem> FollowDriveItem(string item)
		{
			return await FollowDriveItem(item, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Marks the item as followed by the signed-in user
		/// </summary>
		/// <param name="item">Drive item's identifier or path</param>
		/// <param name="drive">Drive's identifier</param>
		/// <returns>A Task object representing the asynchronous operation. The result of Task object contains Drive Item object</returns>
		public async Task<Files.DriveItem> FollowDriveItem(string item, ResourceId drive)
		{
			return await FollowDriveItemInternal(item, drive).ConfigureAwait(false); 
		}

		/// <summary>
		/// Marks the item as followed by the signed-in user
		/// </summary>
		/// <param name="item">Drive item's identifier or path</param>
		/// <param name="drive">Drive's identifier</param>
		/// <returns>A Task object representing the asynchronous operation. The result of Task object contains Drive Item object</returns>
		private async Task<Files.DriveItem> FollowDriveItemInternal(string item, ResourceId drive)
		{
			if (string.IsNullOrEmpty(item))
			{
				throw new ArgumentNullException("item");
			}

			Files.DriveItem result = null; 

			string address = GetBaseAddress();

			if (drive != null)
			{
				address += ("/drives/" + drive.ToString());
			}

			if (item.Length > 0)
			{
				if (item[0] != '/' && 
					!item.Equals("recent") && 
					!item.Equals("special/approot") && 
					!item.Equals("special/cameraroll") && 
					!item.Equals("special/music") && 
					!item.Equals("special/photos") && 
					!item.Equals("special/documents") && 
					!item.Equals("sharedWithMe"))
				{
					address += "/items/" + item;
				}
				else
				{
					address += (item);
					address = address.TrimEnd('/');
				}
			}
			else
			{
				address += "/items/root";
			}

			string jsonContent = "{\"data\":{  }}";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, address + "/follow"))
			{
				request.Content = new StringContent(jsonContent, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await AuthorizeMessage(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (json != null)
							{
								result = new Files.DriveItem(json);
							}
						}
					}
					else
					{
						await HandleErrorMessage(response, address, jsonContent).ConfigureAwait(false);
					}
				}
			}

			return result; 
		}
	}
}
