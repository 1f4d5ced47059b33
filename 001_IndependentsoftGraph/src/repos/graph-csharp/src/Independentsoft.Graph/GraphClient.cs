using System;
using System.Net.Http;
using System.Collections;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Independentsoft.Graph.Base;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {        
		
		
        public async Task DeleteDriveItem(string itemId, ResourceId resourceId)
        {
			await DeleteDriveItemAsync(itemId, resourceId);
		}
		
        #region Drive Items

        private async Task DeleteDriveItemAsync(string itemId, ResourceId resourceId)
        {
            string path = "drive/items/" + itemId;

            if (resourceId != null)
            {
                path = resourceId.ToPath() + "/drive/items/" + itemId;
            }

            await proxy.SendDeleteRestRequestAsync(path);
        }
		
        public async Task<DriveItem> GetDriveItem(string itemId)
        {
            return await GetDriveItem(itemId, null);
        }

        public async Task<DriveItem> GetDriveItem(string itemId, ResourceId resourceId)
        {
            return await GetDriveItemAsync(itemId, resourceId);
        }

        private async Task<DriveItem> GetDriveItemAsync(string itemId, ResourceId resourceId)
        {
            string path = "drive/items/" + itemId;

            if (resourceId != null)
            {
                path = resourceId.ToPath() + "/drive/items/" + itemId;
            }

            string content = await proxy.SendGetRestRequestAsync(path);

            return (DriveItem)JsonConvert.DeserializeObject(content, typeof(DriveItem));
        }

        public async Task<GetDriveItemsResponse> GetDriveItems()
        {
            return await GetDriveItemsAsync(null, null, null);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string itemId)
        {
            return await GetDriveItemsAsync(itemId, null, null);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(ResourceId resourceId)
        {
            return await GetDriveItemsAsync(null, resourceId, null);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(Query query)
        {
            return await GetDriveItemsAsync(null, null, query);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string itemId, Query query)
        {
            return await GetDriveItemsAsync(itemId, null, query);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(ResourceId resourceId, Query query)
        {
            return await GetDriveItemsAsync(null, resourceId, query);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string itemId, ResourceId resourceId)
        {
            return await GetDriveItemsAsync(itemId, resourceId, null);
        }

        public async Task<GetDriveItemsResponse> GetDriveItems(string itemId, ResourceId resourceId, Query query)
        {
            return await GetDriveItemsAsync(itemId, resourceId, query);
        }

        private async Task<GetDriveItemsResponse> GetDriveItemsAsync(string itemId, ResourceId resourceId, Query query)
        {
            string path = itemId != null ? "drive/items/" + itemId + "/children" : "drive/root/children";

            if (resourceId != null)
            {
                path = resourceId.ToPath() + "/" + path;
            }

            string content = await proxy.SendGetRestRequestAsync(path, query);

            return (GetDriveItemsResponse)JsonConvert.DeserializeObject(content, typeof(GetDriveItemsResponse));
        }
		
        public async Task<SearchDriveItemsResponse> SearchDriveItems(string searchText)
        {
            return await SearchDriveItemsAsync(searchText, null, null);
        }

        public async Task<SearchDriveItemsResponse> SearchDriveItems(string searchText, Query query)
        {
            return await SearchDriveItemsAsync(searchText, query, null);
        }

        public async Task<SearchDriveItemsResponse> SearchDriveItems(string searchText, ResourceId resourceId)
        {
            return await SearchDriveItems(searchText, null, resourceId);
        }

        public async Task<SearchDriveItemsResponse> SearchDriveItems(string searchText, Query query, ResourceId resourceId)
        {
            return await SearchDriveItemsAsync(searchText, query, resourceId);
        }

        private async Task<SearchDriveItemsResponse> SearchDriveItemsAsync(string searchText, Query query, ResourceId resourceId)
        {
            if (query == null)
            {
                query = new Query();
            }

            query.Add(new QueryParameter("search", "'" + searchText.ToEscapedODataString() + "'"));

            string path = "drive/search";

            if (resourceId != null)
            {
                path = resourceId.ToPath() + "/drive/search";
            }

            string content = await proxy.SendGetRestRequestAsync(path, query);

            return (SearchDriveItemsResponse)JsonConvert.DeserializeObject(content, typeof(SearchDriveItemsResponse));
        }

        public async Task<DriveItem> GetStandardDriveFolder(StandardDriveFolder standardDriveFolder)
        {
            return await GetStandardDriveFolderAsync(standardDriveFolder);
        }

        private async Task<DriveItem> GetStandardDriveFolderAsync(StandardDriveFolder standardDriveFolder)
        {
            string content = await proxy.SendGetRestRequestAsync("drive/special/" + standardDriveFolder.ToString().ToLower());

            return (DriveItem)JsonConvert.DeserializeObject(content, typeof(DriveItem));
        }

        public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder standardDriveFolder)
        {
            return await GetDriveItems(standardDriveFolder, null);
        }

        public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder standardDriveFolder, Query query)
        {
            return await GetStandardDriveFolderItemsAsync(standardDriveFolder, query);
        }

        private async Task<IList<DriveItem>> GetStandardDriveFolderItemsAsync(StandardDriveFolder standardDriveFolder, Query query)
        {
            string path = "drive/special/" + standardDriveFolder.ToString().ToLower() + "/children";

            string content = await proxy.SendGetRestRequestAsync(path, query);

            List<DriveItem> followedItems = new List<DriveItem>();

            JObject jsonObject = JObject.Parse(content);
            JArray jsonArray = (JArray)jsonObject["value"];

            if (jsonArray != null)
            {
                foreach (JObject item in jsonArray)
                {
                    followedItems.Add((DriveItem)JsonConvert.DeserializeObject(item.ToString(), typeof(DriveItem)));
                }
            }

            return followedItems;
        }

        public async Task<IList<DriveItem>> GetFollowedDriveItems()
        {
            return await GetFollowedDriveItemsAsync();
        }

        private async Task<IList<DriveItem>> GetFollowedDriveItemsAsync()
        {
            string content = await proxy.SendGetRestRequestAsync("me/drive/following");

            List<DriveItem> followedItems = new List<DriveItem>();

            JObject jsonObject = JObject.Parse(content);
            JArray jsonArray = (JArray)jsonObject["value"];

            if (jsonArray != null)
            {
                foreach (JObject item in jsonArray)
                {
                    followedItems.Add((DriveItem)JsonConvert.DeserializeObject(item.ToString(), typeof(DriveItem)));
                }
            }

            return followedItems;
        }

        public async Task<IList<DriveItem>> GetSharedDriveItems()
        {
            return await GetSharedDriveItemsAsync();
        }

        private async Task<IList<DriveItem>> GetSharedDriveItemsAsync()
        {
            string content = await proxy.SendGetRestRequestAsync("me/drive/sharedWithMe");

            List<DriveItem> sharedItems = new List<DriveItem>();

            JObject jsonObject = JObject.Parse(content);
            JArray jsonArray = (JArray)jsonObject["value"];

            if (jsonArray != null)
            {
                foreach (JObject item in jsonArray)
                {
                    sharedItems.Add((DriveItem)JsonConvert.DeserializeObject(item.ToString(), typeof(DriveItem)));
                }
            }

            return sharedItems;
        }
		
		#endregion
    }
}
