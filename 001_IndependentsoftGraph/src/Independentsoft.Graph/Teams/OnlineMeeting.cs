using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams;

/// <summary>
/// Represents an online meeting.
/// </summary>
public class OnlineMeeting : ICreatable, IUpdatable
{
    /// <summary>
    /// Gets or sets the unique ID of the meeting. It is a read-only value.
    /// </summary>
    public string? Id;
    /// <summary>
    /// Gets or sets if attendees can enable their camera.
    /// </summary>
    public bool AllowAttendeeToEnableCamera;
    /// <summary>
    /// Gets or sets if attendees can enable their microphone.
    /// </summary>
    public bool AllowAttendeeToEnableMic;
    /// <summary>
    /// Gets or sets if attendees can react in the meeting chat.
    /// </summary>
    public bool AllowTeamworkReactions;
    /// <summary>
    /// Gets the audio conferencing details, if enabled.It is a read-only value.
    /// </summary>
    public AudioConferencing? AudioConferencing => audioConferencing;
    /// <summary>
    /// Gets or sets the settings related to a live event. 
    /// </summary>
    public BroadcastMeetingSettings? BroadcastSettings;
    /// <summary>
    /// Gets or sets the chat information, including the thread ID and URL. It is a read-only value.
    /// </summary>
    public ChatInfo? ChatInfo;
    /// <summary>
    /// Gets the meeting creation time in UTC. It is a read-only value.
    /// </summary>
    public DateTime CreationTime => creationTime;
    /// <summary>
    /// Gets or sets the customer's meeting ID in the customer's system.
    /// </summary>
    public string? ExternalId;
    /// <summary>
    /// Gets or sets if the meeting is a live event. It is a read-only value.
    /// </summary> 
    public bool IsBroadcast;
    /// <summary>
    /// Gets or sets if the announcement to the attendees should happen when someone joins or leaves.
    /// </summary>
    public bool IsEntryExitAnnounced;
    /// <summary>
    /// Gets the join URL of the online meeting. It is a read-only value.
    /// </summary>
    public string? JoinWebUrl => joinWebUrl;
    /// <summary>
    /// Gets the formatted string that contains details from the organizer for external users who are dialing in. It is a read-only value.
    /// </summary>
    public ItemBody? JoinInformation => joinInformation;
    /// <summary>
    /// Gets or sets the join meeting ID settings for the online meeting.
    /// </summary>
    public JoinMeetingIdSettings? JoinMeetingIdSettings;
    /// <summary>
    /// Gets or sets the participants of the online meeting. The organizer and attendees can be passed to this property during creation.
    /// </summary>
    public MeetingParticipants? Participants;
    /// <summary>
    /// Gets or sets if the meeting will record automatically. 
    /// </summary>
    public bool RecordAutomatically;
    /// <summary>
    /// Gets or sets the subject of the online meeting. 
    /// </summary>
    public string? Subject;
    /// <summary>
    /// Gets or sets the video teleconferencing ID.
    /// </summary>
    public string? VideoTeleconferenceId;
    /// <summary>
    /// Gets or sets who can be a presenter in the meeting.
    /// </summary>
    public OnlineMeetingPresenters AllowedPresenters = OnlineMeetingPresenters.UnknownFutureValue;
    /// <summary>
    /// Gets or sets the meeting chat mode of the meeting.
    /// </summary>
    public MeetingChatMode AllowMeetingChat = MeetingChatMode.UnknownFutureValue;
    private readonly AudioConferencing? audioConferencing;
    private readonly DateTime creationTime = DateTime.MinValue;
    private readonly ItemBody? joinInformation;
    private readonly string? joinWebUrl;

    /// <summary>
    /// Gets or sets the meeting end time in UTC. 
    /// </summary>
    public DateTime EndTime = DateTime.MinValue;
    /// <summary>
    /// Gets or sets the meeting start time in UTC.
    /// </summary>
    public DateTime StartTime = DateTime.MinValue;

    /// <summary>
    /// Initializes a new instance of the OnlineMeeting class.
    /// </summary>
    public OnlineMeeting()
    {
    }

    internal OnlineMeeting(JsonObject jsonObject)
    {
        Id = jsonObject.GetStringValue("id");

        string? allowedPresentersValue = jsonObject.GetStringValue("allowedPresenters");

        if (allowedPresentersValue is not null)
        {
            AllowedPresenters = EnumUtil.ParseOnlineMeetingPresenters(allowedPresentersValue);
        }

        AllowAttendeeToEnableCamera = jsonObject.GetBooleanValue("allowAttendeeToEnableCamera");
        AllowAttendeeToEnableMic = jsonObject.GetBooleanValue("allowAttendeeToEnableMic");

        string? allowMeetingChatValue = jsonObject.GetStringValue("allowMeetingChat");

        if (allowMeetingChatValue is not null)
        {
            AllowMeetingChat = EnumUtil.ParseMeetingChatMode(allowMeetingChatValue);
        }

        AllowTeamworkReactions = jsonObject.GetBooleanValue("allowTeamworkReactions");

        JsonObject? audioConferencingObject = jsonObject.GetObjectValue("audioConferencing");

        if (audioConferencingObject is not null)
        {
            audioConferencing = new AudioConferencing(audioConferencingObject);
        }

        JsonObject? broadcastSettingsObject = jsonObject.GetObjectValue("broadcastSettings");

        if (broadcastSettingsObject is not null)
        {
            BroadcastSettings = new BroadcastMeetingSettings(broadcastSettingsObject);
        }

        JsonObject? chatInfoObject = jsonObject.GetObjectValue("chatInfo");

        if (chatInfoObject is not null)
        {
            ChatInfo = new ChatInfo(chatInfoObject);
        }

        creationTime = jsonObject.GetDateTimeValue("creationDateTime");
        EndTime = jsonObject.GetDateTimeValue("endDateTime");
        ExternalId = jsonObject.GetStringValue("externalId");
        IsBroadcast = jsonObject.GetBooleanValue("isBroadcast");
        IsEntryExitAnnounced = jsonObject.GetBooleanValue("isEntryExitAnnounced");
        joinWebUrl = jsonObject.GetStringValue("joinWebUrl");

        JsonObject? joinInformationObject = jsonObject.GetObjectValue("joinInformation");

        if (joinInformationObject is not null)
        {
            joinInformation = new ItemBody(joinInformationObject);
        }

        JsonObject? joinMeetingIdSettingsObject = jsonObject.GetObjectValue("joinMeetingIdSettings");

        if (joinMeetingIdSettingsObject is not null)
        {
            JoinMeetingIdSettings = new JoinMeetingIdSettings(joinMeetingIdSettingsObject);
        }

        JsonObject? participantsObject = jsonObject.GetObjectValue("participants");

        if (participantsObject is not null)
        {
            Participants = new Teams.MeetingParticipants(participantsObject);
        }

        RecordAutomatically = jsonObject.GetBooleanValue("recordAutomatically");
        StartTime = jsonObject.GetDateTimeValue("startDateTime");
        Subject = jsonObject.GetStringValue("subject");
        VideoTeleconferenceId = jsonObject.GetStringValue("videoTeleconferenceId");
    }

    /// <summary>
    /// Converts the OnlineMeeting to its Create JSON form.
    /// </summary>   
    /// <returns>JSON form of OnlineMeeting.</returns>
    public string ToCreateJson()
    {
        string returnValue = "{";

        if (AllowedPresenters is not OnlineMeetingPresenters.UnknownFutureValue)
        {
            returnValue += JsonWriter.CreateStringProperty("allowedPresenters", EnumUtil.FormatOnlineMeetingPresenters(AllowedPresenters));
        }

        if (AllowAttendeeToEnableCamera)
        {
            returnValue += JsonWriter.CreateBoolProperty("allowAttendeeToEnableCamera", AllowAttendeeToEnableCamera);
        }

        if (AllowAttendeeToEnableMic)
        {
            returnValue += JsonWriter.CreateBoolProperty("allowAttendeeToEnableMic", AllowAttendeeToEnableMic);
        }

        if (AllowMeetingChat is not MeetingChatMode.UnknownFutureValue)
        {
            returnValue += JsonWriter.CreateStringProperty("allowMeetingChat", EnumUtil.FormatMeetingChatMode(AllowMeetingChat));
        }

        if (AllowTeamworkReactions)
        {
            returnValue += JsonWriter.CreateBoolProperty("allowTeamworkReactions", AllowTeamworkReactions);
        }

        if (BroadcastSettings is not null)
        {
            returnValue += JsonWriter.CreatableProperty("broadcastSettings", BroadcastSettings);
        }

        if (ChatInfo is not null)
        {
            returnValue += JsonWriter.CreatableProperty("chatInfo", ChatInfo);
        }

        if (EndTime.CompareTo(DateTime.MinValue) > 0)
        {
            returnValue += JsonWriter.CreateDateTimeProperty("endDateTime", EndTime);
        }

        if (!string.IsNullOrEmpty(ExternalId))
        {
            returnValue += JsonWriter.CreateStringProperty("externalId", ExternalId);
        }

        if (IsBroadcast)
        {
            returnValue += JsonWriter.CreateBoolProperty("isBroadcast", IsBroadcast);
        }

        if (IsEntryExitAnnounced)
        {
            returnValue += JsonWriter.CreateBoolProperty("isEntryExitAnnounced", IsEntryExitAnnounced);
        }

        if (JoinMeetingIdSettings is not null)
        {
            returnValue += JsonWriter.CreatableProperty("joinMeetingIdSettings", JoinMeetingIdSettings);
        }

        if (Participants is not null)
        {
            returnValue += JsonWriter.CreatableProperty("participants", Participants);
        }

        if (RecordAutomatically)
        {
            returnValue += JsonWriter.CreateBoolProperty("recordAutomatically", RecordAutomatically);
        }

        if (StartTime.CompareTo(DateTime.MinValue) > 0)
        {
            returnValue += JsonWriter.CreateDateTimeProperty("startDateTime", StartTime);
        }

        if (!string.IsNullOrEmpty(Subject))
        {
            returnValue += JsonWriter.CreateStringProperty("subject", Subject);
        }

        if (!string.IsNullOrEmpty(VideoTeleconferenceId))
        {
            returnValue += JsonWriter.CreateStringProperty("videoTeleconferenceId", VideoTeleconferenceId);
        }

        returnValue = returnValue.TrimEnd(',');
        returnValue += "}";

        return returnValue;
    }

    /// <summary>
    /// Converts the OnlineMeeting to its Update JSON form. 
    /// If propertyNames list is empty all properties will be serialized to update JSON.
    /// If propertyNames list contains the name of a property only that property will be serialized to update JSON.
    /// </summary>
    /// <returns>JSON form of OnlineMeeting.</returns>
    public string ToUpdateJson()
    {
        return ToUpdateJson(null);
    }

    /// <summary>
    /// Converts the OnlineMeeting to its Update JSON form.
    /// If propertyNames list is empty all properties will be serialized to update JSON.
    /// If propertyNames list contains the name of a property only that property will be serialized to update JSON.
    /// </summary>
    /// <param name="propertyNames">List of names of properties that will be included in the update JSON.</param>
    /// <returns>JSON form of OnlineMeeting.</returns>
    public string ToUpdateJson(IList<string>? propertyNames)
    {
        if (propertyNames is null)
        {
            propertyNames = new List<string>();
        }

        string returnValue = "{";

        if (propertyNames.Contains("allowedPresenters") || (propertyNames.Count == 0 && AllowedPresenters is not OnlineMeetingPresenters.UnknownFutureValue))
        {
            returnValue += JsonWriter.UpdateStringProperty("allowedPresenters", EnumUtil.FormatOnlineMeetingPresenters(AllowedPresenters));
        }

        if (propertyNames.Contains("allowAttendeeToEnableCamera") || propertyNames.Count == 0)
        {
            returnValue += JsonWriter.UpdateBoolProperty("allowAttendeeToEnableCamera", AllowAttendeeToEnableCamera);
        }

        if (propertyNames.Contains("allowAttendeeToEnableMic") || propertyNames.Count == 0)
        {
            returnValue += JsonWriter.UpdateBoolProperty("allowAttendeeToEnableMic", AllowAttendeeToEnableMic);
        }

        if (propertyNames.Contains("allowMeetingChat") || (propertyNames.Count == 0 && AllowMeetingChat is not MeetingChatMode.UnknownFutureValue))
        {
            returnValue += JsonWriter.UpdateStringProperty("allowMeetingChat", EnumUtil.FormatMeetingChatMode(AllowMeetingChat));
        }

        if (propertyNames.Contains("allowTeamworkReactions") || propertyNames.Count == 0)
        {
            returnValue += JsonWriter.UpdateBoolProperty("allowTeamworkReactions", AllowTeamworkReactions);
        }

        if (propertyNames.Contains("broadcastSettings") || (propertyNames.Count == 0 && BroadcastSettings is not null))
        {
            returnValue += JsonWriter.UpdatableProperty("broadcastSettings", BroadcastSettings);
        }

        if (propertyNames.Contains("chatInfo") || (propertyNames.Count == 0 && ChatInfo is not null))
        {
            returnValue += JsonWriter.UpdatableProperty("chatInfo", ChatInfo);
        }

        if (propertyNames.Contains("endDateTime") || (propertyNames.Count == 0 && EndTime.CompareTo(DateTime.MinValue) > 0))
        {
            returnValue += JsonWriter.UpdateDateTimeProperty("endDateTime", EndTime);
        }

        if (propertyNames.Contains("externalId") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(ExternalId)))
        {
            returnValue += JsonWriter.UpdateStringProperty("externalId", ExternalId);
        }

        if (propertyNames.Contains("isBroadcast") || propertyNames.Count == 0)
        {
            returnValue += JsonWriter.UpdateBoolProperty("isBroadcast", IsBroadcast);
        }

        if (propertyNames.Contains("isEntryExitAnnounced") || propertyNames.Count == 0)
        {
            returnValue += JsonWriter.UpdateBoolProperty("isEntryExitAnnounced", IsEntryExitAnnounced);
        }

        if (propertyNames.Contains("joinMeetingIdSettings") || (propertyNames.Count == 0 && JoinMeetingIdSettings is not null))
        {
            returnValue += JsonWriter.UpdatableProperty("joinMeetingIdSettings", JoinMeetingIdSettings);
        }

        if (propertyNames.Contains("participants") || (propertyNames.Count == 0 && Participants is not null))
        {
            returnValue += JsonWriter.UpdatableProperty("participants", Participants);
        }

        if (propertyNames.Contains("recordAutomatically") || propertyNames.Count == 0)
        {
            returnValue += JsonWriter.UpdateBoolProperty("recordAutomatically", RecordAutomatically);
        }

        if (propertyNames.Contains("startDateTime") || (propertyNames.Count == 0 && StartTime.CompareTo(DateTime.MinValue) > 0))
        {
            returnValue += JsonWriter.UpdateDateTimeProperty("startDateTime", StartTime);
        }

        if (propertyNames.Contains("subject") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(Subject)))
        {
            returnValue += JsonWriter.UpdateStringProperty("subject", Subject);
        }

        if (propertyNames.Contains("videoTeleconferenceId") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(VideoTeleconferenceId)))
        {
            returnValue += JsonWriter.UpdateStringProperty("videoTeleconferenceId", VideoTeleconferenceId);
        }

        returnValue = returnValue.TrimEnd(',');
        returnValue += "}";

        return returnValue;
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>   
    /// <returns>A string that represents the current object.</returns>
    public override string ToString()
    {
        return Subject;
    }
}
