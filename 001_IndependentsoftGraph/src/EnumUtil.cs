internal partial class EnumUtil {
    /// <summary>
    /// Walks an if/else chain comparing value with the strings returned by atj.qum for fixed keys.
    /// String == is null-safe, so null simply misses every branch and yields None.
    /// FormatTodoTaskStatus uses the same five keys, so the listed members round-trip as long as
    /// both methods keep their keys in step.
    /// </summary>
    internal static Independentsoft.Graph.Todo.TodoTaskStatus ParseTodoTaskStatus(string value) {
        if (value == atj.qum(27127)) {
            return Independentsoft.Graph.Todo.TodoTaskStatus.NotStarted;
        } else if (value == atj.qum(27016)) {
            return Independentsoft.Graph.Todo.TodoTaskStatus.InProgress;
        } else if (value == atj.qum(27037)) {
            return Independentsoft.Graph.Todo.TodoTaskStatus.Completed;
        } else if (value == atj.qum(27031)) {
            return Independentsoft.Graph.Todo.TodoTaskStatus.WaitingOnOthers;
        } else if (value == atj.qum(27047)) {
            return Independentsoft.Graph.Todo.TodoTaskStatus.Deferred;
        } else {
            return Independentsoft.Graph.Todo.TodoTaskStatus.None;
        }
    }

    internal static string FormatTodoTaskStatus(Independentsoft.Graph.Todo.TodoTaskStatus value) {
        switch (value) { 
            case Independentsoft.Graph.Todo.TodoTaskStatus.NotStarted:
                return atj.qum(27127);
            case Independentsoft.Graph.Todo.TodoTaskStatus.InProgress:
                return atj.qum(27016);
            case Independentsoft.Graph.Todo.TodoTaskStatus.Completed:
                return atj.qum(27037);
            case Independentsoft.Graph.Todo.TodoTaskStatus.WaitingOnOthers:
                return atj.qum(27031);
            case Independentsoft.Graph.Todo.TodoTaskStatus.Deferred:
                return atj.qum(27047);
            default:
                // Covers None and any undefined value. Key 27070 is shared with the fallbacks of
                // several other formatters here and with UserCreatedList in
                // ParseStandardTodoTaskListName.
                return atj.qum(27070);
        }
    }

    /// <summary>
    /// There is no None member in play. Null and every unmatched string, including whatever
    /// FormatStandardTodoTaskListName writes for its default, end in the UnknownFutureValue branch.
    /// </summary>
    internal static Independentsoft.Graph.Todo.StandardTodoTaskListName ParseStandardTodoTaskListName(string value) {
        if (value == atj.qum(27070)) {
            return Independentsoft.Graph.Todo.StandardTodoTaskListName.UserCreatedList;
        } else if (value == atj.qum(27061)) {
            return Independentsoft.Graph.Todo.StandardTodoTaskListName.TasksList;
        } else if (value == atj.qum(26953)) {
            return Independentsoft.Graph.Todo.StandardTodoTaskListName.FlaggedEmailList;
        } else {
            return Independentsoft.Graph.Todo.StandardTodoTaskListName.UnknownFutureValue;
        }
    }

    internal static string FormatStandardTodoTaskListName(Independentsoft.Graph.Todo.StandardTodoTaskListName value) {
        switch (value) { 
            case Independentsoft.Graph.Todo.StandardTodoTaskListName.UserCreatedList:
                return atj.qum(27070);
            case Independentsoft.Graph.Todo.StandardTodoTaskListName.TasksList:
                return atj.qum(27061);
            case Independentsoft.Graph.Todo.StandardTodoTaskListName.FlaggedEmailList:
                return atj.qum(26953);
            default:
                // UnknownFutureValue and any undefined value use key 26975. The parser has no
                // branch for that key and reaches UnknownFutureValue only through its else.
                return atj.qum(26975);
        }
    }

    /// <summary>
    /// Same if/else chain pattern: four exact comparisons, then UnknownFutureValue for null or any
    /// other string.
    /// </summary>
    internal static Independentsoft.Graph.Teams.OnlineMeetingRole ParseOnlineMeetingRole(string value) {
        if (value == atj.qum(26984)) {
            return Independentsoft.Graph.Teams.OnlineMeetingRole.Attendee;
        } else if (value == atj.qum(26979)) {
            return Independentsoft.Graph.Teams.OnlineMeetingRole.Presenter;
        } else if (value == atj.qum(26997)) {
            return Independentsoft.Graph.Teams.OnlineMeetingRole.Producer;
        } else if (value == atj.qum(26892)) {
            return Independentsoft.Graph.Teams.OnlineMeetingRole.Coorganizer;
        } else {
            return Independentsoft.Graph.Teams.OnlineMeetingRole.UnknownFutureValue;
        }
    }

    /// <summary>
    /// Mirror of ParseOnlineMeetingRole. UnknownFutureValue and undefined values are written with
    /// key 26975.
    /// </summary>
    internal static string FormatOnlineMeetingRole(Independentsoft.Graph.Teams.OnlineMeetingRole value) {
        switch (value) { 
            case Independentsoft.Graph.Teams.OnlineMeetingRole.Attendee:
                return atj.qum(26984);
            case Independentsoft.Graph.Teams.OnlineMeetingRole.Presenter:
                return atj.qum(26979);
            case Independentsoft.Graph.Teams.OnlineMeetingRole.Producer:
                return atj.qum(26997);
            case Independentsoft.Graph.Teams.OnlineMeetingRole.Coorganizer:
                return atj.qum(26892);
            default:
                return atj.qum(26975);
        }
    }

    /// <summary>
    /// Keys 26880 and 26907 are also used for Everyone and Organization in
    /// ParseOnlineMeetingPresenters, and 26907 for Organization in ParseTeamsAppDistributionMethod.
    /// Changing one shared key changes every one of those enums.
    /// </summary>
    internal static Independentsoft.Graph.Teams.BroadcastMeetingAudience ParseBroadcastMeetingAudience(string value) {
        if (value == atj.qum(26880)) {
            return Independentsoft.Graph.Teams.BroadcastMeetingAudience.Everyone;
        } else if (value == atj.qum(26907)) {
            return Independentsoft.Graph.Teams.BroadcastMeetingAudience.Organization;
        } else if (value == atj.qum(26926)) {
            return Independentsoft.Graph.Teams.BroadcastMeetingAudience.RoleIsAttendee;
        } else {
            return Independentsoft.Graph.Teams.BroadcastMeetingAudience.UnknownFutureValue;
        }
    }

    /// <summary>
    /// Mirror of ParseBroadcastMeetingAudience. The default branch writes key 26975.
    /// </summary>
    internal static string FormatBroadcastMeetingAudience(Independentsoft.Graph.Teams.BroadcastMeetingAudience value) {
        switch (value) { 
            case Independentsoft.Graph.Teams.BroadcastMeetingAudience.Everyone:
                return atj.qum(26880);
            case Independentsoft.Graph.Teams.BroadcastMeetingAudience.Organization:
                return atj.qum(26907);
            case Independentsoft.Graph.Teams.BroadcastMeetingAudience.RoleIsAttendee:
                return atj.qum(26926);
            default:
                return atj.qum(26975);
        }
    }

    /// <summary>
    /// Three exact comparisons. Null or anything else gives UnknownFutureValue.
    /// </summary>
    internal static Independentsoft.Graph.Teams.MeetingChatMode ParseMeetingChatMode(string value) {
        if (value == atj.qum(26943)) {
            return Independentsoft.Graph.Teams.MeetingChatMode.Enabled;
        } else if (value == atj.qum(26935)) {
            return Independentsoft.Graph.Teams.MeetingChatMode.Disabled;
        } else if (value == atj.qum(27342)) {
            return Independentsoft.Graph.Teams.MeetingChatMode.Limited;
        } else {
            return Independentsoft.Graph.Teams.MeetingChatMode.UnknownFutureValue;
        }
    }

    /// <summary>
    /// Mirror of ParseMeetingChatMode. Members other than the three listed are written with key
    /// 26975.
    /// </summary>
    internal static string FormatMeetingChatMode(Independentsoft.Graph.Teams.MeetingChatMode value) {
        switch (value) { 
            case Independentsoft.Graph.Teams.MeetingChatMode.Enabled:
                return atj.qum(26943);
            case Independentsoft.Graph.Teams.MeetingChatMode.Disabled:
                return atj.qum(26935);
            case Independentsoft.Graph.Teams.MeetingChatMode.Limited:
                return atj.qum(27342);
            default:
                return atj.qum(26975);
        }
    }

    /// <summary>
    /// The first two keys are shared with BroadcastMeetingAudience, so the same string parses to
    /// Everyone or Organization in either enum, depending on which parser the caller chooses.
    /// </summary>
    internal static Independentsoft.Graph.Teams.OnlineMeetingPresenters ParseOnlineMeetingPresenters(string value) {
        if (value == atj.qum(26880)) {
            return Independentsoft.Graph.Teams.OnlineMeetingPresenters.Everyone;
        } else if (value == atj.qum(26907)) {
            return Independentsoft.Graph.Teams.OnlineMeetingPresenters.Organization;
        } else if (value == atj.qum(27334)) {
            return Independentsoft.Graph.Teams.OnlineMeetingPresenters.RoleIsPresenter;
        } else if (value == atj.qum(27350)) {
            return Independentsoft.Graph.Teams.OnlineMeetingPresenters.Organizer;
        } else {
            return Independentsoft.Graph.Teams.OnlineMeetingPresenters.UnknownFutureValue;
        }
    }

    /// <summary>
    /// Mirror of ParseOnlineMeetingPresenters. The default uses key 26975.
    /// </summary>
    internal static string FormatOnlineMeetingPresenters(Independentsoft.Graph.Teams.OnlineMeetingPresenters value) {
        switch (value) { 
            case Independentsoft.Graph.Teams.OnlineMeetingPresenters.Everyone:
                return atj.qum(26880);
            case Independentsoft.Graph.Teams.OnlineMeetingPresenters.Organization:
                return atj.qum(26907);
            case Independentsoft.Graph.Teams.OnlineMeetingPresenters.RoleIsPresenter:
                return atj.qum(27334);
            case Independentsoft.Graph.Teams.OnlineMeetingPresenters.Organizer:
                return atj.qum(27350);
            default:
                return atj.qum(26975);
        }
    }

    /// <summary>
    /// Builds a new list with one formatted string per role, in input order; duplicates are kept
    /// and an empty list gives an empty list. A null list makes the foreach throw
    /// NullReferenceException.
    /// </summary>
    internal static System.Collections.Generic.IList<string> FormatSharingInvitationRoles(System.Collections.Generic.IList<Independentsoft.Graph.Files.SharingInvitationRole> value) {
        System.Collections.Generic.IList<string> _ret = new System.Collections.Generic.List<string>();
        foreach (Independentsoft.Graph.Files.SharingInvitationRole item in value) {
            _ret.Add(FormatSharingInvitationRole(item));
        }
        return _ret;
    }

    /// <summary>
    /// Two-way split: only the key 27368 string gives Read. Null, empty and every other string give
    /// Write.
    /// </summary>
    internal static Independentsoft.Graph.Files.SharingInvitationRole ParseSharingInvitationRole(string value) {
        if (value == atj.qum(27368)) {
            return Independentsoft.Graph.Files.SharingInvitationRole.Read;
        } else {
            return Independentsoft.Graph.Files.SharingInvitationRole.Write;
        }
    }

    /// <summary>
    /// Read writes key 27368. Write, and any other numeric value, writes key 27367, which
    /// ParseSharingInvitationRole has no branch for and so reads back as Write.
    /// </summary>
    internal static string FormatSharingInvitationRole(Independentsoft.Graph.Files.SharingInvitationRole value) {
        if (value == Independentsoft.Graph.Files.SharingInvitationRole.Read) {
            return atj.qum(27368);
        } else {
            return atj.qum(27367);
        }
    }

    /// <summary>
    /// Null is handled first because the switch below reads value.Length, which would throw on
    /// null.
    /// </summary>
    internal static Independentsoft.Graph.Files.DriveItemSourceApplication ParseDriveItemSourceApplication(string value) {
        if (value == null) { 
            return Independentsoft.Graph.Files.DriveItemSourceApplication.None;
        }
        // The length, then the first character, narrows the candidates before a full equality
        // check. For example, a 10-character string starting with 'p' is compared only with key
        // 27266, while a 7-character string skips every comparison and returns None. A key added
        // here must sit under the case for its string's exact length and first character, or it
        // will never match.
        switch (value.Length) { 
            case 6:
                switch (value[0]) { 
                    case 'y':
                        if (value == atj.qum(27387)) {
                            return Independentsoft.Graph.Files.DriveItemSourceApplication.Yammer;
                        }
                        break;
                    case 's':
                        if (value == atj.qum(31962)) {
                            return Independentsoft.Graph.Files.DriveItemSourceApplication.Stream;
                        }
                        break;
                    case 'o':
                        if (value == atj.qum(27376)) {
                            return Independentsoft.Graph.Files.DriveItemSourceApplication.Office;
                        }
                        break;
                }
                break;
            case 10:
                switch (value[0]) { 
                    case 's':
                        if (value == atj.qum(27273)) {
                            return Independentsoft.Graph.Files.DriveItemSourceApplication.SharePoint;
                        }
                        break;
                    case 'p':
                        if (value == atj.qum(27266)) {
                            return Independentsoft.Graph.Files.DriveItemSourceApplication.PowerPoint;
                        }
                        break;
                }
                break;
            case 5:
                if (value == atj.qum(27389)) {
                    return Independentsoft.Graph.Files.DriveItemSourceApplication.Teams;
                }
                break;
            case 8:
                if (value == atj.qum(27287)) {
                    return Independentsoft.Graph.Files.DriveItemSourceApplication.OneDrive;
                }
                break;
            // Unlike most parsers here, this one accepts the key 26975 explicitly as
            // UnknownFutureValue. Every other unmatched string gives None.
            case 18:
                if (value == atj.qum(26975)) {
                    return Independentsoft.Graph.Files.DriveItemSourceApplication.UnknownFutureValue;
                }
                break;
        }
        // Reached by any string whose length or first character picked no branch, or whose full
        // comparison failed.
        return Independentsoft.Graph.Files.DriveItemSourceApplication.None;
    }

    /// <summary>
    /// All eight named members have their own key. Only None and undefined values reach the default
    /// key 27070.
    /// </summary>
    internal static string FormatDriveItemSourceApplication(Independentsoft.Graph.Files.DriveItemSourceApplication value) {
        switch (value) { 
            case Independentsoft.Graph.Files.DriveItemSourceApplication.Teams:
                return atj.qum(27389);
            case Independentsoft.Graph.Files.DriveItemSourceApplication.Yammer:
                return atj.qum(27387);
            case Independentsoft.Graph.Files.DriveItemSourceApplication.SharePoint:
                return atj.qum(27273);
            case Independentsoft.Graph.Files.DriveItemSourceApplication.OneDrive:
                return atj.qum(27287);
            case Independentsoft.Graph.Files.DriveItemSourceApplication.Stream:
                return atj.qum(31962);
            case Independentsoft.Graph.Files.DriveItemSourceApplication.PowerPoint:
                return atj.qum(27266);
            case Independentsoft.Graph.Files.DriveItemSourceApplication.Office:
                return atj.qum(27376);
            case Independentsoft.Graph.Files.DriveItemSourceApplication.UnknownFutureValue:
                return atj.qum(26975);
            default:
                return atj.qum(27070);
        }
    }

    /// <summary>
    /// A plain if/else chain, with no length dispatch. The key 26975 gives UnknownFutureValue
    /// explicitly, while null and every unmatched string give None.
    /// </summary>
    internal static Independentsoft.Graph.Files.MediaSourceContentCategory ParseMediaSourceContentCategory(string value) {
        if (value == atj.qum(27310)) {
            return Independentsoft.Graph.Files.MediaSourceContentCategory.Meeting;
        } else if (value == atj.qum(27302)) {
            return Independentsoft.Graph.Files.MediaSourceContentCategory.LiveStream;
        } else if (value == atj.qum(27323)) {
            return Independentsoft.Graph.Files.MediaSourceContentCategory.Presentation;
        } else if (value == atj.qum(27214)) {
            return Independentsoft.Graph.Files.MediaSourceContentCategory.ScreenRecording;
        } else if (value == atj.qum(26975)) {
            return Independentsoft.Graph.Files.MediaSourceContentCategory.UnknownFutureValue;
        } else {
            return Independentsoft.Graph.Files.MediaSourceContentCategory.None;
        }
    }

    /// <summary>
    /// Mirror of ParseMediaSourceContentCategory. None and undefined values use the shared fallback
    /// key 27070.
    /// </summary>
    internal static string FormatMediaSourceContentCategory(Independentsoft.Graph.Files.MediaSourceContentCategory value) {
        switch (value) { 
            case Independentsoft.Graph.Files.MediaSourceContentCategory.Meeting:
                return atj.qum(27310);
            case Independentsoft.Graph.Files.MediaSourceContentCategory.LiveStream:
                return atj.qum(27302);
            case Independentsoft.Graph.Files.MediaSourceContentCategory.Presentation:
                return atj.qum(27323);
            case Independentsoft.Graph.Files.MediaSourceContentCategory.ScreenRecording:
                return atj.qum(27214);
            case Independentsoft.Graph.Files.MediaSourceContentCategory.UnknownFutureValue:
                return atj.qum(26975);
            default:
                return atj.qum(27070);
        }
    }

    /// <summary>
    /// Only the key 27230 string gives Folder. Null and every other string give File.
    /// </summary>
    internal static Independentsoft.Graph.Files.DeleteActionObjectType ParseDeleteActionObjectType(string value) {
        if (value == atj.qum(27230)) {
            return Independentsoft.Graph.Files.DeleteActionObjectType.Folder;
        } else {
            return Independentsoft.Graph.Files.DeleteActionObjectType.File;
        }
    }

    /// <summary>
    /// Folder writes key 27230. File and any other value write key 27223, which the parser leaves
    /// to its else branch, giving File.
    /// </summary>
    internal static string FormatDeleteActionObjectType(Independentsoft.Graph.Files.DeleteActionObjectType value) {
        if (value == Independentsoft.Graph.Files.DeleteActionObjectType.Folder) {
            return atj.qum(27230);
        } else {
            return atj.qum(27223);
        }
    }

    /// <summary>
    /// Three exact comparisons. Null or any other string gives None.
    /// </summary>
    internal static Independentsoft.Graph.ChangeNotifications.LifecycleEventType ParseLifecycleEventType(string value) {
        if (value == atj.qum(27218)) {
            return Independentsoft.Graph.ChangeNotifications.LifecycleEventType.Missed;
        } else if (value == atj.qum(27243)) {
            return Independentsoft.Graph.ChangeNotifications.LifecycleEventType.SubscriptionRemoved;
        } else if (value == atj.qum(27255)) {
            return Independentsoft.Graph.ChangeNotifications.LifecycleEventType.ReauthorizationRequired;
        } else {
            return Independentsoft.Graph.ChangeNotifications.LifecycleEventType.None;
        }
    }

    /// <summary>
    /// Mirror of ParseLifecycleEventType. None and undefined values use key 27070.
    /// </summary>
    internal static string FormatLifecycleEventType(Independentsoft.Graph.ChangeNotifications.LifecycleEventType value) {
        switch (value) { 
            case Independentsoft.Graph.ChangeNotifications.LifecycleEventType.Missed:
                return atj.qum(27218);
            case Independentsoft.Graph.ChangeNotifications.LifecycleEventType.SubscriptionRemoved:
                return atj.qum(27243);
            case Independentsoft.Graph.ChangeNotifications.LifecycleEventType.ReauthorizationRequired:
                return atj.qum(27255);
            default:
                return atj.qum(27070);
        }
    }

    /// <summary>
    /// Four exact comparisons. Null or unrecognised strings give None.
    /// </summary>
    internal static Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion ParseLatestSupportedTlsVersion(string value) {
        if (value == atj.qum(27167)) {
            return Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.V1_0;
        } else if (value == atj.qum(27162)) {
            return Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.V1_1;
        } else if (value == atj.qum(27153)) {
            return Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.V1_2;
        } else if (value == atj.qum(27180)) {
            return Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.V1_3;
        } else {
            return Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.None;
        }
    }

    /// <summary>
    /// Mirror of ParseLatestSupportedTlsVersion. The default key 27070 is used for None and
    /// undefined values.
    /// </summary>
    internal static string FormatLatestSupportedTlsVersion(Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion value) {
        switch (value) { 
            case Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.V1_0:
                return atj.qum(27167);
            case Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.V1_1:
                return atj.qum(27162);
            case Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.V1_2:
                return atj.qum(27153);
            case Independentsoft.Graph.ChangeNotifications.LatestSupportedTlsVersion.V1_3:
                return atj.qum(27180);
            default:
                return atj.qum(27070);
        }
    }

    /// <summary>
    /// Only Created and Updated are compared. Null, empty and any unrecognised string all become
    /// Deleted. Key 27195, which FormatChangeType writes for Deleted, is never checked here.
    /// </summary>
    internal static Independentsoft.Graph.ChangeNotifications.ChangeType ParseChangeType(string value) {
        if (value == atj.qum(27179)) {
            return Independentsoft.Graph.ChangeNotifications.ChangeType.Created;
        } else if (value == atj.qum(27171)) {
            return Independentsoft.Graph.ChangeNotifications.ChangeType.Updated;
        } else {
            return Independentsoft.Graph.ChangeNotifications.ChangeType.Deleted;
        }
    }

    internal static string FormatChangeType(Independentsoft.Graph.ChangeNotifications.ChangeType value) {
        if (value == Independentsoft.Graph.ChangeNotifications.ChangeType.Created) {
            return atj.qum(27179);
        } else if (value == Independentsoft.Graph.ChangeNotifications.ChangeType.Updated) {
            return atj.qum(27171);
        } else {
            return atj.qum(27195);
        }
    }

    /// <summary>
    /// Null or empty input gives an empty list. Otherwise the text is split on ',' and each piece
    /// is parsed exactly as it stands, with no trimming. Empty pieces are kept, so a value ending
    /// in a comma yields an extra item, which ParseChangeType turns into Deleted, and duplicates
    /// are kept too.
    /// </summary>
    internal static System.Collections.Generic.IList<Independentsoft.Graph.ChangeNotifications.ChangeType> ParseChangeTypes(string value) {
        System.Collections.Generic.IList<Independentsoft.Graph.ChangeNotifications.ChangeType> _ret = new System.Collections.Generic.List<Independentsoft.Graph.ChangeNotifications.ChangeType>();
        if (value != null) {
            if (value.Length > 0) {
                string[] items = value.Split(',');
                for (int j = 0; (j < items.Length); j++) {
                    string item = items[j];
                    _ret.Add(ParseChangeType(item));
                }
            }
        }
        return _ret;
    }

    /// <summary>
    /// Appends each formatted item, with the key 28385 string between items but not after the last
    /// one. An empty list gives "", and three items give item0, separator, item1, separator, item2.
    /// ParseChangeTypes splits only on ',', so the two round-trip only if that separator string is
    /// that character.
    /// </summary>
    internal static string FormatChangeTypes(System.Collections.Generic.IList<Independentsoft.Graph.ChangeNotifications.ChangeType> value) {
        string _ret = "";
        for (int i = 0; (i < value.Count); i++) {
            _ret = (_ret + FormatChangeType(value[i]));
            if ((i < (value.Count - 1))) {
                _ret = (_ret + atj.qum(28385));
            }
        }
        return _ret;
    }

    /// <summary>
    /// Two exact comparisons. Null or any other string gives Sideloaded. Key 26907 is the same one
    /// the meeting enums use for Organization.
    /// </summary>
    internal static Independentsoft.Graph.Teams.TeamsAppDistributionMethod ParseTeamsAppDistributionMethod(string value) {
        if (value == atj.qum(27187)) {
            return Independentsoft.Graph.Teams.TeamsAppDistributionMethod.Store;
        } else if (value == atj.qum(26907)) {
            return Independentsoft.Graph.Teams.TeamsAppDistributionMethod.Organization;
        } else {
            return Independentsoft.Graph.Teams.TeamsAppDistributionMethod.Sideloaded;
        }
    }

    /// <summary>
    /// Store and Organization have their own keys. Sideloaded, and any other value, writes key
    /// 27593, which the parser reads through its else branch as Sideloaded.
    /// </summary>
    internal static string FormatTeamsAppDistributionMethod(Independentsoft.Graph.Teams.TeamsAppDistributionMethod value) {
        if (value == Independentsoft.Graph.Teams.TeamsAppDistributionMethod.Store) {
            return atj.qum(27187);
        } else if (value == Independentsoft.Graph.Teams.TeamsAppDistributionMethod.Organization) {
            return atj.qum(26907);
        } else {
            return atj.qum(27593);
        }
    }
}
