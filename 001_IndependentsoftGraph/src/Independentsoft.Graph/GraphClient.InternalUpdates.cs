/*
 * Sends PATCH requests to the Graph endpoints that update a group, a site list item and a user's
 * calendar event. Each method builds a URL from a helper, attaches a JSON body and sends it
 * through SendRequest. Group and event bodies come from the object's own ToUpdateJson with an
 * optional field list, while list item bodies are assembled here field by field. A non-success
 * status is passed to ThrowGraphException together with the URL and body. On success, the list
 * item and event methods parse the response into a new object, while the group update returns
 * nothing.
 */
using Independentsoft.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {      
        internal async Task UpdateGroup(Groups.Group group)
        {
            // Delegates with a null field list, so the choice of which properties get serialized
            // is left to ToUpdateJson.
            await UpdateGroup(group, null).ConfigureAwait(false);
        }

        internal async Task UpdateGroup(Groups.Group group, IList<string> fieldList)
        {
            await UpdateGroupHeader(group, fieldList).ConfigureAwait(false);
        }

        internal async Task UpdateGroupHeader(Groups.Group group, IList<string> fieldList)
        {
            // The check runs before group.Id is read, so a missing group raises
            // ArgumentNullException rather than NullReferenceException.
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            string url = GetGroupsUrl(group.Id);
            string content = group.ToUpdateJson(fieldList);

            using HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("Patch"), url);
            // The body is labeled application/json and encoded with the client's RequestEncoding,
            // matching the other update methods here.
            request.Content = new StringContent(content, RequestEncoding, "application/json");

            using HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false);

            // On success the response body is never read, because a group update returns no value.
            if (!response.IsSuccessStatusCode)
            {
                await ThrowGraphException(response, url, content).ConfigureAwait(false);
            }
        }

        internal async Task<Sites.ListItem> UpdateListItem(string sideAddress, string listId, string listItemId, IList<Sites.ListItemField> fieldList)
        {
            return await UpdateListItem(sideAddress, listId, listItemId, fieldList, null).ConfigureAwait(false);
        }

        internal async Task<Sites.ListItem> UpdateListItem(string sideAddress, string listId, string listItemId, IList<Sites.ListItemField> fieldList, ResourceId driveId)
        {
            return await UpdateListItemCore(sideAddress, listId, listItemId, fieldList, driveId).ConfigureAwait(false);
        }

        private async Task<Sites.ListItem> UpdateListItemCore(string sideAddress, string listId, string listItemId, IList<Sites.ListItemField> fieldList, ResourceId driveId)
        {
            Sites.ListItem listItem = new Sites.ListItem();
            string url;

            // A drive id routes the request to the list behind a document library, and listId is
            // ignored in that case. For example, drive "d1" and item "5" give the sites URL
            // followed by /drives/d1/list/items/5.
            if (driveId != null)
            {
                url = GetSitesUrl(sideAddress) + "/drives/" + driveId.Id + "/list/items/" + listItemId;
            }
            else
            {
                url = GetSitesUrl(sideAddress) + "/lists/" + listId + "/items/" + listItemId;
            }

            // The body wraps every field in a single "fields" object, so an empty field list
            // yields {"fields":{}}.
            StringBuilder contentBuilder = new StringBuilder();

            contentBuilder.Append("{\"fields\":{");

            for (int i = 0; i < fieldList.Count; i++)
            {
                // A comma goes before every field except the first, so two fields produce
                // {"fields":{"A":1,"B":"x"}}.
                if (i != 0)
                {
                    contentBuilder.Append(",");
                }

                Sites.ListItemField field = fieldList[i];

                if (field.Type == Sites.ListItemFieldType.String)
                {
                    // Only the string value passes through XmlHelper.EscapeJson; the field name is
                    // inserted as it stands.
                    contentBuilder.Append("\"" + field.Name + "\":\"" + XmlHelper.EscapeJson(field.StringValue) + "\"");
                }
                else if (field.Type == Sites.ListItemFieldType.Integer)
                {
                    contentBuilder.Append("\"" + field.Name + "\":" + ((int)field.IntegerValue));
                }
                else if (field.Type == Sites.ListItemFieldType.Decimal)
                {
                    // Invariant culture keeps a dot as the decimal separator, so 1.5 is written as
                    // 1.5 even under a culture that would print 1,5.
                    contentBuilder.Append("\"" + field.Name + "\":" + ((double)field.DecimalValue).ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else if (field.Type == Sites.ListItemFieldType.Boolean)
                {
                    // bool.ToString gives "True" or "False", and lowercasing turns these into the
                    // JSON literals true and false.
                    contentBuilder.Append("\"" + field.Name + "\":" + field.BooleanValue.ToString().ToLower());
                }
                else if (field.Type == Sites.ListItemFieldType.DateTime)
                {
                    // A DateTime field writes two properties: a "@odata.type" entry and the value
                    // itself, both converted to UTC with second precision and a Z suffix. The
                    // trailing comma here separates the first property from the second.
                    contentBuilder.Append("\"" + field.Name + "@odata.type\":\"/Date(" + field.DateTimeValue.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + ")/\",");
                    contentBuilder.Append("\"" + field.Name + "\":\"" + field.DateTimeValue.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "\"");
                }
            }

            contentBuilder.Append("}}");

            string content = contentBuilder.ToString();

            using HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("Patch"), url);
            request.Content = new StringContent(content, RequestEncoding, "application/json");

            using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The as cast yields null for a non-object root, in which case the empty
                        // ListItem created at the start is returned.
                        Json.Parser.JsonObject jsonObject = new Json.Parser.JsonParser((TextReader)new StreamReader(stream)).Parse() as Json.Parser.JsonObject;

                        if(jsonObject != null)
                        {
                            listItem = new Sites.ListItem(jsonObject);
                        }
                    }
                }
                else
                {
                    await ThrowGraphException(response, url, content).ConfigureAwait(false);
                }
            }

            return listItem;
        }

        internal async Task<Calendars.Event> UpdateEvent(Users.UserId user, Calendars.Event calendarEvent, IList<string> fieldList)
        {
            if (calendarEvent == null)
            {
                throw new ArgumentNullException("event");
            }

            string url = GetUsersUrl(user) + "/events/" + calendarEvent.Id;
            string content = calendarEvent.ToUpdateJson(fieldList);
            Calendars.Event updatedEvent = null;

            using HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("Patch"), url);
            request.Content = new StringContent(content, RequestEncoding, "application/json");

            using HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    // This cast is direct, unlike the list item path, so a non-object JSON root
                    // throws InvalidCastException.
                    Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser((TextReader)new StreamReader(stream)).Parse();

                    if (jsonObject != null)
                    {
                        updatedEvent = new Calendars.Event(jsonObject);
                    }
                }
            }
            else
            {
                await ThrowGraphException(response, url, content).ConfigureAwait(false);
            }

            // The result stays null unless a successful response parsed to a JSON object.
            return updatedEvent;
        }
    }
}
