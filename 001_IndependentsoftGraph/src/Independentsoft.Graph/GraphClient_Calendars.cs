using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Identity;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.DirectoryObjects;
using Independentsoft.Graph.Chats;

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
            url = _serviceRootUrl + "/users/" + UrlUtility.UrlPathEncode(userId) + "/calendars/" + UrlUtility.UrlPathEncode(calendarId);
        }
        else
        {
            url = _serviceRootUrl + "/me/calendars/" + UrlUtility.UrlPathEncode(calendarId);
        }

        await RefreshTokenIfExpired().ConfigureAwait(false);

        using HttpClient httpClient = CreateHttpClient();
        HttpResponseMessage response = await httpClient.GetAsync(new Uri(url)).ConfigureAwait(false);
        string? result = await ResponseHandler.GetResponse(response).ConfigureAwait(false);

        return Serializer.Deserialize<Calendar>(result);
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
        return await GetCalendar(calendarId, userId?.ToString()).ConfigureAwait(false);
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

        string url = _serviceRootUrl + "/groups/" + UrlUtility.UrlPathEncode(groupId) + "/calendar";

        await RefreshTokenIfExpired().ConfigureAwait(false);

        using HttpClient httpClient = CreateHttpClient();
        HttpResponseMessage response = await httpClient.GetAsync(new Uri(url)).ConfigureAwait(false);
        string? result = await ResponseHandler.GetResponse(response).ConfigureAwait(false);

        return Serializer.Deserialize<Calendar>(result);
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
            url = _serviceRootUrl + "/users/" + UrlUtility.UrlPathEncode(userId) + "/calendarGroups";
        }
        else
        {
            url = _serviceRootUrl + "/me/calendarGroups";
        }

        if (query != null)
        {
            url += query.ToString();
        }

        await RefreshTokenIfExpired().ConfigureAwait(false);

        using HttpClient httpClient = CreateHttpClient();
        HttpResponseMessage response = await httpClient.GetAsync(new Uri(url)).ConfigureAwait(false);
        string? result = await ResponseHandler.GetResponse(response).ConfigureAwait(false);

        ResponseWrapper<CalendarGroup> valueResponse = Serializer.Deserialize<ResponseWrapper<CalendarGroup>>(result) ?? new();
        return valueResponse.Value;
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
        return await GetCalendarGroups(userId.ToString(),query).ConfigureAwait(false);
    }

    /// <summary>
    /// Delete a calendar group.
    /// </summary>
    /// <param name="calendarGroupId">
    /// Required. The id of the calendar group to delete.
    /// </param>
    public async Task DeleteCalendarGroup(string calendarGroupId)
    {
        if (string.IsNullOrEmpty(calendarGroupId))
        {
            throw new ArgumentNullException(nameof(calendarGroupId));
        }

        string url = _serviceRootUrl + "/me/calendarGroups/" + UrlUtility.UrlPathEncode(calendarGroupId) + "";

        await RefreshTokenIfExpired().ConfigureAwait(false);

        using HttpClient httpClient = CreateHttpClient();
        HttpResponseMessage response = await httpClient.DeleteAsync(new Uri(url)).ConfigureAwait(false);
        _ = await ResponseHandler.GetResponse(response).ConfigureAwait(false);
    }
}
