/*
 * Converts between exact, case-sensitive string keys and members of several mail, calendar,
 * attachment, job and drive-folder enums, with one Parse method and one ToString method per enum.
 * Each pair is written as two mirror-image switches, so adding or renaming a member means editing
 * both switches, or the value will not survive a round trip. The fallbacks differ by enum. Most
 * parsers return None for null or unknown input, but FlagStatus, AttachmentType, EventType and
 * JobStatus fall back to a real member. Most formatters return null for an unlisted member, but
 * CalendarColor, FlagStatus and AttachmentType return a real key instead.
 */
using Independentsoft.Graph;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Mails;

internal partial class EnumStrings
{
	/// <summary>
	/// Matching is exact and case-sensitive, so "View" or " view" is not recognised. A null key
	/// matches no case in a C# string switch, so it also reaches the None fallback.
	/// </summary>
	internal static ReferenceAttachmentPermission ParseReferenceAttachmentPermission(string key)
	{
		switch (key)
		{
			case "view": return ReferenceAttachmentPermission.View;	
			case "edit": return ReferenceAttachmentPermission.Edit;
			case "anonymousView": return ReferenceAttachmentPermission.AnonymousView;
			case "anonymousEdit": return ReferenceAttachmentPermission.AnonymousEdit;
			case "organizationView": return ReferenceAttachmentPermission.OrganizationView;
			case "organizationEdit": return ReferenceAttachmentPermission.OrganizationEdit;
			case "other": return ReferenceAttachmentPermission.Other;
		}

		// None means null, unknown or differently cased input. Callers cannot tell it apart from a
		// value that was never set.
		return ReferenceAttachmentPermission.None;
	}

	/// <summary>
	/// Inverse of ParseReferenceAttachmentPermission for the seven listed members. None, or any
	/// undefined numeric value, falls through to null, so callers must handle a missing string.
	/// </summary>
	internal static string ReferenceAttachmentPermissionToString(ReferenceAttachmentPermission referenceAttachmentPermission)
	{
		switch (referenceAttachmentPermission)
		{

			case ReferenceAttachmentPermission.View: return "view";
			case ReferenceAttachmentPermission.Edit: return "edit";
			case ReferenceAttachmentPermission.AnonymousView: return "anonymousView";
			case ReferenceAttachmentPermission.AnonymousEdit: return "anonymousEdit";
			case ReferenceAttachmentPermission.OrganizationView: return "organizationView";
			case ReferenceAttachmentPermission.OrganizationEdit: return "organizationEdit";
			case ReferenceAttachmentPermission.Other: return "other";
		}

		return null;
	}

	/// <summary>
	/// Same exact, case-sensitive matching as the permission parser. Null or unknown keys give
	/// None.
	/// </summary>
	internal static ReferenceAttachmentProvider ParseReferenceAttachmentProvider(string key)
	{
		switch (key)
		{
			case "oneDriveBusiness": return ReferenceAttachmentProvider.OneDriveBusiness;
			case "oneDriveConsumer": return ReferenceAttachmentProvider.OneDriveConsumer;
			case "dropbox": return ReferenceAttachmentProvider.Dropbox;
			case "other": return ReferenceAttachmentProvider.Other;
		}

		return ReferenceAttachmentProvider.None;
	}

	/// <summary>
	/// Inverse of ParseReferenceAttachmentProvider. None and unlisted values give null.
	/// </summary>
	internal static string ReferenceAttachmentProviderToString(ReferenceAttachmentProvider referenceAttachmentProvider)
	{
		switch (referenceAttachmentProvider)
		{

			case ReferenceAttachmentProvider.OneDriveBusiness: return "oneDriveBusiness";
			case ReferenceAttachmentProvider.OneDriveConsumer: return "oneDriveConsumer";
			case ReferenceAttachmentProvider.Dropbox: return "dropbox";
			case ReferenceAttachmentProvider.Other: return "other";
		}

		return null;
	}

	/// <summary>
	/// Unlike the other parsers here, these keys are PascalCase. "MsgFolderRoot" is the only key
	/// that differs from its member name; it maps to MailboxRoot.
	/// </summary>
	internal static StandardMailboxFolder ParseStandardMailboxFolder(string key)
	{
		switch (key)
		{
			case "Archive": return StandardMailboxFolder.Archive;
			case "Clutter": return StandardMailboxFolder.Clutter;
			case "Conflicts": return StandardMailboxFolder.Conflicts;
			case "ConversationHistory": return StandardMailboxFolder.ConversationHistory;
			case "DeletedItems": return StandardMailboxFolder.DeletedItems;
			case "Drafts": return StandardMailboxFolder.Drafts;
			case "Inbox": return StandardMailboxFolder.Inbox;
			case "JunkEmail": return StandardMailboxFolder.JunkEmail;
			case "LocalFailures": return StandardMailboxFolder.LocalFailures;
			case "MsgFolderRoot": return StandardMailboxFolder.MailboxRoot;
			case "Outbox": return StandardMailboxFolder.Outbox;
			case "RecoverableItemsDeletions": return StandardMailboxFolder.RecoverableItemsDeletions;
			case "Scheduled": return StandardMailboxFolder.Scheduled;
			case "SearchFolders": return StandardMailboxFolder.SearchFolders;
			case "SentItems": return StandardMailboxFolder.SentItems;
			case "ServerFailures": return StandardMailboxFolder.ServerFailures;
			case "SyncIssues": return StandardMailboxFolder.SyncIssues;
		}

		// Null, unknown or lower-case names such as "inbox" all give None.
		return StandardMailboxFolder.None;
	}

	/// <summary>
	/// Mirror of ParseStandardMailboxFolder. For example, MailboxRoot is written as
	/// "MsgFolderRoot", the same key the parser reads back, so the two stay a round trip.
	/// </summary>
	internal static string StandardMailboxFolderToString(StandardMailboxFolder standardMailboxFolder)
	{
		switch (standardMailboxFolder)
		{

			case StandardMailboxFolder.Archive: return "Archive";
			case StandardMailboxFolder.Clutter: return "Clutter";
			case StandardMailboxFolder.Conflicts: return "Conflicts";
			case StandardMailboxFolder.ConversationHistory: return "ConversationHistory";
			case StandardMailboxFolder.DeletedItems: return "DeletedItems";
			case StandardMailboxFolder.Drafts: return "Drafts";
			case StandardMailboxFolder.Inbox: return "Inbox";
			case StandardMailboxFolder.JunkEmail: return "JunkEmail";
			case StandardMailboxFolder.LocalFailures: return "LocalFailures";
			case StandardMailboxFolder.MailboxRoot: return "MsgFolderRoot";
			case StandardMailboxFolder.Outbox: return "Outbox";
			case StandardMailboxFolder.RecoverableItemsDeletions: return "RecoverableItemsDeletions";
			case StandardMailboxFolder.Scheduled: return "Scheduled";
			case StandardMailboxFolder.SearchFolders: return "SearchFolders";
			case StandardMailboxFolder.SentItems: return "SentItems";
			case StandardMailboxFolder.ServerFailures: return "ServerFailures";
			case StandardMailboxFolder.SyncIssues: return "SyncIssues";
		}

		return null;
	}

	/// <summary>
	/// Null or unknown keys give None, but CalendarColorToString never returns a string that parses
	/// to None.
	/// </summary>
	internal static CalendarColor ParseCalendarColor(string key)
	{
		switch (key)
		{
			case "lightBlue": return CalendarColor.LightBlue;
			case "lightGreen": return CalendarColor.LightGreen;
			case "lightOrange": return CalendarColor.LightOrange;
			case "lightGray": return CalendarColor.LightGray;
			case "lightYellow": return CalendarColor.LightYellow;
			case "lightTeal": return CalendarColor.LightTeal;
			case "lightPink": return CalendarColor.LightPink;
			case "lightBrown": return CalendarColor.LightBrown;
			case "lightRed": return CalendarColor.LightRed;
			case "maxColor": return CalendarColor.MaxColor;
			case "auto": return CalendarColor.Auto;
		}

		return CalendarColor.None;
	}

	internal static string CalendarColorToString(CalendarColor color)
	{
		switch (color)
		{

			case CalendarColor.LightBlue: return "lightBlue";
			case CalendarColor.LightGreen: return "lightGreen";
			case CalendarColor.LightOrange: return "lightOrange";
			case CalendarColor.LightGray: return "lightGray";
			case CalendarColor.LightYellow: return "lightYellow";
			case CalendarColor.LightTeal: return "lightTeal";
			case CalendarColor.LightPink: return "lightPink";
			case CalendarColor.LightBrown: return "lightBrown";
			case CalendarColor.LightRed: return "lightRed";
			case CalendarColor.MaxColor: return "maxColor";
			case CalendarColor.Auto: return "auto";
		}

		// The fallback is "auto", not null. So None goes to "auto", which parses back as Auto, and
		// a None colour becomes Auto after one round trip.
		return "auto";
	}

	internal static InferenceClassification ParseInferenceClassification(string key)
	{
		switch (key)
		{
			case "focused": return InferenceClassification.Focused;
			case "other": return InferenceClassification.Other;			
		}

		return InferenceClassification.None;
	}

	internal static string InferenceClassificationToString(InferenceClassification inferenceClassification)
	{
		switch (inferenceClassification)
		{
			case InferenceClassification.Focused: return "focused";
			case InferenceClassification.Other: return "other";
		}

		return null;
	}

	/// <summary>
	/// Null or unknown keys give NotFlagged, the same result as an explicit "notFlagged", so a
	/// missing status and an unflagged one are indistinguishable afterwards.
	/// </summary>
	internal static FlagStatus ParseFlagStatus(string key)
	{
		switch(key)
		{
			case "complete": return FlagStatus.Complete;
			case "flagged": return FlagStatus.Flagged;
			case "notFlagged": return FlagStatus.NotFlagged;
		}

		return FlagStatus.NotFlagged;
	}

	internal static string FlagStatusToString(FlagStatus flagStatus)
	{
		switch (flagStatus)
		{
			case FlagStatus.Complete: return "complete";
			case FlagStatus.Flagged: return "flagged";
			case FlagStatus.NotFlagged: return "notFlagged";
		}

		// Every input yields a non-null string, because unlisted values fall back to "notFlagged".
		return "notFlagged";		
	}

	/// <summary>
	/// The keys are full type names with the "#microsoft.graph." prefix, so a bare "fileAttachment"
	/// does not match. Null or unknown keys fall back to File.
	/// </summary>
	internal static AttachmentType ParseAttachmentType(string key)
	{
		switch (key)
		{
			case "#microsoft.graph.itemAttachment": return AttachmentType.Item;
			case "#microsoft.graph.referenceAttachment": return AttachmentType.Reference;
			case "#microsoft.graph.fileAttachment": return AttachmentType.File;
		}

		return AttachmentType.File;
	}

	/// <summary>
	/// Never returns null: anything other than Item or Reference is written as the file-attachment
	/// type name.
	/// </summary>
	internal static string AttachmentTypeToString(AttachmentType attachmentType)
	{
		switch (attachmentType)
		{
			case AttachmentType.Item: return "#microsoft.graph.itemAttachment";
			case AttachmentType.Reference: return "#microsoft.graph.referenceAttachment";
			case AttachmentType.File: return "#microsoft.graph.fileAttachment";
		}

		return "#microsoft.graph.fileAttachment";
	}

	/// <summary>
	/// No case reads a series-master key. Every other string, including null and typos, becomes
	/// SeriesMaster.
	/// </summary>
	internal static EventType ParseEventType(string key)
	{
		switch (key)
		{
			case "singleInstance": return EventType.SingleInstance;
			case "occurrence": return EventType.Occurrence;
			case "exception": return EventType.Exception;						
		}

		return EventType.SeriesMaster;
	}

	/// <summary>
	/// SeriesMaster has no case, so it returns null just like an undefined value. Parsing that null
	/// gives SeriesMaster again.
	/// </summary>
	internal static string EventTypeToString(EventType type)
	{
		switch (type)
		{
			case EventType.SingleInstance: return "singleInstance";
			case EventType.Occurrence: return "occurrence";
			case EventType.Exception: return "exception";
		}

		return null;
	}

	/// <summary>
	/// Null or unknown keys give Waiting, the same member that "waiting" gives, so the fallback
	/// cannot be told apart from a real waiting status.
	/// </summary>
	internal static JobStatus ParseJobStatus(string key)
	{
		switch (key)
		{
			case "notStarted": return JobStatus.NotStarted;
			case "inProgress": return JobStatus.InProgress;
			case "completed": return JobStatus.Completed;
			case "updating": return JobStatus.Updating;
			case "failed": return JobStatus.Failed;
			case "deletePending": return JobStatus.DeletePending;
			case "deleteFailed": return JobStatus.DeleteFailed;
			case "waiting": return JobStatus.Waiting;
		}

		return JobStatus.Waiting;
	}

	/// <summary>
	/// Inverse of ParseJobStatus for all eight listed members. Any other numeric value gives null.
	/// </summary>
	internal static string JobStatusToString(JobStatus status)
	{
		switch (status)
		{
			case JobStatus.NotStarted: return "notStarted";
			case JobStatus.InProgress: return "inProgress";
			case JobStatus.Completed: return "completed";
			case JobStatus.Updating: return "updating";
			case JobStatus.Failed: return "failed";
			case JobStatus.DeletePending: return "deletePending";
			case JobStatus.DeleteFailed: return "deleteFailed";
			case JobStatus.Waiting: return "waiting";
		}

		return null;
	}

	/// <summary>
	/// Null or unknown keys, including differently cased names such as "Documents", give None.
	/// </summary>
	internal static StandardDriveFolder ParseStandardDriveFolder(string key)
	{
		switch (key)
		{
			case "documents": return StandardDriveFolder.Documents;
			case "photos": return StandardDriveFolder.Photos;
			case "cameraRoll": return StandardDriveFolder.CameraRoll;
			case "appRoot": return StandardDriveFolder.AppRoot;
			case "music": return StandardDriveFolder.Music;
			
		}

		return StandardDriveFolder.None;
	}

	/// <summary>
	/// Mirror of ParseStandardDriveFolder. None and unlisted values give null.
	/// </summary>
	internal static string StandardDriveFolderToString(StandardDriveFolder folder)
	{
		switch (folder)
		{
			case StandardDriveFolder.Documents: return "documents";
			case StandardDriveFolder.Photos: return "photos";
			case StandardDriveFolder.CameraRoll: return "cameraRoll";
			case StandardDriveFolder.AppRoot: return "appRoot";
			case StandardDriveFolder.Music: return "music";
			
		}

		return null;
	}
}
