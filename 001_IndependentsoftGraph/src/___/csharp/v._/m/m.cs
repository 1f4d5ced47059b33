using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;

internal partial class m
{
    internal static string ListTemplateTypeToString(ListTemplateType listTemplateType)
    {
        switch (listTemplateType)
        {                
            case ListTemplateType.AccessRequest:
                return "AccessRequest";

            case ListTemplateType.AdminTasks:
                return "AdminTasks";

            case ListTemplateType.Agenda:
                return "Agenda";

            case ListTemplateType.Announcements:
                return "Announcements";

            case ListTemplateType.AppDataCatalog:
                return "AppDataCatalog";

            case ListTemplateType.CallTrack:
                return "CallTrack";

            case ListTemplateType.Categories:
                return "Categories";

            case ListTemplateType.Circulation:
                return "Circulation";

            case ListTemplateType.Comments:
                return "Comments";

            case ListTemplateType.Contacts:
                return "Contacts";

            case ListTemplateType.CustomGrid:
                return "CustomGrid";

            case ListTemplateType.DataConnectionLibrary:
                return "DataConnectionLibrary";

            case ListTemplateType.DataSources:
                return "DataSources";

            case ListTemplateType.Decision:
                return "Decision";

            case ListTemplateType.DesignCatalog:
                return "DesignCatalog";

            case ListTemplateType.DeveloperSiteDraftApps:
                return "DeveloperSiteDraftApps";

            case ListTemplateType.DiscussionBoard:
                return "DiscussionBoard";

            case ListTemplateType.DocumentLibrary:
                return "DocumentLibrary";

            case ListTemplateType.Events:
                return "Events";

            case ListTemplateType.ExternalList:
                return "ExternalList";

            case ListTemplateType.Facility:
                return "Facility";

            case ListTemplateType.GanttTasks:
                return "GanttTasks";

            case ListTemplateType.GenericList:
                return "GenericList";

            case ListTemplateType.HealthReports:
                return "HealthReports";

            case ListTemplateType.HealthRules:
                return "HealthRules";

            case ListTemplateType.HelpLibrary:
                return "HelpLibrary";

            case ListTemplateType.Holidays:
                return "Holidays";

            case ListTemplateType.HomePageLibrary:
                return "HomePageLibrary";

            case ListTemplateType.Imedic:
                return "Imedic";

            case ListTemplateType.IssueTracking:
                return "IssueTracking";               

            case ListTemplateType.Links:
                return "Links";

            case ListTemplateType.ListTemplateCatalog:
                return "ListTemplateCatalog";

            case ListTemplateType.MaintenanceLogs:
                return "MaintenanceLogs";

            case ListTemplateType.MasterPageCatalog:
                return "MasterPageCatalog";

            case ListTemplateType.MeetingObjective:
                return "MeetingObjective";

            case ListTemplateType.Meetings:
                return "Meetings";

            case ListTemplateType.MeetingUser:
                return "MeetingUser";

            case ListTemplateType.MySiteDocumentLibrary:
                return "MySiteDocumentLibrary";

            case ListTemplateType.NoCodePublic:
                return "NoCodePublic";

            case ListTemplateType.NoCodeWorkflows:
                return "NoCodeWorkflows";

            case ListTemplateType.NoListTemplate:
                return "NoListTemplate";

            case ListTemplateType.PictureLibrary:
                return "PictureLibrary";

            case ListTemplateType.Posts:
                return "Posts";

            case ListTemplateType.SolutionCatalog:
                return "SolutionCatalog";

            case ListTemplateType.Survey:
                return "Survey";

            case ListTemplateType.Tasks:
                return "Tasks";

            case ListTemplateType.TasksWithTimelineAndHierarchy:
                return "TasksWithTimelineAndHierarchy";

            case ListTemplateType.TextBox:
                return "TextBox";

            case ListTemplateType.ThemeCatalog:
                return "ThemeCatalog";

            case ListTemplateType.ThingsToBring:
                return "ThingsToBring";

            case ListTemplateType.Timecard:
                return "Timecard";

            case ListTemplateType.UserInformation:
                return "UserInformation";

            case ListTemplateType.WebPageLibrary:
                return "WebPageLibrary";

            case ListTemplateType.WebPartCatalog:
                return "WebPartCatalog";

            case ListTemplateType.WebTemplateCatalog:
                return "WebTemplateCatalog";

            case ListTemplateType.Whereabouts:
                return "Whereabouts";

            case ListTemplateType.WorkflowHistory:
                return "WorkflowHistory";

            case ListTemplateType.WorkflowProcess:
                return "WorkflowProcess";

            case ListTemplateType.XmlForm:
                return "XmlForm";

            default:
                return "Unknown";
        }
    }

    internal static StorageSpaceState ParseStorageSpaceState(string storageSpaceState)
    {
        if (storageSpaceState == "nearing")
        {
            return StorageSpaceState.Nearing;
        }
        else if (storageSpaceState == "critical")
        {
            return StorageSpaceState.Critical;
        }
        else if (storageSpaceState == "exceeded")
        {
            return StorageSpaceState.Exceeded;
        }
        else
        {
            return StorageSpaceState.Normal;
        }
    }

    internal static string StorageSpaceStateToString(StorageSpaceState storageSpaceState)
    {
        switch (storageSpaceState)
        {
            case StorageSpaceState.Nearing:
                return "nearing";

            case StorageSpaceState.Critical:
                return "critical";

            case StorageSpaceState.Exceeded:
                return "exceeded";
                            
            case StorageSpaceState.Normal:
            default:
                return "normal";
        }
    }

    internal static SharedScope ParseSharedScope(string sharedScope)
    {
        if (sharedScope == "anonymous")
        {
            return SharedScope.Anonymous;
        }
        else if (sharedScope == "organization")
        {
            return SharedScope.Organization;
        }
        else if (sharedScope == "users")
        {
            return SharedScope.Users;
        }
        else
        {
            return SharedScope.None;
        }
    }

    internal static string SharedScopeToString(SharedScope sharedScope)
    {
        switch (sharedScope)
        {
            case SharedScope.Anonymous:
                return "anonymous";

            case SharedScope.Organization:
                return "organization";

            case SharedScope.Users:
                return "users";
           
            case SharedScope.None:
            default:
                return "none";
        }
    }

    internal static PublicationLevel ParsePublicationLevel(string publicationLevel)
    {
        if (publicationLevel == "published")
        {
            return PublicationLevel.Published;
        }
        else
        {
            return PublicationLevel.Checkout;
        }
    }

    internal static string PublicationLevelToString(PublicationLevel publicationLevel)
    {
        if (publicationLevel == PublicationLevel.Published)
        {
            return "published";
        }
        else
        {
            return "checkout";
        }
    }

    internal static SortBy ParseSortBy(string sortBy)
    {
        if (sortBy == "name")
        {
            return SortBy.Name;
        }
        else if (sortBy == "type")
        {
            return SortBy.Type;
        }
        else if (sortBy == "size")
        {
            return SortBy.Size;
        }
        else if (sortBy == "createdTime")
        {
            return SortBy.CreatedTime;
        }
        else if (sortBy == "lastModifiedTime")
        {
            return SortBy.LastModifiedTime;
        }
        else if (sortBy == "sequence")
        {
            return SortBy.Sequence;
        }
        else
        {
            return SortBy.Default;
        }
    }

    internal static string SortByToString(SortBy sortBy)
    {
        switch (sortBy)
        {
            case SortBy.Name:
                return "name";

            case SortBy.Type:
                return "type";

            case SortBy.Size:
                return "size";

            case SortBy.CreatedTime:
                return "createdTime";
                
            case SortBy.LastModifiedTime:
                return "lastModifiedTime";
                
            case SortBy.Sequence:
                return "sequence";
                
            case SortBy.Default:
            default:
                return "default";                
        }
    }

    internal static SortOrder ParseSortOrder(string sortOrder)
    {
        if (sortOrder == "ascendentItems")
        {
            return SortOrder.Ascending;
        }
        else
        {
            return SortOrder.Descending;
        }
    }

    internal static string SortOrderToString(SortOrder sortOrder)
    {
        if (sortOrder == SortOrder.Descending)
        {
            return "descenedItems";
        }
        else
        {
            return "ascendentItems";
        }
    }

    internal static ViewType ParseViewType(string viewType)
    {
        if (viewType == "icons")
        {
            return ViewType.Icons;
        }
        else if (viewType == "details")
        {
            return ViewType.Details;
        }
        else if (viewType == "thumbnails")
        {
            return ViewType.Thumbnails;
        }
        else
        {
            return ViewType.Default;
        }
    }

    internal static string ViewTypeToString(ViewType viewType)
    {
        switch (viewType)
        {
            case ViewType.Icons:
                return "icons";

            case ViewType.Details:
                return "details";

            case ViewType.Thumbnails:
                return "thumbnails";
                          
            case ViewType.Default:
            default:
                return "default";
        }
    }

    internal static BookingType ParseBookingType(string bookingType)
    {
        if (bookingType == "reserved")
        {
            return BookingType.Reserved;
        }
        else
        {
            return BookingType.Standard;
        }
    }

    internal static string BookingTypeToString(BookingType bookingType)
    {
        if (bookingType == BookingType.Reserved)
        {
            return "reserved";
        }
        else
        {
            return "standard";
        }
    }

    internal static EmptySuggestionsReason ParseEmptySuggestionsReason(string emptySuggestionsReason)
    {
        if (emptySuggestionsReason == "attendeesUnavailable")
        {
            return EmptySuggestionsReason.AttendeesUnavailable;
        }
        else if (emptySuggestionsReason == "attendeesUnavailableOrUnknown")
        {
            return EmptySuggestionsReason.AttendeesUnavailableOrUnknown;
        }
        else if (emptySuggestionsReason == "locationsUnavailable")
        {
            return EmptySuggestionsReason.LocationsUnavailable;
        }
        else if (emptySuggestionsReason == "organizerUnavailable")
        {
            return EmptySuggestionsReason.OrganizerUnavailable;
        }
        else if (emptySuggestionsReason == "unknown")
        {
            return EmptySuggestionsReason.Unknown;
        }
        else
        {
            return EmptySuggestionsReason.None;
        }
    }

    internal static string EmptySuggestionsReasonToString(EmptySuggestionsReason emptySuggestionsReason)
    {
        switch (emptySuggestionsReason)
        {
            case EmptySuggestionsReason.AttendeesUnavailable:
                return "attendeesUnavailable";

            case EmptySuggestionsReason.AttendeesUnavailableOrUnknown:
                return "attendeesUnavailableOrUnknown";

            case EmptySuggestionsReason.LocationsUnavailable:
                return "locationsUnavailable";

            case EmptySuggestionsReason.OrganizerUnavailable:
                return "organizerUnavailable";

            case EmptySuggestionsReason.Unknown:
                return "unknown";
                            
            case EmptySuggestionsReason.None:
            default:
                return "none";
        }
    }

    internal static ActivityDomain ParseActivityDomain(string activityDomain)
    {
        if (activityDomain == "work")
        {
            return ActivityDomain.Work;
        }
        else if (activityDomain == "personal")
        {
            return ActivityDomain.Personal;
        }
        else
        {
            return ActivityDomain.Unrestricted;
        }
    }

    internal static string ActivityDomainToString(ActivityDomain activityDomain)
    {
        if (activityDomain == ActivityDomain.Work)
        {
            return "work";
        }
        else if (activityDomain == ActivityDomain.Personal)
        {
            return "personal";
        }
        else
        {
            return "unrestricted";
        }
    }

    internal static FreeBusyStatus ParseFreeBusyStatus(string freeBusyStatus)
    {
        if (freeBusyStatus == "free")
        {
            return FreeBusyStatus.Free;
        }
        else if (freeBusyStatus == "tentative")
        {
            return FreeBusyStatus.Tentative;
        }
        else if (freeBusyStatus == "busy")
        {
            return FreeBusyStatus.Busy;
        }
        else if (freeBusyStatus == "oof")
        {
            return FreeBusyStatus.OutOfOffice;
        }
        else if (freeBusyStatus == "workingElsewhere")
        {
            return FreeBusyStatus.WorkingElsewhere;
        }
        else
        {
            return FreeBusyStatus.Unknown;
        }
    }

    internal static string FreeBusyStatusToString(FreeBusyStatus freeBusyStatus)
    {
        switch (freeBusyStatus)
        {
            case FreeBusyStatus.Free:
                return "free";

            case FreeBusyStatus.Tentative:
                return "tentative";

            case FreeBusyStatus.Busy:
                return "busy";

            case FreeBusyStatus.OutOfOffice:
                return "oof";

            case FreeBusyStatus.WorkingElsewhere:
                return "workingElsewhere";
                           
            case FreeBusyStatus.Unknown:
            default:
                return "unknown";
        }
    }

    internal static AvailabilityView ParseAvailabilityView(string availabilityView)
    {
        if (availabilityView == "free")
        {
            return AvailabilityView.Free;
        }
        else if (availabilityView == "tentative")
        {
            return AvailabilityView.Tentative;
        }
        else if (availabilityView == "busy")
        {
            return AvailabilityView.Busy;
        }
        else if (availabilityView == "out")
        {
            return AvailabilityView.OutOfOffice;
        }
        else if (availabilityView == "working")
        {
            return AvailabilityView.WorkingElsewhere;
        }
        else
        {
            return AvailabilityView.Free;
        }
    }

    internal static string AvailabilityViewToString(AvailabilityView availabilityView)
    {
        switch (availabilityView)
        {
            case AvailabilityView.Free:
                return "free";

            case AvailabilityView.Tentative:
                return "tentative";

            case AvailabilityView.Busy:
                return "busy";

            case AvailabilityView.OutOfOffice:
                return "out";

            case AvailabilityView.WorkingElsewhere:
                return "working";
                            
            default:
                return "free";
        }
    }

    internal static OnlineMeetingProvider ParseOnlineMeetingProvider(string onlineMeetingProvider)
    {
        if (onlineMeetingProvider == "skypeForBusiness")
        {
            return OnlineMeetingProvider.SkypeForBusiness;
        }
        else if (onlineMeetingProvider == "skypeForConsumer")
        {
            return OnlineMeetingProvider.SkypeForConsumer;
        }
        else if (onlineMeetingProvider == "teamsForBusiness")
        {
            return OnlineMeetingProvider.TeamsForBusiness;
        }
        else
        {
            return OnlineMeetingProvider.Unknown;
        }
    }

    internal static string OnlineMeetingProviderToString(OnlineMeetingProvider onlineMeetingProvider)
    {
        switch (onlineMeetingProvider)
        {
            case OnlineMeetingProvider.SkypeForBusiness:
                return "skypeForBusiness";

            case OnlineMeetingProvider.SkypeForConsumer:
                return "skypeForConsumer";

            case OnlineMeetingProvider.TeamsForBusiness:
                return "teamsForBusiness";
                           
            case OnlineMeetingProvider.Unknown:
            default:
                return "unknown";
        }
    }

    internal static MeetingMessageType ParseMeetingMessageType(string meetingMessageType)
    {
        if (meetingMessageType == "meetingRequest")
        {
            return MeetingMessageType.MeetingRequest;
        }
        else if (meetingMessageType == "meetingCancelled")
        {
            return MeetingMessageType.MeetingCancelled;
        }
        else if (meetingMessageType == "meetingAccepted")
        {
            return MeetingMessageType.MeetingAccepted;
        }
        else if (meetingMessageType == "meetingTenativelyAccepted")
        {
            return MeetingMessageType.MeetingTentativelyAccepted;
        }
        else if (meetingMessageType == "meetingDeclined")
        {
            return MeetingMessageType.MeetingDeclined;
        }
        else
        {
            return MeetingMessageType.None;
        }
    }

    internal static string MeetingMessageTypeToString(MeetingMessageType meetingMessageType)
    {
        switch (meetingMessageType)
        {
            case MeetingMessageType.MeetingRequest:
                return "meetingRequest";

            case MeetingMessageType.MeetingCancelled:
                return "meetingCancelled";

            case MeetingMessageType.MeetingAccepted:
                return "meetingAccepted";

            case MeetingMessageType.MeetingTentativelyAccepted:
                return "meetingTenativelyAccepted";

            case MeetingMessageType.MeetingDeclined:
                return "meetingDeclined";
                         
            case MeetingMessageType.None:
            default:
                return "none";
        }
    }  
}
