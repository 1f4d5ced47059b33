using Independentsoft.Graph.QueryOptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Serialization;



namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		#region DriveItems

		#region CopyDriveItem

		public async Task<string> CopyDriveItem(string itemId, string destinationName, ResourceId resourceId)
		{
			return await ExecuteCopyDriveItem(itemId, destinationName, default(ItemReference), resourceId);
		}

		public async Task<string> CopyDriveItem(string itemId, string destinationName, ItemReference destinationFolder, ResourceId resourceId)
		{
			return await ExecuteCopyDriveItem(itemId, destinationName, destinationFolder, resourceId);
		}

		#endregion //CopyDriveItem

		#region ConvertDriveItem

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

		#region GetDriveItemChanges

		public async Task<DriveItemChanges> GetDriveItemChanges()
		{
			return await ExecuteGetDriveItemChanges(null, null, null);
		}

		public async Task<DriveItemChanges> GetDriveItemChanges(string nextLinkOrDeltaLink)
		{
			return await ExecuteGetDriveItemChanges(nextLinkOrDeltaLink, null, null);
		}

		public async Task<DriveItemChanges> GetDriveItemChanges(ResourceId resourceId)
		{
			return await ExecuteGetDriveItemChanges(null, resourceId, null);
		}

		public async Task<DriveItemChanges> GetDriveItemChanges(Query query)
		{
			return await ExecuteGetDriveItemChanges(null, null, query);
		}

		public async Task<DriveItemChanges> GetDriveItemChanges(ResourceId resourceId, Query query)
		{
			return await ExecuteGetDriveItemChanges(null, resourceId, query);
		}

		#endregion //GetDriveItemChanges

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

		#region Drives

		#region CreateDriveItem

		public async Task<DriveItem> CreateDriveItem(string parentId, string fileName)
		{
			return await ExecuteCreateDriveItem(parentId, fileName, null);
		}

		public async Task<DriveItem> CreateDriveItem(string parentId, string fileName, byte[] content)
		{
			return await ExecuteCreateDriveItem(parentId, fileName, content, null);
		}

		#endregion #CreateDriveItem

		#endregion Drives
	}
}
