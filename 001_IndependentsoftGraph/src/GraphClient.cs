using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>Get list of groups</summary>
        /// <returns>Groups list</returns>
        public async Task<IList<Group>> GetGroups()
        {
            return await GetGroups(null);
        }

        /// <summary>Get list of groups</summary>
        /// <param name="query">Query options</param>
        /// <returns>Groups list</returns>
        public async Task<IList<Group>> GetGroups(Query query)
        {
            return await GetGroupsInternal(query);
        }

        /// <summary>Get changed groups</summary>
        /// <returns>Group changes</returns>
        public async Task<GroupChanges> GetGroupChanges()
        {
            return await GetGroupChangesInternal(null, null);
        }

        /// <summary>Get changed groups</summary>
        /// <param name="nextLinkOrDeltaLink">Next link or delta link</param>
        /// <returns>Group changes</returns>
        public async Task<GroupChanges> GetGroupChanges(string nextLinkOrDeltaLink)
        {
            return await GetGroupChangesInternal(nextLinkOrDeltaLink, null);
        }

        /// <summary>Get changed groups</summary>
        /// <param name="query">Query options</param>
        /// <returns>Group changes</returns>
        public async Task<GroupChanges> GetGroupChanges(Query query)
        {
            return await GetGroupChangesInternal(null, query);
        }

        /// <summary>Get group</summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Group</returns>
        public async Task<Group> GetGroup(string groupId)
        {
            return await GetGroupInternal(groupId);
        }

        /// <summary>Get group direct owners</summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Directory object list</returns>
        public async Task<IList<DirectoryObject>> GetGroupOwners(string groupId)
        {
            return await GetGroupOwners(groupId, null);
        }

        /// <summary>Get group direct owners</summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="query">Query options</param>
        /// <returns>Directory object list</returns>
        public async Task<IList<DirectoryObject>> GetGroupOwners(string groupId, Query query)
        {
            return await GetGroupOwnersInternal(groupId, query);
        }

        /// <summary>Get group direct members</summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Group member list</returns>
        public async Task<IList<DirectoryObject>> GetGroupMembers(string groupId)
        {
            return await GetGroupMembers(groupId, null);
        }

        /// <summary>Get group direct members</summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="query">Query options</param>
        /// <returns>Group member list</returns>
        public async Task<IList<DirectoryObject>> GetGroupMembers(string groupId, Query query)
        {
            return await GetGroupMembersInternal(groupId, query);
        }

        /// <summary>Get groups the group is a member of</summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Group list</returns>
        public async Task<IList<DirectoryObject>> GetGroupMemberOf(string groupId)
        {
            return await GetGroupMemberOf(groupId, null);
        }

        /// <summary>Get groups the group is a member of</summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="query">Query options</param>
        /// <returns>Group list</returns>
        public async Task<IList<DirectoryObject>> GetGroupMemberOf(string groupId, Query query)
        {
            return await GetGroupMemberOfInternal(groupId, query);
        }

        /// <summary>Get all group transitive members</summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Directory object list</returns>
        public async Task<IList<DirectoryObject>> GetGroupTransitiveMembers(string groupId)
        {
            return await GetGroupTransitiveMembers(groupId, null);
        }

        /// <summary>Get all group transitive members</summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="query">Query options</param>
        /// <returns>Directory object list</returns>
        public async Task<IList<DirectoryObject>> GetGroupTransitiveMembers(string groupId, Query query)
        {
            return await GetGroupTransitiveMembersInternal(groupId, query);
        }

        /// <summary>Get groups the group is a transitive member of</summary>
        /// <param name="groupId">Group ID</param>
        /// <returns>Group list</returns>
        public async Task<IList<DirectoryObject>> GetGroupTransitiveMemberOf(string groupId)
        {
            return await GetGroupTransitiveMemberOf(groupId, null);
        }

        /// <summary>Get groups the group is a transitive member of</summary>
        /// <param name="groupId">Group ID</param>
        /// <param name="query">Query options</param>
        /// <returns>Group list</returns>
        public async Task<IList<DirectoryObject>> GetGroupTransitiveMemberOf(string groupId, Query query)
        {
            return await GetGroupTransitiveMemberOfInternal(groupId, query);
        }

        /// <summary>Get list of deleted groups</summary>
        /// <returns>Groups list</returns>
        public async Task<IList<Group>> GetDeletedGroups()
        {
            return await GetDeletedGroups(null);
        }

        /// <summary>Get list of deleted groups</summary>
        /// <param name="query">Query options</param>
        /// <returns>Groups list</returns>
        public async Task<IList<Group>> GetDeletedGroups(Query query)
        {
            return await GetDeletedGroupsInternal(query);
        }

        /// <summary>Create group</summary>
        /// <param name="group">Group to create</param>
        /// <returns>Group</returns>
        public async Task<Group> CreateGroup(Group group)
        {
            return await CreateGroupInternal(group);
        }
    }
}
