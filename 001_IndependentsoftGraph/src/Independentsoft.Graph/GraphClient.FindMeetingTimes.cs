using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Allows to communicate with Microsoft Graph service
	/// </summary>
	public partial class GraphClient
	{

        /// <summary>
        /// Suggests meeting times and locations based on organizer and attendee availability
        /// </summary>
        /// <param name="attendees">Information about attendees for whom to suggest meeting times. See the attendee type for more information</param>
        /// <param name="location">Information about attendee locations for which suggestions are computed</param>
        /// <param name="user">Graph user identifier in format of e-mail or Graph user id</param>
        /// <returns>A Task object representing the asynchronous operation. The result of Task object contains MeetingTimeSuggestionsResult object</returns>
        public async Task<Calendars.MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Calendars.Attendee> attendees, Calendars.TimeConstraint location, Users.UserId user)
		{
			return await FindMeetingTimes(attendees, location, null, user).ConfigureAwait(false); 
		}

		/// <summary>
		/// Suggests meeting times and locations based on organizer and attendee availability
		/// </summary>
		/// <param name="attendees">Information about attendees for whom to suggest meeting times. See the attendee type for more information</param>
		/// <param name="location">Information about attendee locations for which suggestions are computed</param>
		/// <param name="meetingDuration">Duration of meeting prefferd by the caller. Default value is PT30M</param>
		/// <returns>A Task object representing the asynchronous operation. The result of Task object contains MeetingTimeSuggestionsResult object</returns>
		public async Task<Calendars.MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Calendars.Attendee> attendees, Calendars.TimeConstraint location, Duration meetingDuration)
		{
			return await FindMeetingTimes(attendees, location, meetingDuration, false, null, -1, -1, false, new Users.UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Suggests meeting times and locations based on organizer and attendee availability
		/// </summary>
		/// <param name="attendees">Information about attendees for whom to suggest meeting times. See the attendee type for more information</param>
		/// <param name="location">Information about attendee locations for which suggestions are computed</param>
		/// <param name="meetingDuration">Duration of meeting prefferd by the caller. Default value is PT30M</param>
		/// <param name="user">Graph user identifier in format of e-mail or Graph user id</param>
		/// <returns>A Task object representing the asynchronous operation. The result of Task object contains MeetingTimeSuggestionsResult object</returns>
		public async Task<Calendars.MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Calendars.Attendee> attendees, Calendars.TimeConstraint location, Duration meetingDuration, Users.UserId user)
		{
			return await FindMeetingTimes(attendees, location, meetingDuration, false, null, -1, -1, false, user).ConfigureAwait(false);
		}

        /// <summary>
        /// Suggests meeting times and locations based on organizer and attendee availability
        /// </summary>
        /// <param name="attendees">Information about attendees for whom to suggest meeting times. See the attendee type for more information</param>
        /// <param name="location">Information about attendee locations for which suggestions are computed</param>
        /// <param name="meetingDuration">Duration of meeting prefferd by the caller. Default value is PT30M</param>
        /// <param name="returnSuggestionReasons">Set to true if suggestion reasons should be returned; otherwise, false.The default is false</param>
        /// <param name="locationConstraint">Information about the location for which suggestions are computed</param>
        /// <param name="minimumAttendeePercentage">Minimum percentage of required attendees that the returned times must work for</param>
        /// <param name="maximumConfidence">Required fidelity of the output set in the range[0.0, 100.0]. Default is 100.0</param>
        /// <param name="allowSuggestionsOutsideOfWorkingHours">When set to true, the call returns suggestions that might be outside of the working hours</param>
        /// <returns>A Task object representing the asynchronous operation. The result of Task object contains MeetingTimeSuggestionsResult object</returns>
        public async Task<Calendars.MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Calendars.Attendee> attendees, Calendars.TimeConstraint location, Duration meetingDuration, bool returnSuggestionReasons, Calendars.LocationConstraint locationConstraint, int minimumAttendeePercentage, double maximumConfidence, bool allowSuggestionsOutsideOfWorkingHours)
		{
			return await FindMeetingTimes(attendees, location, meetingDuration, returnSuggestionReasons, locationConstraint, minimumAttendeePercentage, maximumConfidence, allowSuggestionsOutsideOfWorkingHours, new Users.UserId()).ConfigureAwait(false);
		}

        /// <summary>
        /// Suggests meeting times and locations based on organizer and attendee availability on behalf of user
        /// </summary>
        /// <param name="attendees">Information about attendees for whom to suggest meeting times. See the attendee type for more information</param>
        /// <param name="location">Information about attendee locations for which suggestions are computed</param>
        /// <param name="meetingDuration">Duration of meeting prefferd by the caller. Default value is PT30M</param>
        /// <param name="returnSuggestionReasons">Set to true if suggestion reasons should be returned; otherwise, false.The default is false</param>
        /// <param name="locationConstraint">Information about the location for which suggestions are computed</param>
        /// <param name="minimumAttendeePercentage">Minimum percentage of required attendees that the returned times must work for</param>
        /// <param name="maximumConfidence">Required fidelity of the output set in the range[0.0, 100.0]. Default is 100.0</param>
        /// <param name="allowSuggestionsOutsideOfWorkingHours">When set to true, the call returns suggestions that might be outside of the working hours</param>
        /// <param name="user">Graph user identifier in format of e-mail or Graph user id</param>
        /// <returns>A Task object representing the asynchronous operation. The result of Task object contains MeetingTimeSuggestionsResult object</returns>
        public async Task<Calendars.MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Calendars.Attendee> attendees, Calendars.TimeConstraint location, Duration meetingDuration, bool returnSuggestionReasons, Calendars.LocationConstraint locationConstraint, int minimumAttendeePercentage, double maximumConfidence, bool allowSuggestionsOutsideOfWorkingHours, Users.UserId user)
		{
			return await FindMeetingTimesInternal(attendees, location, meetingDuration, returnSuggestionReasons, locationConstraint, minimumAttendeePercentage, maximumConfidence, allowSuggestionsOutsideOfWorkingHours, user).ConfigureAwait(false);
		}

        /// <summary>
        /// Suggests meeting times and locations based on organizer and attendee availability on behalf of user
        /// </summary>
        /// <param name="attendees">Information about attendees for whom to suggest meeting times. See the attendee type for more information</param>
        /// <param name="location">Information about attendee locations for which suggestions are computed</param>
        /// <param name="meetingDuration">Duration of meeting prefferd by the caller. Default value is PT30M</param>
        /// <param name="returnSuggestionReasons">Set to true if suggestion reasons should be returned; otherwise, false.The default is false</param>
        /// <param name="locationConstraint">Information about the location for which suggestions are computed</param>
        /// <param name="minimumAttendeePercentage">Minimum percentage of required attendees that the returned times must work for</param>
        /// <param name="maximumConfidence">Required fidelity of the output set in the range[0.0, 100.0]. Default is 100.0</param>
        /// <param name="allowSuggestionsOutsideOfWorkingHours">When set to true, the call returns suggestions that might be outside of the working hours</param>
        /// <param name="user">Graph user identifier in format of e-mail or Graph user id</param>
        /// <returns>A Task object representing the asynchronous operation. The result of Task object contains MeetingTimeSuggestionsResult object</returns>
        private async Task<Calendars.MeetingTimeSuggestionsResult> FindMeetingTimesInternal(IList<Calendars.Attendee> attendees, Calendars.TimeConstraint location, Duration meetingDuration, bool returnSuggestionReasons, Calendars.LocationConstraint locationConstraint, int minimumAttendeePercentage, double maximumConfidence, bool allowSuggestionsOutsideOfWorkingHours, Users.UserId user)
		{
			string address = _serviceRootUrl + user.Path + "/findMeetingTimes";

			string jsonContent = "{";

			if (attendees != null && attendees.Count > 0)
			{
				jsonContent += JsonWriter.CreatableObjectProperty("attendees", attendees);
			}

			if (location != null)
			{
				jsonContent += JsonWriter.CreatableObjectProperty("timeConstraint", location);
			}

			if (meetingDuration != null)
			{
				jsonContent += JsonWriter.StringProperty("meetingDuration", meetingDuration.ToString());
			}

			if (returnSuggestionReasons)
			{
				jsonContent += JsonWriter.BoolProperty("returnSuggestionReasons", returnSuggestionReasons);
			}

			if (locationConstraint != null)
			{
				jsonContent += JsonWriter.CreatableObjectProperty("locationConstraint", locationConstraint);
			}

			if (minimumAttendeePercentage > 0)
			{
				jsonContent += JsonWriter.IntProperty("minimumAttendeePercentage", minimumAttendeePercentage);
			}

			if (maximumConfidence > 0)
			{
				jsonContent += JsonWriter.DoubleProperty("maximumConfidence", maximumConfidence);
			}

			if (allowSuggestionsOutsideOfWorkingHours)
			{
				jsonContent += JsonWriter.BoolProperty("allowOutsideWorkingHourSuggestions", allowSuggestionsOutsideOfWorkingHours);
			}

			jsonContent = jsonContent.TrimEnd(','); //removes last comma
			jsonContent += "}";

			Calendars.MeetingTimeSuggestionsResult result = null; 

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, address))
			{
				request.Content = new StringContent(jsonContent, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (json != null)
							{
								result = new Calendars.MeetingTimeSuggestionsResult(json);
							}
						}
					}
					else
					{
						await OnRequestError(response, address, jsonContent).ConfigureAwait(false);
					}
				}
			}

			return result; 
		}
	}
}
