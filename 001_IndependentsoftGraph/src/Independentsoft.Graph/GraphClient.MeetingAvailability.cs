using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Security.Policy;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Directory;
using Independentsoft.Graph.DirectoryObjects;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Chats;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.OnlineMeetings;
using Independentsoft.Graph.SchemaExtensions;
using Independentsoft.Graph.HttpProvider;
using Independentsoft.Graph.Organizations;
using Independentsoft.Graph.Identity;
using Independentsoft.Graph.Applications;
using System.Net.Http.Headers;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Search;
using Independentsoft.Graph.Authentication;

using Independentsoft.Graph.Devices;
using Independentsoft.Graph.Subscriptions;
using Independentsoft.Graph.Notifications;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Planner;
using Independentsoft.Graph.Insights;

namespace Independentsoft.Graph;

public partial class GraphClient
{
    /// <summary>
    /// Get a collection of free/busy availability information for a collection of users, distributionLists, or resources (rooms or equipment) for a specified time period.
    /// </summary>
    /// <param name="schedules">
    /// Required. A collection of SMTP addresses of users, distributionLists, or resources to get availability information for. Limited to 20 email addresses. A maximum of 20 distributionlists can be included in the collection. The collection can include a maximum of 100 entries if combined users, distributionLists and resources.
    /// </param>
    /// <param name="start">
    /// Required. The period's start time represented using the dateTimeTimeZone type.
    /// </param>
    /// <param name="end">
    /// Required. The period's end time represented using the dateTimeTimeZone type.
    /// </param>
    /// <param name="availabilityViewInterval">
    ///  Represents time in minutes of the slot the availability view represents. For example, for one-hour interval slots, set this parameter to 60. Example: 30. If not included, default value is 30. Valid values are 5, 6, 10, 15, 30, 60, 180, 360, 720, and 1440.
    /// </param>
    /// <returns>A <see cref="IList{ScheduleInformation}"/>.</returns>
    public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone start, DateTimeTimeZone end, int availabilityViewInterval)
    {
        return await GetSchedule(schedules, start, end, availabilityViewInterval, (string?)null).ConfigureAwait(false);
    }

    /// <summary>
    /// Get a collection of free/busy availability information for a collection of users, distributionLists, or resources (rooms or equipment) for a specified time period.
    /// </summary>
    /// <param name="schedules">
    /// Required. A collection of SMTP addresses of users, distributionLists, or resources to get availability information for. Limited to 20 email addresses. A maximum of 20 distributionlists can be included in the collection. The collection can include a maximum of 100 entries if combined users, distributionLists and resources.
    /// </param>
    /// <param name="start">
    /// Required. The period's start time represented using the dateTimeTimeZone type.
    /// </param>
    /// <param name="end">
    /// Required. The period's end time represented using the dateTimeTimeZone type.
    /// </param>
    /// <param name="availabilityViewInterval">
    ///  Represents time in minutes of the slot the availability view represents. For example, for one-hour interval slots, set this parameter to 60. Example: 30. If not included, default value is 30. Valid values are 5, 6, 10, 15, 30, 60, 180, 360, 720, and 1440.
    /// </param>
    /// <param name="userId">
    /// Required. The id of the organizer won't be counted in the availability view and won't be considered busy during that period of time.
    /// </param>
    /// <returns>A <see cref="IList{ScheduleInformation}"/>.</returns>
    public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone start, DateTimeTimeZone end, int availabilityViewInterval, string? userId)
    {
        if (schedules == null)
        {
            throw new ArgumentNullException(nameof(schedules));
        }

        if (end == null)
        {
            throw new ArgumentNullException(nameof(end));
        }

        if (start == null)
        {
            throw new ArgumentNullException(nameof(start));
        }

        string url;
        if (userId != null)
        {
            url = _serviceRootUrl + "/users/" + HttpUtility.UrlPathEncode(userId) + "/calendar/getSchedule";
        }
        else
        {
            url = _serviceRootUrl + "/me/calendar/getSchedule";
        }

        GetScheduleRequest getScheduleRequest = new(schedules, start, end, availabilityViewInterval);

        await RefreshTokenIfExpired().ConfigureAwait(false);

        string input = getScheduleRequest.ToString();

        using HttpClient httpClient = CreateHttpClient();
        StringContent stringContent = new(input, UTF8Encoding.UTF8, _jsonContentType);
        HttpResponseMessage response = await httpClient.PostAsync(new Uri(url), stringContent).ConfigureAwait(false);
        string? result = await ResponseHandler.GetResponse(response).ConfigureAwait(false);

        ResponseWrapper<ScheduleInformation> valueResponse = Serializer.Deserialize<ResponseWrapper<ScheduleInformation>>(result) ?? new();
        return valueResponse.Value;
    }

    /// <summary>
    /// Get a collection of free/busy availability information for a collection of users, distributionLists, or resources (rooms or equipment) for a specified time period.
    /// </summary>
    /// <param name="schedules">
    /// Required. A collection of SMTP addresses of users, distributionLists, or resources to get availability information for. Limited to 20 email addresses. A maximum of 20 distributionlists can be included in the collection. The collection can include a maximum of 100 entries if combined users, distributionLists and resources.
    /// </param>
    /// <param name="start">
    /// Required. The period's start time represented using the dateTimeTimeZone type.
    /// </param>
    /// <param name="end">
    /// Required. The period's end time represented using the dateTimeTimeZone type.
    /// </param>
    /// <param name="availabilityViewInterval">
    ///  Represents time in minutes of the slot the availability view represents. For example, for one-hour interval slots, set this parameter to 60. Example: 30. If not included, default value is 30. Valid values are 5, 6, 10, 15, 30, 60, 180, 360, 720, and 1440.
    /// </param>
    /// <param name="userId">
    /// Required. The id of the organizer won't be counted in the availability view and won't be considered busy during that period of time.
    /// </param>
    /// <returns>A <see cref="IList{ScheduleInformation}"/>.</returns>
    public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone start, DateTimeTimeZone end, int availabilityViewInterval, UserId? userId)
    {
        return await GetSchedule(schedules, start, end, availabilityViewInterval, userId?.ToString()).ConfigureAwait(false);
    }

    /// <summary>
    /// Suggest meeting times and locations based on organizer and attendee availability, and submit the selections to book a meeting.
    /// </summary>
    /// <param name="attendees">
    /// Required.A collection of attendees for the event. Maximum number is 20.
    /// </param>
    /// <param name="timeConstraint">
    /// Required. A time constraint that represents the possible times to meet for all attendees.
    /// </param>
    /// <returns>A <see cref="MeetingTimeSuggestionsResult"/>.</returns>
    public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint)
    {
        return await FindMeetingTimes(attendees, timeConstraint, null, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Suggest meeting times and locations based on organizer and attendee availability, and submit the selections to book a meeting.
    /// </summary>
    /// <param name="attendees">
    /// Required.A collection of attendees for the event. Maximum number is 20.
    /// </param>
    /// <param name="timeConstraint">
    /// Required. A time constraint that represents the possible times to meet for all attendees.
    /// </param>
    /// <param name="userid">
    /// Required.
    /// </param>
    /// <returns>A <see cref="MeetingTimeSuggestionsResult"/>.</returns>
    public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, UserId? userid)
    {
        return await FindMeetingTimes(attendees, timeConstraint, null, userid).ConfigureAwait(false);
    }

    /// <summary>
    /// Suggest meeting times and locations based on organizer and attendee availability, and submit the selections to book a meeting.
    /// </summary>
    /// <param name="attendees">
    /// Required.A collection of attendees for the event. Maximum number is 20.
    /// </param>
    /// <param name="timeConstraint">
    /// Required. A time constraint that represents the possible times to meet for all attendees.
    /// </param>
    /// <param name="meetingDuration">
    /// Specifies the minimum consecutive meeting duration slot.
    /// </param>
    /// <returns>A <see cref="MeetingTimeSuggestionsResult"/>.</returns>
    public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration meetingDuration)
    {
        return await FindMeetingTimes(attendees, timeConstraint, meetingDuration, false, null, 20, 100.0, true, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Suggest meeting times and locations based on organizer and attendee availability, and submit the selections to book a meeting.
    /// </summary>
    /// <param name="attendees">
    /// Required.A collection of attendees for the event. Maximum number is 20.
    /// </param>
    /// <param name="timeConstraint">
    /// Required. A time constraint that represents the possible times to meet for all attendees.
    /// </param>
    /// <param name="meetingDuration">
    /// Specifies the minimum consecutive meeting duration slot.
    /// </param>
    /// <param name="userid">
    /// Required.
    /// </param>
    /// <returns>A <see cref="MeetingTimeSuggestionsResult"/>.</returns>
    public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration meetingDuration, UserId? userid)
    {
        return await FindMeetingTimes(attendees, timeConstraint, meetingDuration, false, null, 20, 100.0, true, userid).ConfigureAwait(false);
    }

    /// <summary>
    /// Suggest meeting times and locations based on organizer and attendee availability, and submit the selections to book a meeting.
    /// </summary>
    /// <param name="attendees">
    /// Required.A collection of attendees for the event. Maximum number is 20.
    /// </param>
    /// <param name="timeConstraint">
    /// Required. A time constraint that represents the possible times to meet for all attendees.
    /// </param>
    /// <param name="meetingDuration">
    /// Specifies the minimum consecutive meeting duration slot.
    /// </param>
    /// <param name="isOrganizerOptional">
    /// true or false (default). If set to false, instructs the algorithm to only look for time suggestions when the organizer is also available.
    /// </param>
    /// <param name="locationConstraint">
    /// The attendee collection is used to specify attendees and resources required for the meeting. The location collection specifies where the meeting will be located.
    /// </param>
    /// <param name="maxCandidates">
    /// Specifies the maximum number of meeting suggestions (meeting candidates) to return.Default value is 20.
    /// </param>
    /// <param name="minimumAttendeePercentage">
    /// Specifies a percentage (from 0 to 100) that indicates the attendee quorum threshold. A meeting suggestion will be returned only when the minimum attendee percentage for required attendees is satisfied.
    /// </param>
    /// <param name="returnSuggestionReasons">
    /// False (default)/true. Used to include/omit the suggestionREason property in a meetingTimeSuggestion.
    /// </param>
    /// <returns>A <see cref="MeetingTimeSuggestionsResult"/>.</returns>
    public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration? meetingDuration, bool isOrganizerOptional, LocationConstraint? locationConstraint, int maxCandidates, double minimumAttendeePercentage, bool returnSuggestionReasons)
    {
        return await FindMeetingTimes(attendees, timeConstraint, meetingDuration, isOrganizerOptional, locationConstraint, maxCandidates, minimumAttendeePercentage, returnSuggestionReasons, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Suggest meeting times and locations based on organizer and attendee availability, and submit the selections to book a meeting.
    /// </summary>
    /// <param name="attendees">
    /// Required.A collection of attendees for the event. Maximum number is 20.
    /// </param>
    /// <param name="timeConstraint">
    /// Required. A time constraint that represents the possible times to meet for all attendees.
    /// </param>
    /// <param name="meetingDuration">
    /// Specifies the minimum consecutive meeting duration slot.
    /// </param>
    /// <param name="isOrganizerOptional">
    /// true or false (default). If set to false, instructs the algorithm to only look for time suggestions when the organizer is also available.
    /// </param>
    /// <param name="locationConstraint">
    /// The attendee collection is used to specify attendees and resources required for the meeting. The location collection specifies where the meeting will be located.
    /// </param>
    /// <param name="maxCandidates">
    /// Specifies the maximum number of meeting suggestions (meeting candidates) to return.Default value is 20.
    /// </param>
    /// <param name="minimumAttendeePercentage">
    /// Specifies a percentage (from 0 to 100) that indicates the attendee quorum threshold. A meeting suggestion will be returned only when the minimum attendee percentage for required attendees is satisfied.
    /// </param>
    /// <param name="returnSuggestionReasons">
    /// False (default)/true. Used to include/omit the suggestionREason property in a meetingTimeSuggestion.
    /// </param>
    /// <param name="userId">
    /// The id of the organizer won't be counted in the availability view and won't be considered busy during that period of time.
    /// </param>
    /// <returns>A <see cref="MeetingTimeSuggestionsResult"/>.</returns>
    public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration? meetingDuration, bool isOrganizerOptional, LocationConstraint? locationConstraint, int maxCandidates, double minimumAttendeePercentage, bool returnSuggestionReasons, UserId? userId)
    {
        if (attendees == null)
        {
            throw new ArgumentNullException(nameof(attendees));
        }

        if (timeConstraint == null)
        {
            throw new ArgumentNullException(nameof(timeConstraint));
        }

        string url;
        if (userId != null)
        {
            url = _serviceRootUrl + "/users/" + HttpUtility.UrlPathEncode(userId.ToString()) + "/findMeetingTimes";
        }
        else
        {
            url = _serviceRootUrl + "/me/findMeetingTimes";
        }

        FindMeetingTimesRequest findMeetingTimesRequest = new(attendees, timeConstraint);
        if(meetingDuration is not null)
        {
            findMeetingTimesRequest.MeetingDuration = meetingDuration;
        }

        findMeetingTimesRequest.IsOrganizerOptional = isOrganizerOptional;
        findMeetingTimesRequest.MaxCandidates = maxCandidates;
        findMeetingTimesRequest.MinimumAttendeePercentage = minimumAttendeePercentage;
        if (locationConstraint is not null)
        {
            findMeetingTimesRequest.LocationConstraint = locationConstraint;
        }

        findMeetingTimesRequest.ReturnSuggestionReasons = returnSuggestionReasons;

        await RefreshTokenIfExpired().ConfigureAwait(false);

        string input = findMeetingTimesRequest.ToString();

        using HttpClient httpClient = CreateHttpClient();
        StringContent stringContent = new(input, UTF8Encoding.UTF8, _jsonContentType);
        HttpResponseMessage response = await httpClient.PostAsync(new Uri(url), stringContent).ConfigureAwait(false);
        string? result = await ResponseHandler.GetResponse(response).ConfigureAwait(false);

        return Serializer.Deserialize<MeetingTimeSuggestionsResult>(result) ?? new();
    }
}
