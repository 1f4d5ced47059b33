using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Create a mail folder in the root folder of the mailbox.
        /// </summary>
        /// <param name="mailFolder">Mail folder to create.</param>
        public async Task<MailFolder> CreateMailFolder(MailFolder mailFolder)
        {          
            return await this.CreateMailFolderInternal(mailFolder, null);
        }

        /// <summary>
        /// Create a mail folder in the root folder of the user's mailbox.
        /// </summary>
        /// <param name="mailFolder">Mail folder to create.</param>
        /// <param name="userId">User's mail folder.</param>
        public async Task<MailFolder> CreateMailFolder(MailFolder mailFolder, string userId)
        {
            // A null string is mapped to a null UserId, so passing null here behaves exactly like
            // the overload without a user.
            return await this.CreateMailFolderInternal(mailFolder, userId != null ? new UserId(userId) : null);
        }

        /// <summary>
        /// Create a mail folder in the root folder of the user's mailbox.
        /// </summary>
        /// <param name="mailFolder">Mail folder to create.</param>
        /// <param name="userId">User's mail folder.</param>
        public async Task<MailFolder> CreateMailFolder(MailFolder mailFolder, UserId userId)
        {
            return await this.CreateMailFolderInternal(mailFolder, userId);
        }     

        private async Task<MailFolder> CreateMailFolderInternal(MailFolder mailFolder, UserId userId)
        {
            string requestUrl = "me/mailFolders/";

            // A null userId targets the signed-in user through "me/". Otherwise the UserId's
            // string form is placed in the path, for example "users/u1/mailFolders/".
            if (userId != null)
            {
                requestUrl = "users/" + userId + "/mailFolders/";
            }

            // BaseUri and Version are prefixed to the relative path. ConfigureAwait(false) lets
            // the continuation run without returning to the caller's synchronization context.
            HttpResult result = await this.PostAsync(new System.Uri(BaseUri + Version + requestUrl), mailFolder.ToContent()).ConfigureAwait(false);

            MailFolder returnMailFolder = new MailFolder();

            // Only 201 Created loads the response. Any other status returns a new, empty
            // MailFolder rather than null, so callers must check its fields to detect failure.
            if (HttpStatusCode.Created == result.StatusCode)
            {
                returnMailFolder.Load(result.Value);
            }

            return returnMailFolder;
        }

        /// <summary>
        /// Create a child mail folder.
        /// </summary>
        /// <param name="displayName">mail folder name.</param>
        /// <param name="parentFolderId">Parent mail folder id.</param>    
        public async Task<MailFolder> CreateChildlMailFolder(string displayName, string parentFolderId)
        {
            // Only DisplayName is set on this folder; every other property keeps its default
            // value.
            MailFolder mailFolder = new MailFolder();
            mailFolder.DisplayName = displayName;

            return await this.CreateChildlMailFolderInternal(mailFolder, parentFolderId, null);
        }

        /// <summary>
        /// Create a child mail folder.
        /// </summary>
        /// <param name="displayName">mail folder name.</param>
        /// <param name="parentFolderId">Parent mail folder id.</param>    
        /// <param name="userId">User's mail folder.</param>
        public async Task<MailFolder> CreateChildlMailFolder(string displayName, string parentFolderId, string userId)
        {
            MailFolder mailFolder = new MailFolder();
            mailFolder.DisplayName = displayName;

            // Passing a null userId string maps to a null UserId and falls back to the signed-in
            // user's mailbox.
            return await this.CreateChildlMailFolderInternal(mailFolder, parentFolderId, userId != null ? new UserId(userId) : null);
        }

        /// <summary>
        /// Create a child mail folder.
        /// </summary>
        /// <param name="displayName">mail folder name.</param>
        /// <param name="parentFolderId">Parent mail folder id.</param>    
        /// <param name="userId">User's mail folder.</param>    
        public async Task<MailFolder> CreateChildlMailFolder(string displayName, string parentFolderId, UserId userId)
        {
            MailFolder mailFolder = new MailFolder();
            mailFolder.DisplayName = displayName;

            return await this.CreateChildlMailFolderInternal(mailFolder, parentFolderId, userId);
        }

        /// <summary>
        /// Create a child mail folder.
        /// </summary>
        /// <param name="mailFolder">mail folder to create.</param>
        /// <param name="parentFolderId">Parent mail folder id.</param>      
        public async Task<MailFolder> CreateChildlMailFolder(MailFolder mailFolder, string parentFolderId)
        {
            return await this.CreateChildlMailFolderInternal(mailFolder, parentFolderId, null);
        }

        /// <summary>
        /// Create a child mail folder.
        /// </summary>
        /// <param name="mailFolder">mail folder to create.</param>
        /// <param name="parentFolderId">Parent mail folder id.</param>      
        /// <param name="userId">User's mail folder.</param>
        public async Task<MailFolder> CreateChildlMailFolder(MailFolder mailFolder, string parentFolderId, string userId)
        {
            return await this.CreateChildlMailFolderInternal(mailFolder, parentFolderId, userId != null ? new UserId(userId) : null);
        }

        /// <summary>
        /// Create a child mail folder.
        /// </summary>
        /// <param name="mailFolder">mail folder to create.</param>
        /// <param name="parentFolderId">Parent mail folder id.</param>      
        /// <param name="userId">User's mail folder.</param>
        public async Task<MailFolder> CreateChildlMailFolder(MailFolder mailFolder, string parentFolderId, UserId userId)
        {
            return await this.CreateChildlMailFolderInternal(mailFolder, parentFolderId, userId);
        }

        private async Task<MailFolder> CreateChildlMailFolderInternal(MailFolder mailFolder, string parentFolderId, UserId userId)
        {
            // parentFolderId is inserted into the path as given. For parent "p1" and user "u1" the
            // path becomes "users/u1/mailFolders/p1/childFolders".
            string requestUrl = "me/mailFolders/" + parentFolderId + "/childFolders";

            if (userId != null)
            {
                requestUrl = "users/" + userId + "/mailFolders/" + parentFolderId + "/childFolders";
            }

            HttpResult result = await this.PostAsync(new System.Uri(BaseUri + Version + requestUrl), mailFolder.ToContent()).ConfigureAwait(false);

            MailFolder returnMailFolder = new MailFolder();

            // Only 201 Created fills the returned folder. On any other status the caller gets a
            // default-constructed MailFolder, never null and never an exception from this method.
            if (HttpStatusCode.Created == result.StatusCode)
            {
                returnMailFolder.Load(result.Value);
            }

            return returnMailFolder;
        }

        /// <summary>
        /// Create a new messageRule in the inbox folder.
        /// </summary>
        /// <param name="messageRule">Message rule to create.</param>
        public async Task<MessageRule> CreateMessageRule(MessageRule messageRule)
        {
            return await this.CreateMessageRuleInternal(messageRule, null);
        }

        /// <summary>
        /// Create a new messageRule in the inbox folder of the specified user.
        /// </summary>
        /// <param name="messageRule">Message rule to create.</param>
        /// <param name="userId">User's mail folder.</param>   
        public async Task<MessageRule> CreateMessageRule(MessageRule messageRule, string userId)
        {
            return await this.CreateMessageRuleInternal(messageRule, userId != null ? new UserId(userId) : null);
        }

        /// <summary>
        /// Create a new messageRule in the inbox folder of the specified user.
        /// </summary>
        /// <param name="messageRule">Message rule to create.</param>
        /// <param name="userId">User's mail folder.</param>      
        public async Task<MessageRule> CreateMessageRule(MessageRule messageRule, UserId userId)
        {
            return await this.CreateMessageRuleInternal(messageRule, userId);
        }

        private async Task<MessageRule> CreateMessageRuleInternal(MessageRule messageRule, UserId userId)
        {
            // Rules always live under the well-known inbox folder, so no folder id is taken. For
            // user "u1" the path is "users/u1/mailFolders/inbox/messageRules".
            string requestUrl = "me/mailFolders/inbox/messageRules";

            if (userId != null)
            {
                requestUrl = "users/" + userId + "/mailFolders/inbox/messageRules";
            }

            HttpResult result = await this.PostAsync(new System.Uri(BaseUri + Version + requestUrl), messageRule.ToContent()).ConfigureAwait(false);

            MessageRule returnMessageRule = new MessageRule();

            // Only 201 Created loads the response. On any other status an empty MessageRule is
            // returned, so an unset Id is how a caller sees that creation did not succeed.
            if (HttpStatusCode.Created == result.StatusCode)
            {
                returnMessageRule.Load(result.Value);
            }

            return returnMessageRule;
        }

        /// <summary>
        /// Update the properties of a messageRule object.
        /// </summary>
        /// <param name="messageRule">Message rule to update.</param>  
        public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule)
        {
            return await this.UpdateMessageRuleInternal(messageRule, null, null);
        }

        /// <summary>
        /// Update the properties of a messageRule object.
        /// </summary>
        /// <param name="messageRule">Message rule to update.</param>  
        /// <param name="propertyNames">Message rule's properties to update.</param>    
        public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule, IList<string> propertyNames)
        {
            return await this.UpdateMessageRuleInternal(messageRule, propertyNames, null);
        }

        /// <summary>
        /// Update the properties of a messageRule object.
        /// </summary>
        /// <param name="messageRule">Message rule to update.</param>
        /// <param name="userId">User's mail folder.</param>  
        public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule, string userId)
        {
            // No property list is given, so ToContent receives null for the update.
            return await this.UpdateMessageRuleInternal(messageRule, null, userId != null ? new UserId(userId) : null);
        }

        /// <summary>
        /// Update the properties of a messageRule object.
        /// </summary>
        /// <param name="messageRule">Message rule to update.</param>  
        /// <param name="propertyNames">Message rule's properties to update.</param>   
        /// <param name="userId">User's mail folder.</param> 
        public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule, IList<string> propertyNames, UserId userId)
        {
            return await this.UpdateMessageRuleInternal(messageRule, propertyNames, userId);
        }

        /// <summary>
        /// Update the properties of a messageRule object.
        /// </summary>
        /// <param name="messageRule">Message rule to update.</param>   
        /// <param name="userId">User's mail folder.</param> 
        public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule, UserId userId)
        {
            return await this.UpdateMessageRuleInternal(messageRule, null, userId);
        }

        private async Task<MessageRule> UpdateMessageRuleInternal(MessageRule messageRule, IList<string> propertyNames, UserId userId)
        {
            // messageRule.Id must already be set, because it becomes the last path segment. For Id
            // "r1" the path is "me/mailFolders/inbox/messageRules/r1".
            string requestUrl = "me/mailFolders/inbox/messageRules/" + messageRule.Id;

            if (userId != null)
            {
                requestUrl = "users/" + userId + "/mailFolders/inbox/messageRules/" + messageRule.Id;
            }

            // PATCH sends only what ToContent builds from propertyNames. The convenience overloads
            // pass null here, so they rely on ToContent's handling of a null list.
            HttpResult result = await this.PatchAsync(new System.Uri(BaseUri + Version + requestUrl), messageRule.ToContent(propertyNames)).ConfigureAwait(false);

            MessageRule returnMessageRule = new MessageRule();

            // An update succeeds only on 200 OK, not 201 or 204. On any other status the returned
            // rule is empty, while the server-side rule may or may not have changed.
            if (HttpStatusCode.OK == result.StatusCode)
            {
                returnMessageRule.Load(result.Value);
            }

            return returnMessageRule;
        }

        /// <summary>
        /// Delete a messageRule object.
        /// </summary>
        /// <param name="messageRuleId">Message rule to delete.</param>
        public async Task DeleteMessageRule(string messageRuleId)
        {
            await this.DeleteMessageRuleInternal(messageRuleId, null);
        }

        /// <summary>
        /// Delete a messageRule object.
        /// </summary>
        /// <param name="messageRuleId">Message rule to delete.</param>
        /// <param name="userId">User's mail folder.</param>
        public async Task DeleteMessageRule(string messageRuleId, string userId)
        {
            await this.DeleteMessageRuleInternal(messageRuleId, userId != null ? new UserId(userId) : null);
        }

        /// <summary>
        /// Delete a messageRule object.
        /// </summary>
        /// <param name="messageRuleId">Message rule to delete.</param>
        /// <param name="userId">User's mail folder.</param>
        public async Task DeleteMessageRule(string messageRuleId, UserId userId)
        {
            await this.DeleteMessageRuleInternal(messageRuleId, userId);
        }

        private async Task DeleteMessageRuleInternal(string messageRuleId, UserId userId)
        {
            // The rule id is appended as the final segment; the user branch differs only in the
            // "users/{id}/" prefix.
            string requestUrl = "me/mailFolders/inbox/messageRules/" + messageRuleId;

            if (userId != null)
            {
                requestUrl = "users/" + userId + "/mailFolders/inbox/messageRules/" + messageRuleId;
            }

            // The result is not inspected, so this method completes the same way whatever status
            // the server returns; no exception is raised here on a non-success response.
            HttpResult result = await this.DeleteAsync(new System.Uri(BaseUri + Version + requestUrl)).ConfigureAwait(false);
        }

        /// <summary>
        /// Get message rules defined for the Inbox folder.
        /// </summary>
        public async Task<IList<MessageRule>> GetMessageRules()
        {
            // Neither a query nor a user is given, so this selects the default listing for the
            // signed-in user.
            return await this.GetMessageRules(null, null);
        }

        /// <summary>
        /// Get message rules defined for the Inbox folder.
        /// </summary>
        /// <param name="query">OData query.</param>
        public async Task<IList<MessageRule>> GetMessageRules(QueryOptions.Query query)
        {
            return await this.GetMessageRules(query, null);
        }
    }
}
