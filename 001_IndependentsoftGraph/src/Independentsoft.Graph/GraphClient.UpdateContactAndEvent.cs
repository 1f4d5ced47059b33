/*
 * Updates a contact and an event on a user-scoped endpoint. UpdateContact hands off to
 * UpdateContactCore, which checks the contact and serializes only the chosen fields. It then sends
 * the request through SendRequest and parses a successful response body into a new Contact. Every
 * UpdateEvent overload ends up in the three-argument form, which passes control to
 * UpdateEventCore.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
	    public async Task<Contact> UpdateContact(Contact contact, IList<string> fieldsToSerialize, UserId userId)
	    {
		    return await UpdateContactCore(contact, fieldsToSerialize, userId).ConfigureAwait(false);
	    }

	    private async Task<Contact> UpdateContactCore(Contact contact, IList<string> fieldsToSerialize, UserId userId)
	    {
		    // A null contact throws ArgumentNullException, and a contact without an Id throws
		    // NullReferenceException, because the Id becomes the last segment of the URL.
		    if (contact == null)
		    {
			    throw new ArgumentNullException(StringTable.Get(18781));
		    }

		    if (contact.Id == null)
		    {
			    throw new NullReferenceException(StringTable.Get(16214));
		    }

		    // The URL is the user's base URL, then a fixed string-table segment, then the contact
		    // Id appended as it is.
		    string requestUrl = GetUserUrl(userId) + StringTable.Get(21092) + contact.Id;
		    // Only the names in fieldsToSerialize are passed to ToUpdateJson.
		    string json = contact.ToUpdateJson(fieldsToSerialize);
		    Contact result = null;

		    using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(StringTable.Get(15661)), requestUrl))
		    {
			    request.Content = new StringContent(json, RequestEncoding, StringTable.Get(20516));

			    using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
			    {
				    if (response.IsSuccessStatusCode)
				    {
					    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					    {
						    // The cast assumes the body parses to a JSON object; if the parse
						    // gives null, result stays null and a successful call returns null.
						    JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

						    if (jsonObject != null)
						    {
							    result = new Contact(jsonObject);
						    }
					    }
				    }
				    else
				    {
					    // On a non-success status, the URL and the JSON that was sent are passed
					    // to ThrowRequestException.
					    await ThrowRequestException(response, requestUrl, json).ConfigureAwait(false);
				    }
			    }
		    }

		    return result;
	    }

	    public async Task<Event> UpdateEvent(Event calendarEvent)
	    {
		    // Passes a null field list and a default UserId to the three-argument overload.
		    return await UpdateEvent(calendarEvent, null, new UserId()).ConfigureAwait(false);
	    }

	    public async Task<Event> UpdateEvent(Event message, IList<string> fieldsToSerialize)
	    {
		    return await UpdateEvent(message, fieldsToSerialize, new UserId()).ConfigureAwait(false);
	    }

	    public async Task<Event> UpdateEvent(Event message, string userId)
	    {
		    // Wraps the raw id string in a UserId and forwards it to the two-argument overload,
		    // which adds a null field list.
		    return await UpdateEvent(message, new UserId(userId)).ConfigureAwait(false);
	    }

	    public async Task<Event> UpdateEvent(Event calendarEvent, UserId userId)
	    {
		    return await UpdateEvent(calendarEvent, null, userId).ConfigureAwait(false);
	    }

	    public async Task<Event> UpdateEvent(Event calendarEvent, IList<string> fieldsToSerialize, UserId userId)
	    {
		    return await UpdateEventCore(calendarEvent, fieldsToSerialize, userId).ConfigureAwait(false);
	    }
    }
}
