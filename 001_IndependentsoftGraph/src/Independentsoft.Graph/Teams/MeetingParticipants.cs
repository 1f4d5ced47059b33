using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams;

/// <summary>
/// Represents the participants of an online meeting.
/// </summary>
public class MeetingParticipants : ICreatable, IUpdatable
{
    private readonly IList<MeetingParticipantInfo> attendees = new List<MeetingParticipantInfo>();
    /// <summary>
    /// Gets the list of attendees of the meeting.
    /// </summary>
    public IList<MeetingParticipantInfo> Attendees => attendees;
    /// <summary>
    /// Gets or sets the organizer of the meeting. It is a read-only value.
    /// </summary>
    public MeetingParticipantInfo? Organizer;

    /// <summary>
    /// Initializes a new instance of the MeetingParticipants class.
    /// </summary>
    public MeetingParticipants()
    {
    }

    internal MeetingParticipants(JsonObject jsonObject)
    {
        foreach (JsonObject value in jsonObject.GetArrayValues("attendees"))
        {
            MeetingParticipantInfo meetingParticipantInfo = new MeetingParticipantInfo(value);
            Attendees.Add(meetingParticipantInfo);
        }

        JsonObject? objectValue = jsonObject.GetObjectValue("organizer");

        if (objectValue is not null)
        {
            Organizer = new MeetingParticipantInfo(objectValue);
        }
    }

    /// <summary>
    /// Converts the MeetingParticipants to its Create JSON form.
    /// </summary>   
    /// <returns>JSON form of MeetingParticipants.</returns>
    public string ToCreateJson()
    {
        string returnValue = "{";

        if (Attendees.Count > 0)
        {
            returnValue += JsonWriter.CreatableObjectProperty("attendees", Attendees);
        }

        if (Organizer is not null)
        {
            returnValue += JsonWriter.CreatableProperty("organizer", Organizer);
        }

        returnValue = returnValue.TrimEnd(',');
        returnValue += "}";

        return returnValue;
    }

    /// <summary>
    /// Converts the MeetingParticipants to its Update JSON form. 
    /// If propertyNames list is empty all properties will be serialized to update JSON.
    /// If propertyNames list contains the name of a property only that property will be serialized to update JSON.
    /// </summary>
    /// <returns>JSON form of MeetingParticipants.</returns>
    public string ToUpdateJson()
    {
        return ToUpdateJson(null);
    }

    /// <summary>
    /// Converts the MeetingParticipants to its Update JSON form.
    /// If propertyNames list is empty all properties will be serialized to update JSON.
    /// If propertyNames list contains the name of a property only that property will be serialized to update JSON.
    /// </summary>
    /// <param name="propertyNames">List of names of properties that will be included in the update JSON.</param>
    /// <returns>JSON form of MeetingParticipants.</returns>
    public string ToUpdateJson(IList<string>? propertyNames)
    {
        if (propertyNames is null)
        {
            propertyNames = new List<string>();
        }

        string returnValue = "{";

        if (propertyNames.Contains("attendees") || (propertyNames.Count == 0 && Attendees.Count > 0))
        {
            returnValue += JsonWriter.UpdatableObjectProperty("attendees", Attendees);
        }

        if (propertyNames.Contains("organizer") || (propertyNames.Count == 0 && Organizer is not null))
        {
            returnValue += JsonWriter.UpdatableProperty("organizer", Organizer);
        }

        returnValue = returnValue.TrimEnd(',');
        returnValue += "}";

        return returnValue;
    }
}
