using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents client that establishes a connection to MS Graph API service.
    /// </summary>
    public partial class GraphClient
    {
        #region UpdateOutlookCategory
        /// <summary>
        /// Update the properties of an Outlook category.
        /// </summary>
        /// <param name="category">Outlook category to update. Required.</param>
        /// <param name="userId">User id.</param>
        /// <returns>Outlook category.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<OutlookCategory> UpdateOutlookCategory(OutlookCategory category, UserId userId)
        {
            return await InvokeUpdateOutlookCategory(category, null, userId);
        }

        /// <summary>
        /// Update the properties of an Outlook category.
        /// </summary>
        /// <param name="category">Outlook category to update. Required.</param>
        /// <param name="propertyNames">Property name array.</param>
        /// <param name="userId">User id.</param>
        /// <returns>Outlook category.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<OutlookCategory> UpdateOutlookCategory(OutlookCategory category, IList<string> propertyNames, UserId userId)
        {
            return await InvokeUpdateOutlookCategory(category, propertyNames, userId);
        }

        private async Task<OutlookCategory> InvokeUpdateOutlookCategory(OutlookCategory category, IList<string> propertyNames, UserId userId)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }

            string path = userId == null ? "/me/outlook/masterCategories" : "/users(" + userId.Id + ")/outlook/masterCategories";

            if (!string.IsNullOrEmpty(category.Id))
            {
                path += "/" + category.Id;
            }

            string queryOptions = QueryOptionUtil.BuildQueryOptionString(propertyNames);

            string url = Uri.EscapeUriString(apiEndpoint + path + queryOptions);
            string content = ODataJsonUtil.GetApiRowContent(category.ToJsonString(apiType));

            GraphResponse response = await InvokePatchRequest(url, content).ConfigureAwait(false);

            string jsonItem = response.Content;

            OutlookCategory result = new OutlookCategory();

            result.Load(jsonItem, apiType);

            return result;
        }
        #endregion

        #region DeleteOutlookCategory
        /// <summary>
        /// Delete an Outlook category in the signed-in user's mailbox.
        /// </summary>
        /// <param name="categoryId">Outlook category id. Required.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task DeleteOutlookCategory(string categoryId)
        {
            await InvokeDeleteOutlookCategory(categoryId, null);
        }

        /// <summary>
        /// Delete an Outlook category in the signed-in user's mailbox.
        /// </summary>
        /// <param name="categoryId">Outlook category id. Required.</param>
        /// <param name="userId">User id.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task DeleteOutlookCategory(string categoryId, string userId)
        {
            await InvokeDeleteOutlookCategory(categoryId, new UserId(userId));
        }

        /// <summary>
        /// Delete an Outlook category in the signed-in user's mailbox.
        /// </summary>
        /// <param name="categoryId">Outlook category id. Required.</param>
        /// <param name="userId">User id.</param>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task DeleteOutlookCategory(string categoryId, UserId userId)
        {
            await InvokeDeleteOutlookCategory(categoryId, userId);
        }

        private async Task InvokeDeleteOutlookCategory(string categoryId, UserId userId)
        {
            if (string.IsNullOrEmpty(categoryId))
            {
                throw new ArgumentNullException(nameof(categoryId));
            }

            var path = userId == null ? "/me/outlook/masterCategories/" + categoryId : "/users(" + userId.Id + ")/outlook/masterCategories/" + categoryId;
          
            string url = Uri.EscapeUriString(apiEndpoint + path);
            await InvokeDeleteRequest(url).ConfigureAwait(false);
        }
        #endregion

        #region GetOutlookCategories
        /// <summary>
        /// Get the collection of Outlook categories defined for a user's mailbox.
        /// </summary>
        /// <returns>Outlook category collection.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<IList<OutlookCategory>> GetOutlookCategories()
        {
            return await InvokeGetOutlookCategories(null, null);
        }

        /// <summary>
        /// Get the collection of Outlook categories defined for a user's mailbox.
        /// </summary>
        /// <param name="query">Query options.</param>
        /// <returns>Outlook category collection.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<IList<OutlookCategory>> GetOutlookCategories(QueryOptions.Query query)
        {
            return await InvokeGetOutlookCategories(null, query);
        }

        /// <summary>
        /// Get the collection of Outlook categories defined for a user's mailbox.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>Outlook category collection.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<IList<OutlookCategory>> GetOutlookCategories(string userId)
        {
            return await InvokeGetOutlookCategories(new UserId(userId), null);
        }

        /// <summary>
        /// Get the collection of Outlook categories defined for a user's mailbox.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>Outlook category collection.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<IList<OutlookCategory>> GetOutlookCategories(UserId userId)
        {
            return await InvokeGetOutlookCategories(userId, null);
        }

        /// <summary>
        /// Get the collection of Outlook categories defined for a user's mailbox.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <param name="query">Query options.</param>
        /// <returns>Outlook category collection.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<IList<OutlookCategory>> GetOutlookCategories(string userId, QueryOptions.Query query)
        {
            return await InvokeGetOutlookCategories(new UserId(userId), query);
        }

        /// <summary>
        /// Get the collection of Outlook categories defined for a user's mailbox.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <param name="query">Query options.</param>
        /// <returns>Outlook category collection.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<IList<OutlookCategory>> GetOutlookCategories(UserId userId, QueryOptions.Query query)
        {
            return await InvokeGetOutlookCategories(userId, query);
        }


        private async Task<IList<OutlookCategory>> InvokeGetOutlookCategories(UserId userId, QueryOptions.Query query)
        {
            List<OutlookCategory> categories = new List<OutlookCategory>();

            var path = userId == null ? "/me/outlook/masterCategories" : "/users(" + userId.Id + ")/outlook/masterCategories";
          
            string queryOptions = QueryOptionUtil.BuildQueryOptionString(query);

            string url = Uri.EscapeUriString(apiEndpoint + path + queryOptions);

            GraphResponse response = await InvokeGetRequest(url).ConfigureAwait(false);


            JsonCollectionReader reader = new JsonCollectionReader(response.Content);
            long countValue = -1;

            while (await reader.ReadAsync())
            {
                if (reader.TokenType == JsonCollectionReader.PropertyToken)
                {
                    switch (reader.Value)
                    {
                        case "@odata.nextLink":
                            {
                                await reader.ReadAsync().ConfigureAwait(false);
                                nextLink = reader.Value;
                                break;
                            }
                        case "@odata.deltaLink":
                            {
                                await reader.ReadAsync().ConfigureAwait(false);
                                deltaLink = reader.Value;
                                break;
                            }
                        case "@odata.count":
                            {
                                await reader.ReadAsync().ConfigureAwait(false);
                                countValue = Convert.ToInt64(reader.Value);
                                break;
                            }
                        case "@odata.context":
                            {
                                await reader.ReadAsync().ConfigureAwait(false);

                                string value = reader.Value;

                                if (value != null)
                                {
                                    context = new OutlookCategoryContext(value);
                                }

                                break;
                            }
                        case "value":
                            {
                                if (await reader.ReadAsync().ConfigureAwait(false))
                                {
                                    if (reader.TokenType == JsonCollectionReader.ArrayToken)
                                    {
                                        while (await reader.ReadAsync().ConfigureAwait(false))
                                        {
                                            if (reader.TokenType == JsonCollectionReader.EndArrayToken)
                                            {
                                                break;
                                            }

                                            OutlookCategory item = new OutlookCategory();

                                            await ODataCollectionUtil.ReadJsonItem(reader, item, apiType).ConfigureAwait(false);
                                    
                                            categories.Add(item);
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
            }

            if (countValue > -1)
            {
                this.count = countValue;
            }
            else
            {
                count = -1;
            }

            return categories;
        }
        #endregion

        #region GetOutlookCategory
        /// <summary>
        /// Get an Outlook category in the signed-in user's default mailbox.
        /// </summary>
        /// <param name="categoryId">Outlook category id. Required.</param>
        /// <returns>Outlook category.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<OutlookCategory> GetOutlookCategory(string categoryId)
        {
            return await InvokeGetOutlookCategory(categoryId, null);
        }

        /// <summary>
        /// Get an Outlook category in a user's mailbox.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <param name="categoryId">Outlook category id. Required.</param>
        /// <returns>Outlook category.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<OutlookCategory> GetOutlookCategory(string categoryId, string userId)
        {
            return await InvokeGetOutlookCategory(categoryId, new UserId(userId));
        }

        /// <summary>
        /// Get an Outlook category in a user's mailbox.
        /// </summary>
        /// <param name="userId">User Id.</param>
        /// <param name="categoryId">Outlook category id. Required.</param>
        /// <returns>Outlook category.</returns>
        /// <exception cref="ODataException">OData returns an error.</exception>
        /// <exception cref="InvalidOperationException">There is a problem in the protocol.</exception>
        /// <exception cref="ConnectionException">There is a problem in the connection.</exception>
        /// <exception cref="AuthenticationException">There is a problem with the authentication.</exception>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        public async Task<OutlookCategory> GetOutlookCategory(string categoryId, UserId userId)
        {
            return await InvokeGetOutlookCategory(categoryId, userId);
        }

        private async Task<OutlookCategory> InvokeGetOutlookCategory(string categoryId, UserId userId)
        {
            if (string.IsNullOrEmpty(categoryId))
            {
                throw new ArgumentNullException(nameof(categoryId));
            }

            var path = userId == null ? "/me/outlook/masterCategories/" + categoryId : "/users(" + userId.Id + ")/outlook/masterCategories/" + categoryId;

            string url = Uri.EscapeUriString(apiEndpoint + path);

            GraphResponse response = await InvokeGetRequest(url).ConfigureAwait(false);

            string jsonItem = response.Content;

            OutlookCategory result = new OutlookCategory();

            result.Load(jsonItem, apiType);

            return result;
        }
        #endregion

    }
}
