using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web;
using System.Net.Http.Headers;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph;

public partial class GraphClient
{
    /// <summary>
    /// Get the properties and relationships of a calendar.
    /// </summary>
    /// <param name="calendarId">
    /// Required. The id of the calendar.
    /// </param>
    /// <returns>A <see cref="Calendar"/>.</returns>
    public async Task<Calendar?> GetCalendar(string calendarId)
    {
        return await GetCalendar(calendarId, (string?)null).ConfigureAwait(false);
    }

    /// <summary>
    /// Get the properties and relationships of a calendar.
    /// </summary>
    /// <param name="calendarId">
    /// Required. The id of the calendar.
    /// </param>
    /// <param name="userId">
    /// Required. The userId.
    /// </param>
    /// <returns>A <see cref="Calendar"/>.</returns>
    public async Task<Calendar?> GetCalendar(string calendarId, string? userId)
    {
        if (string.IsNullOrEmpty(calendarId))
        {
            throw new ArgumentNullException(nameof(calendarId));
        }

        string url;

        if (userId != null)
        {
            url = _serviceRootUrl + "/users/" + HttpUtility.UrlPathEncode(userId) + "/calendars/" + HttpUtility.UrlPathEncode(calendarId);
        }
        else
        {
            url = _serviceRootUrl + "/me/calendars/" + HttpUtility.UrlPathEncode(calendarId);
        }

        HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, new Uri(url))).ConfigureAwait(false);

        if (!response.IsSuccessStatusCode)
        {
            await OnRequestError(response, url, null).ConfigureAwait(false);
        }

        string? result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        return new Calendar((Json.Parser.JsonObject)new Json.Parser.JsonParser(result).Parse());
    }

    /// <summary>
    /// Get the properties and relationships of a calendar.
    /// </summary>
    /// <param name="calendarId">
    /// Required. The id of the calendar.
    /// </param>
    /// <param name="userId">
    /// Required. The userId.
    /// </param>
    /// <returns>A <see cref="Calendar"/>.</returns>
    public async Task<Calendar?> GetCalendar(string calendarId, UserId userId)
    {
        return await GetCalendar(calendarId, userId?.Id).ConfigureAwait(false);
    }

    /// <summary>
    /// Get the properties and relationships of a calendar.
    /// </summary>
    /// <param name="groupId">
    /// Required. The id of the calendar.
    /// </param>
    /// <returns>A <see cref="Calendar"/>.</returns>
    public async Task<Calendar?> GetGroupCalendar(string groupId)
    {
        if (string.IsNullOrEmpty(groupId))
        {
            throw new ArgumentNullException(nameof(groupId));
        }

        string url = _serviceRootUrl + "/groups/" + HttpUtility.UrlPathEncode(groupId) + "/calendar";

        HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, new Uri(url))).ConfigureAwait(false);

        if (!response.IsSuccessStatusCode)
        {
            await OnRequestError(response, url, null).ConfigureAwait(false);
        }

        string? result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        return new Calendar((Json.Parser.JsonObject)new Json.Parser.JsonParser(result).Parse());
    }

    /// <summary>
    /// Get all calendar groups in a user's mailbox.
    /// </summary>
    /// <returns>A <see cref="IList{CalendarGroup}"/>.</returns>
    public async Task<IList<CalendarGroup>> GetCalendarGroups()
    {
        return await GetCalendarGroups((Query?)null).ConfigureAwait(false);
    }

    /// <summary>
    /// Get all calendar groups in a user's mailbox.
    /// </summary>
    /// <param name="query">
    /// The query options to use.
    /// </param>
    /// <returns>A <see cref="IList{CalendarGroup}"/>.</returns>
    public async Task<IList<CalendarGroup>> GetCalendarGroups(Query query)
    {
        return await GetCalendarGroups((string?)null, query).ConfigureAwait(false);
    }

    /// <summary>
    /// Get all calendar groups in a user's mailbox.
    /// </summary>
    /// <param name="userId">
    /// Required. The userId. Default is me.
    /// </param>
    /// <returns>A <see cref="IList{CalendarGroup}"/>.</returns>
    public async Task<IList<CalendarGroup>> GetCalendarGroups(string? userId)
    {
        return await GetCalendarGroups(userId, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Get all calendar groups in a user's mailbox.
    /// </summary>
    /// <param name="userId">
    /// Required. The userId. Default is me.
    /// </param>
    /// <param name="query">
    /// The query options to use.
    /// </param>
    /// <returns>A <see cref="IList{CalendarGroup}"/>.</returns>
    public async Task<IList<CalendarGroup>> GetCalendarGroups(string? userId, Query query)
    {
        string url;
        if (userId != null)
        {
            url = _serviceRootUrl + "/users/" + HttpUtility.UrlPathEncode(userId) + "/calendarGroups";
        }
        else
        {
            url = _serviceRootUrl + "/me/calendarGroups";
        }

        if (query != null)
        {
            url += query.ToString();
        }

        HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, new Uri(url))).ConfigureAwait(false);

        if (!response.IsSuccessStatusCode)
        {
            await OnRequestError(response, url, null).ConfigureAwait(false);
        }

        string? result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        IList<CalendarGroup> valueResponse = new List<CalendarGroup>();

        foreach (Json.Parser.JsonObject item in ((Json.Parser.JsonObject)new Json.Parser.JsonParser(result).Parse()).GetArrayValues("value"))
        {
            valueResponse.Add(new CalendarGroup(item));
        }

        return valueResponse;
    }

    /// <summary>
    /// Get all calendar groups in a user's mailbox.
    /// </summary>
    /// <param name="userId">
    /// Required. The userId. Default is me.
    /// </param>
    /// <returns>A <see cref="IList{CalendarGroup}"/>.</returns>
    public async Task<IList<CalendarGroup>> GetCalendarGroups(UserId userId)
    {
        return await GetCalendarGroups(userId, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Get all calendar groups in a user's mailbox.
    /// </summary>
    /// <param name="userId">
    /// Required. The userId. Default is me.
    /// </param>
    /// <param name="query">
    /// The query options to use.
    /// </param>
    /// <returns>A <see cref="IList{CalendarGroup}"/>.</returns>
    public async Task<IList<CalendarGroup>> GetCalendarGroups(UserId userId, Query query)
    {
        return await GetCalendarGroups(userId.Id,query).ConfigureAwait(false);
    }
}
