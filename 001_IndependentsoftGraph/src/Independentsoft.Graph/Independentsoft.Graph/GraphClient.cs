using System.Collections.Generic;
using System.Xml;
using System.Threading.Tasks;

using Independentsoft.Graph.Users;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Groups
        public async Task DeleteGroup(string groupId)
        {
            await Delete("/groups/" + groupId);
        }

        private async Task Delete(string uri)
        {
            await SendHttpDeleteWebRequest("https://graph.microsoft.com/v1.0" + uri, null);
        }

        public async Task UpdateGroup(Group group)
        {
            await Update(group, Group.GetPropertyNames());
        }

        public async Task UpdateGroup(Group group, IList<string> propertyNames)
        {
            await Update(group, propertyNames);
        }

        private async Task Update(Group item, IList<string> propertyNames)
        {
            await SendHttpPatchWebRequest("https://graph.microsoft.com/v1.0" + item.GetPath(), item.ToJson(propertyNames));
        }

        public async Task AddGroupOwner(string groupId)
        {
            await AddOwner("/groups/" + groupId, null);
        }

        public async Task AddGroupOwner(string groupId, string userId)
        {
            await AddOwner("/groups/" + groupId, new UserId(userId));
        }

        public async Task AddGroupOwner(string groupId, UserId userId)
        {
            await AddOwner("/groups/" + groupId, userId);
        }

        private async Task AddOwner(string uri, UserId userId)
        {
            OwnerRequest request = userId != null ? new OwnerRequest(userId) : new OwnerRequest();

            await SendHttpPostWebRequest("https://graph.microsoft.com/v1.0" + uri + "/owners/$ref", request.ToString());
        }

        public async Task AddGroupMember(string groupId, string memberId)
        {
            await AddMember("/groups/" + groupId, memberId);
        }

        private async Task AddMember(string uri, string memberId)
        {
            MemberRequest request = new MemberRequest("https://graph.microsoft.com/v1.0/directoryObjects/" + memberId);

            await SendHttpPostWebRequest("https://graph.microsoft.com/v1.0" + uri + "/members/$ref", request.ToString());
        }

        public async Task DeleteGroupMember(string groupId, string memberId)
        {
            await DeleteMember("/groups/" + groupId, memberId);
        }

        private async Task DeleteMember(string uri, string memberId)
        {
            await SendHttpDeleteWebRequest("https://graph.microsoft.com/v1.0" + uri + "/members/" + memberId + "/$ref", null);
        }

        public async Task DeleteGroupOwner(string groupId, string ownerId)
        {
            await DeleteOwner("/groups/" + groupId, ownerId);
        }

        private async Task DeleteOwner(string uri, string ownerId)
        {
            await SendHttpDeleteWebRequest("https://graph.microsoft.com/v1.0" + uri + "/owners/" + ownerId + "/$ref", null);
        }

        public async Task AddGroupToFavorite(string groupId)
        {
            await AddFavorite("/groups/" + groupId);
        }

        private async Task AddFavorite(string uri)
        {
            await SendHttpPostWebRequest("https://graph.microsoft.com/v1.0" + uri + "/addFavorite", null);
        }
        #endregion

        #region Files
        public async Task<AsyncJobStatus> GetStatusReport(string uri)
        {
            return await GetStatusReportAsync(uri);
        }

        private async Task<AsyncJobStatus> GetStatusReportAsync(string uri)
        {
            XmlDocument responseDocument = await SendHttpGetWebRequest(uri);

            if (responseDocument == null)
            {
                return null;
            }

            var reader = new AsyncJobStatusReader(responseDocument);

            return reader.Read();
        }

        public async Task<IList<ThumbnailSet>> GetDriveItemThumbnails(string itemId)
        {
            return await GetThumbnails(itemId, null);
        }

        public async Task<IList<ThumbnailSet>> GetDriveItemThumbnails(string itemId, ResourceId resourceId)
        {
            return await GetThumbnails(itemId, resourceId);
        }

        private async Task<IList<ThumbnailSet>> GetThumbnails(string itemId, ResourceId resourceId)
        {
            string resourcePath = resourceId != null ? resourceId.ToString() : "/me";

            XmlDocument responseDocument = await SendHttpGetWebRequest("https://graph.microsoft.com/v1.0" + resourcePath + "/drive/items/" + itemId + "/thumbnails");

            if (responseDocument == null)
            {
                return null;
            }

            var reader = new ThumbnailSetReader(responseDocument);

            return reader.Read();
        }

        #region Actions
        public async Task<DriveItem> SendSharingInvitation(SharingInvitationMessage message, string itemId)
        {
            return await SendSharingInvitation(message, itemId, null);
        }

        public async Task<DriveItem> SendSharingInvitation(SharingInvitationMessage message, string itemId, ResourceId resourceId)
        {
            return await SendSharingInvitationAsync(message, itemId, resourceId);
        }

        private async Task<DriveItem> SendSharingInvitationAsync(SharingInvitationMessage message, string itemId, ResourceId resourceId)
        {
            string resourcePath = resourceId != null ? resourceId.ToString() : "/me";

            XmlDocument responseDocument = await SendHttpPostWebRequest("https://graph.microsoft.com/v1.0" + resourcePath + "/drive/items/" + itemId + "/invite", message.ToString());

            if (responseDocument == null)
            {
                return null;
            }

            var reader = new DriveItemReader(responseDocument);

            return reader.Read();
        }
        #endregion

        #region Follow
        public async Task<DriveItem> FollowDriveItem(string itemId)
        {
            return await Follow(itemId, null);
        }

        public async Task<DriveItem> FollowDriveItem(string itemId, ResourceId resourceId)
        {
            return await Follow(itemId, resourceId);
        }

        private async Task<DriveItem> Follow(string itemId, ResourceId resourceId)
        {
            string resourcePath = resourceId != null ? resourceId.ToString() : "/me";

            XmlDocument responseDocument = await SendHttpPostWebRequest("https://graph.microsoft.com/v1.0" + resourcePath + "/drive/items/" + itemId + "/follow", null);

            if (responseDocument == null)
            {
                return null;
            }

            var reader = new DriveItemReader(responseDocument);

            return reader.Read();
        }
        #endregion

        #region Unfollow
        public async Task UnfollowDriveItem(string itemId)
        {
            await Unfollow(itemId, null);
        }

        public async Task UnfollowDriveItem(string itemId, ResourceId resourceId)
        {
            await Unfollow(itemId, resourceId);
        }

        private async Task Unfollow(string itemId, ResourceId resourceId)
        {
            string resourcePath = resourceId != null ? resourceId.ToString() : "/me";

            await SendHttpPostWebRequest("https://graph.microsoft.com/v1.0" + resourcePath + "/drive/items/" + itemId + "/unfollow", null);
        }
        #endregion

        #region CheckIn/CheckOut
        public async Task CheckInDriveItem(string itemId)
        {
            await CheckIn(itemId, null);
        }
        #endregion
        #endregion
    }
}
