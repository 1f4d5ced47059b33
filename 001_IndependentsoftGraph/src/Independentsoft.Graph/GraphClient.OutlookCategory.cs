using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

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
            // A null property list means no $select option is added to the request.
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

            // A null userId is replaced by a default UserId, so that object's Path alone decides
            // whose master category list is addressed.
            string path = (userId ?? new UserId()).Path + "/outlook/masterCategories";

            // Without an Id the PATCH goes to the masterCategories collection itself, with no id
            // segment appended.
            if (!string.IsNullOrEmpty(category.Id))
            {
                path += "/" + category.Id;
            }

            // Adds $select only for a non-empty list, e.g. ["displayName","color"] gives
            // "?$select=displayName,color". The same list is also handed to ToUpdateJson.
            string queryOptions = propertyNames != null && propertyNames.Count > 0 ? "?$select=" + string.Join(",", propertyNames) : "";

            // The escape covers the appended category id and the query string as well as the root
            // URL.
            string url = Uri.EscapeUriString(_serviceRootUrl + path + queryOptions);
            string content = category.ToUpdateJson(propertyNames);

            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = new StringContent(content, RequestEncoding, "application/json") }).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                // Reading and parsing below run only if OnRequestError returns.
                await OnRequestError(response, url, content).ConfigureAwait(false);
            }

            string jsonItem = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            // The explicit cast throws InvalidCastException if the parsed body is not a
            // JsonObject.
            OutlookCategory result = new OutlookCategory((JsonObject)new JsonParser(jsonItem).Parse());

            return result;
        }
        #endregion

        #region CreateOutlookCategory
        /// <summary>
        /// Posts the category's create JSON to the user's masterCategories collection and returns a
        /// new object built from the response, not the argument passed in.
        /// </summary>
        private async Task<OutlookCategory> ExecuteCreateOutlookCategory(OutlookCategory category, UserId userId)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }

            // A null userId falls back to a default UserId here too.
            string url = _serviceRootUrl + (userId ?? new UserId()).Path + "/outlook/masterCategories";
            string content = category.ToCreateJson();

            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(content, RequestEncoding, "application/json") }).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, content).ConfigureAwait(false);
            }

            string jsonItem = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            return new OutlookCategory((JsonObject)new JsonParser(jsonItem).Parse());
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
            // A null UserId is passed on, so the default UserId's path is used.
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
            // A null string still yields a non-null UserId, so the default-UserId fallback in
            // InvokeDeleteOutlookCategory is skipped and the path comes from UserId(null).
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
            // An empty id is rejected just like null, with ArgumentNullException. Otherwise the
            // DELETE would target the collection path.
            if (string.IsNullOrEmpty(categoryId))
            {
                throw new ArgumentNullException(nameof(categoryId));
            }

            var path = (userId ?? new UserId()).Path + "/outlook/masterCategories/" + categoryId;
          
            string url = Uri.EscapeUriString(_serviceRootUrl + path);
            // On success the response body is not read; the method just completes.
            HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Delete, url)).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                // Null content is passed because a DELETE request carries no body.
                await OnRequestError(response, url, null).ConfigureAwait(false);
            }
        }
        #endregion


    }
}
