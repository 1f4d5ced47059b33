using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private async Task DeleteCategory(string category, UserId userId)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }

            string url = GetUserRootUrl(userId) + "/me/outlook/masterCategories/" + category;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await HandleErrorAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a Category from the user.
        /// </summary>
        /// <param name="name">Name of the Category to delete.</param>
        public async Task DeleteOutlookCategory(string name)
        {
            await DeleteOutlookCategory(name, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes a Category from the user.
        /// </summary>
        /// <param name="name">Name of the Category to delete.</param>
        /// <param name="userId">The unique id of the user.</param>
        public async Task DeleteOutlookCategory(string name, string userId)
        {
            await DeleteOutlookCategory(name, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes a Category from the user.
        /// </summary>
        /// <param name="name">Name of the Category to delete.</param>
        /// <param name="userId">The unique id of the user.</param>
        public async Task DeleteOutlookCategory(string name, UserId userId)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            string url = GetUserUrl(userId) + "/outlook/masterCategories/" + name;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await HandleErrorAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a sharing permission for a Driveitem.
        /// </summary>
        /// <param name="id">The unique identifier of the item.</param>
        /// <param name="permissionId">The unique identifier of the permission.</param>
        public async Task DeleteSharingPermission(string id, string permissionId) 
        {
            await DeleteSharingPermission(id, permissionId, (ResourceId)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes a sharing permission for a Driveitem.
        /// </summary>
        /// <param name="id">The unique identifier of the item.</param>
        /// <param name="permissionId">The unique identifier of the permission.</param>
        public async Task DeleteSharingPermission(string id, string permissionId, ResourceId resourceId) 
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (permissionId == null)
            {
                throw new ArgumentNullException(nameof(permissionId));
            }

            string url = GetDriveItemUrl(resourceId, id) + "/permissions/" + permissionId;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await HandleErrorAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task DeleteSubscription(string id)
        {
            await DeleteSubscriptionCore(id).ConfigureAwait(false);
        }
    }
}
