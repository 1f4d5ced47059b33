using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Chats;
using Independentsoft.Graph.Drives;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Onenotes;
using Independentsoft.Graph.People;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
        /// <summary>
        /// Updates the properties of a listItem object.
        /// </summary>
        /// <param name="id">The listItem ID.</param>
        /// <param name="listId">The list ID.</param>
        /// <param name="siteId">The site ID.</param>
        /// <param name="fields">The list of fields.</param>
        /// <param name="resourceId">The resource ID.</param>
        /// <returns>The updated listItem object.</returns>
        public async Task<ListItem> UpdateListItem(string id, string listId, string siteId, IList<ListItemField> fields, ResourceId resourceId)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (listId == null)
            {
                throw new ArgumentNullException(nameof(listId));
            }

            if (siteId == null)
            {
                throw new ArgumentNullException(nameof(siteId));
            }

            // An empty list is rejected with ArgumentNullException as well, so callers see the
            // same exception type for null and for zero fields.
            if (fields == null || fields.Count == 0)
            {
                throw new ArgumentNullException(nameof(fields));
            }

            // expand=fields asks for the item's field values in the response, which the ListItem
            // built below reads from.
            string url = GetServiceUrl(resourceId, siteId) + "/lists/" + listId + "/items/" + id + "?expand=fields";

            // A fresh ListItem holds only the given fields, so the PATCH body is built from these
            // fields alone.
            ListItem updatedListItem = new ListItem();

            foreach (ListItemField field in fields)
            {
                updatedListItem.Fields.Add(field);
            }

            string updateJson = updatedListItem.ToUpdateJson();

            ListItem structure = null;

            using HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), url);
            request.Content = new StringContent(updateJson, RequestEncoding, "application/json");

            using HttpResponseMessage response = await GetResponseAsync(request).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                using Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // The cast throws InvalidCastException if the body parses to anything other than a
                // JSON object; the null check below covers a parse result of null.
                JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                if (jsonObject != null)
                {
                    structure = new ListItem(jsonObject);
                }

                // Null when the body parsed to null.
                return structure;
            }
            else
            {
                // The request body is passed along with the URL so the error can report what was
                // sent.
                await ParseResponseErrorAsync(response, url, updateJson).ConfigureAwait(false);
            }

            // Reached only if ParseResponseErrorAsync returns without throwing; the result is then
            // null.
            return structure;
        }

        /// <summary>
        /// Updates the properties of a mailFolder object.
        /// </summary>
        /// <param name="folder">The mail folder object to update. The validation returns the ErrorInvalidProperty errors in case certain properties cannot be updated.</param>
        /// <returns>The updated mailFolder object.</returns>
        public async Task<MailFolder> UpdateMailFolder(MailFolder folder)
        {
            // Uses no field selection and a UserId built with no arguments.
            return await UpdateMailFolder(folder, null, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the properties of a mailFolder object.
        /// </summary>
        /// <param name="folder">The mail folder object to update. The validation returns the ErrorInvalidProperty errors in case certain properties cannot be updated.</param>
        /// <param name="fieldsToReturn">The list of fields to return. For example, use top=10 and $select=subject,replyTo . You can use it in combination with $filter, $orderby, $skip, and $top.</param>
        /// <returns>The updated mailFolder object.</returns>
        public async Task<MailFolder> UpdateMailFolder(MailFolder folder, IList<string> fieldsToReturn)
        {
            return await UpdateMailFolder(folder, fieldsToReturn, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the properties of a mailFolder object.
        /// </summary>
        /// <param name="folder">The mail folder object to update. The validation returns the ErrorInvalidProperty errors in case certain properties cannot be updated.</param>
        /// <param name="userId">The user ID.</param>
        /// <returns>The updated mailFolder object.</returns>
        public async Task<MailFolder> UpdateMailFolder(MailFolder folder, string userId)
        {
            // Wraps the string in a UserId and delegates with no field selection.
            return await UpdateMailFolder(folder, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the properties of a mailFolder object.
        /// </summary>
        /// <param name="folder">The mail folder object to update. The validation returns the ErrorInvalidProperty errors in case certain properties cannot be updated.</param>
        /// <param name="userId">The user ID.</param>
        /// <returns>The updated mailFolder object.</returns>
        public async Task<MailFolder> UpdateMailFolder(MailFolder folder, UserId userId)
        {
            return await UpdateMailFolder(folder, null, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the properties of a mailFolder object.
        /// </summary>
        /// <param name="folder">The mail folder object to update. The validation returns the ErrorInvalidProperty errors in case certain properties cannot be updated.</param>
        /// <param name="fieldsToReturn">The list of fields to return. For example, use top=10 and $select=subject,replyTo . You can use it in combination with $filter, $orderby, $skip, and $top.</param>
        /// <param name="userId">The user ID.</param>
        /// <returns>The updated mailFolder object.</returns>
        public async Task<MailFolder> UpdateMailFolder(MailFolder folder, IList<string>? fieldsToReturn, UserId userId)
        {
            if (folder == null)
            {
                throw new ArgumentNullException(nameof(folder));
            }

            // The Id is required because the request URL is built from it; the exception names the
            // folder parameter, not Id.
            if (folder.Id == null)
            {
                throw new ArgumentNullException(nameof(folder), "Id cannot be null.");
            }

            string url = GetServiceUrl(userId, folder.Id);
            // fieldsToReturn goes into the update JSON, not into the URL, so the URL depends only
            // on the user and the folder Id.
            string updateJson = folder.ToUpdateJson(fieldsToReturn);

            MailFolder? structure = null;

            using HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), url);
            request.Content = new StringContent(updateJson, RequestEncoding, "application/json");

            using HttpResponseMessage response = await GetResponseAsync(request).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                using Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // Same cast rule as the list item update: a non-object top-level value throws.
                JsonObject? jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                if (jsonObject != null)
                {
                    structure = new MailFolder(jsonObject);
                }

                // The null-forgiving operator hides a null result when the body parsed to null;
                // callers can still receive null.
                return structure!;
            }
            else
            {
                await ParseResponseErrorAsync(response, url, updateJson).ConfigureAwait(false);
            }

            // Reached only if ParseResponseErrorAsync returns without throwing, in which case null
            // is returned despite the non-nullable return type.
            return structure!;
        }    
	}
}
