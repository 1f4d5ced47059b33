using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

/// <summary>
/// Provides custom flag properties tasks in Outlook. These custom flags are editable and can be displayed in views of messages, folders, or tasks.
/// </summary>
public class FollowupFlag : ICreatable, IUpdatable
{
	/// <summary>
	/// The date and time that the flag is complete
	/// </summary>
	public DateTime CompletedTime = DateTime.MinValue;

	/// <summary>
	/// The date and time that the flag is to be complete.
	/// </summary>
	public DateTime DueTime = DateTime.MinValue;

	/// <summary>
	/// The date and time that the flag is to begin. This value must be less than the task due date/time.
	/// </summary>
	public DateTime StartTime = DateTime.MinValue;

	/// <summary>
	/// The flag status value.
	/// </summary>
	public global::Independentsoft.Graph.FlagStatus Status = global::Independentsoft.Graph.FlagStatus.NotFlagged;

	/// <summary>
	/// Creates new FollowupFlag.
	/// </summary>
	public FollowupFlag()
	{
	}

	internal FollowupFlag(global::Independentsoft.Json.Parser.JsonObject jsonObject)
	{
		CompletedTime = jsonObject.GetDateTimeValue(atj.qum(20587));
		DueTime = jsonObject.GetDateTimeValue(atj.qum(20597));
		StartTime = jsonObject.GetDateTimeValue(atj.qum(20489));
		string stringValue = jsonObject.GetStringValue(atj.qum(20511));
		if (!string.IsNullOrEmpty(stringValue))
		{
			Status = global::EnumStrings.ParseFlagStatus(stringValue);
		}
	}

	/// <summary>
	/// Returns the ToCreateJson(JSON format) representation of followup flag.
	/// </summary>
	/// <returns>ToCreateJson(JSON format) representation of followup flag.</returns>
	public string ToCreateJson()
	{
		string text = atj.qum(29061);
		if (CompletedTime.CompareTo(DateTime.MinValue) > 0)
		{
			text += JsonWriter.CreateDateTimeProperty(atj.qum(20587), CompletedTime);
		}
		if (DueTime.CompareTo(DateTime.MinValue) > 0)
		{
			text += JsonWriter.CreateDateTimeProperty(atj.qum(20597), DueTime);
		}
		if (StartTime.CompareTo(DateTime.MinValue) > 0)
		{
			text += JsonWriter.CreateDateTimeProperty(atj.qum(20489), StartTime);
		}
		if (Status != global::Independentsoft.Graph.FlagStatus.NotFlagged)
		{
			text += JsonWriter.CreateStringProperty(atj.qum(20511), global::EnumStrings.FlagStatusToString(Status));
		}
		text = text.TrimEnd(',');
		text += atj.qum(29063);
		return text;
	}

	/// <summary>
	/// Returns the ToUpdateJson(JSON format) representation of the followup flag.
	/// </summary>
	/// <returns>ToUpdateJson(JSON format) representation of the followup flag.</returns>
	public string ToUpdateJson()
	{
		return ToUpdateJson(null);
	}

	/// <summary>
	/// Returns the ToUpdateJson(JSON format) representation of the followup flag.
	/// </summary>
	/// <param name="propertyNames">The names of the properties that will be returned in json.</param>
	/// <returns>ToUpdateJson(JSON format) representation of the followup flag.</returns>
	public string ToUpdateJson(IList<string> propertyNames)
	{
		propertyNames = propertyNames ?? new List<string>();
		string text = atj.qum(29061);
		if (propertyNames.Contains(atj.qum(20587)) || (propertyNames.Count == 0 && CompletedTime.CompareTo(DateTime.MinValue) > 0))
		{
			text += JsonWriter.UpdateDateTimeProperty(atj.qum(20587), CompletedTime);
		}
		if (propertyNames.Contains(atj.qum(20597)) || (propertyNames.Count == 0 && DueTime.CompareTo(DateTime.MinValue) > 0))
		{
			text += JsonWriter.UpdateDateTimeProperty(atj.qum(20597), DueTime);
		}
		if (propertyNames.Contains(atj.qum(20489)) || (propertyNames.Count == 0 && StartTime.CompareTo(DateTime.MinValue) > 0))
		{
			text += JsonWriter.UpdateDateTimeProperty(atj.qum(20489), StartTime);
		}
		if (propertyNames.Contains(atj.qum(20511)) || (propertyNames.Count == 0 && Status != global::Independentsoft.Graph.FlagStatus.NotFlagged))
		{
			text += JsonWriter.UpdateStringProperty(atj.qum(20511), global::EnumStrings.FlagStatusToString(Status));
		}
		text = text.TrimEnd(',');
		text += atj.qum(29063);
		return text;
	}
}
