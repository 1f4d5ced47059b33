/*
 * Converts between enum values of the calendar, file and site models and the camelCase string
 * tokens that stand for them, mostly as a Parse method paired with a ToString method for each
 * enum. Each Parse method compares its input against fixed tokens with exact, case-sensitive
 * string equality. Anything it does not recognise, including null or an empty string, falls back
 * to a default member, so parsing never throws. Each ToString method writes the same tokens its
 * Parse method reads, so a recognised token survives a parse followed by a ToString unchanged, and
 * a new token must be added to both methods of a pair. The methods share no state and can be
 * called in any order.
 */
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;

internal partial class EnumStrings
{
    /// <summary>
    /// Maps each list template member to its camelCase token by lowering the first letter of the
    /// member name. For example, GenericList becomes "genericList" and DocumentLibrary becomes
    /// "documentLibrary".
    /// </summary>
    internal static string ListTemplateTypeToString(ListTemplateType listTemplateType)
    {
        switch (listTemplateType)
        {                
            case ListTemplateType.AccessRequest:
                return "accessRequest";

            case ListTemplateType.AdminTasks:
                return "adminTasks";

            case ListTemplateType.Agenda:
                return "agenda";

            case ListTemplateType.Announcements:
                return "announcements";

            case ListTemplateType.AppDataCatalog:
                return "appDataCatalog";

            case ListTemplateType.CallTrack:
                return "callTrack";

            case ListTemplateType.Categories:
                return "categories";

            case ListTemplateType.Circulation:
                return "circulation";

            case ListTemplateType.Comments:
                return "comments";

            case ListTemplateType.Contacts:
                return "contacts";

            case ListTemplateType.CustomGrid:
                return "customGrid";

            case ListTemplateType.DataConnectionLibrary:
                return "dataConnectionLibrary";

            case ListTemplateType.DataSources:
                return "dataSources";

            case ListTemplateType.Decision:
                return "decision";

            case ListTemplateType.DesignCatalog:
                return "designCatalog";

            case ListTemplateType.DeveloperSiteDraftApps:
                return "developerSiteDraftApps";

            case ListTemplateType.DiscussionBoard:
                return "discussionBoard";

            case ListTemplateType.DocumentLibrary:
                return "documentLibrary";

            case ListTemplateType.Events:
                return "events";

            case ListTemplateType.ExternalList:
                return "externalList";

            case ListTemplateType.Facility:
                return "facility";

            case ListTemplateType.GanttTasks:
                return "ganttTasks";

            case ListTemplateType.GenericList:
                return "genericList";

            case ListTemplateType.HealthReports:
                return "healthReports";

            case ListTemplateType.HealthRules:
                return "healthRules";

            case ListTemplateType.HelpLibrary:
                return "helpLibrary";

            case ListTemplateType.Holidays:
                return "holidays";

            case ListTemplateType.HomePageLibrary:
                return "homePageLibrary";

            case ListTemplateType.Imedic:
                return "imedic";

            case ListTemplateType.IssueTracking:
                return "issueTracking";               

            case ListTemplateType.Links:
                return "links";

            case ListTemplateType.ListTemplateCatalog:
                return "listTemplateCatalog";

            case ListTemplateType.MaintenanceLogs:
                return "maintenanceLogs";

            case ListTemplateType.MasterPageCatalog:
                return "masterPageCatalog";

            case ListTemplateType.MeetingObjective:
                return "meetingObjective";

            case ListTemplateType.Meetings:
                return "meetings";

            case ListTemplateType.MeetingUser:
                return "meetingUser";

            case ListTemplateType.MySiteDocumentLibrary:
                return "mySiteDocumentLibrary";

            case ListTemplateType.NoCodePublic:
                return "noCodePublic";

            case ListTemplateType.NoCodeWorkflows:
                return "noCodeWorkflows";

            case ListTemplateType.NoListTemplate:
                return "noListTemplate";

            case ListTemplateType.PictureLibrary:
                return "pictureLibrary";

            case ListTemplateType.Posts:
                return "posts";

            case ListTemplateType.SolutionCatalog:
                return "solutionCatalog";

            case ListTemplateType.Survey:
                return "survey";

            case ListTemplateType.Tasks:
                return "tasks";

            case ListTemplateType.TasksWithTimelineAndHierarchy:
                return "tasksWithTimelineAndHierarchy";

            case ListTemplateType.TextBox:
                return "textBox";

            case ListTemplateType.ThemeCatalog:
                return "themeCatalog";

            case ListTemplateType.ThingsToBring:
                return "thingsToBring";

            case ListTemplateType.Timecard:
                return "timecard";

            case ListTemplateType.UserInformation:
                return "userInformation";

            case ListTemplateType.WebPageLibrary:
                return "webPageLibrary";

            case ListTemplateType.WebPartCatalog:
                return "webPartCatalog";

            case ListTemplateType.WebTemplateCatalog:
                return "webTemplateCatalog";

            case ListTemplateType.Whereabouts:
                return "whereabouts";

            case ListTemplateType.WorkflowHistory:
                return "workflowHistory";

            case ListTemplateType.WorkflowProcess:
                return "workflowProcess";

            case ListTemplateType.XmlForm:
                return "xmlForm";

            // Reached only by values that match no case, such as an integer cast to
            // ListTemplateType. Those get "Unknown" with a capital first letter, unlike every
            // other token this method returns.
            default:
                return "Unknown";
        }
    }

    /// <summary>
    /// Uses exact, case-sensitive matches. "nearing", "critical" and "exceeded" select their
    /// members; every other input, including "normal", "Critical", "" and null, falls through to
    /// Normal.
    /// </summary>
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
        // Each token here is the same string ParseStorageSpaceState checks, so converting to a
        // string and back returns the original member.
        switch (storageSpaceState)
        {
            case StorageSpaceState.Nearing:
                return "nearing";

            case StorageSpaceState.Critical:
                return "critical";

            case StorageSpaceState.Exceeded:
                return "exceeded";
                            
            // Normal shares the default branch, so an undefined numeric value is written as
            // "normal", which the parser reads back as Normal.
            case StorageSpaceState.Normal:
            default:
                return "normal";
        }
    }

    /// <summary>
    /// Follows the same fallback pattern. "none", null or any unrecognised token becomes
    /// SharedScope.None, so None means both "not shared" and "could not interpret".
    /// </summary>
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

    /// <summary>
    /// Tokens are the lower-case member names and match ParseSharedScope exactly.
    /// </summary>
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
           
            // None and any undefined value both write "none", which parses back to None.
            case SharedScope.None:
            default:
                return "none";
        }
    }

    /// <summary>
    /// Only "published" is recognised. "checkout", null and anything else become Checkout, so
    /// Checkout also serves as the default level.
    /// </summary>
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

    /// <summary>
    /// Every member other than Published writes "checkout", including undefined numeric values.
    /// ParsePublicationLevel maps that token back to Checkout.
    /// </summary>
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

    /// <summary>
    /// The time-based tokens are camelCase ("createdTime", "lastModifiedTime"). A differently cased
    /// string such as "CreatedTime" or "createdtime" matches nothing and yields Default.
    /// </summary>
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

    /// <summary>
    /// Produces exactly the tokens ParseSortBy accepts, so a recognised sort field round-trips.
    /// </summary>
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
                
            // Default and undefined values both write "default", which ParseSortBy also maps to
            // Default through its final else.
            case SortBy.Default:
            default:
                return "default";                
        }
    }

    /// <summary>
    /// Only "ascendentItems" yields Ascending. Every other string, including null and the token
    /// SortOrderToString writes for Descending, yields Descending.
    /// </summary>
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

    /// <summary>
    /// ParseSortOrder treats any string other than "ascendentItems" as Descending. Because of that,
    /// the descending token written here still round-trips even though it is never compared on the
    /// way back in.
    /// </summary>
    internal static string SortOrderToString(SortOrder sortOrder)
    {
        if (sortOrder == SortOrder.Descending)
        {
            return "descenedItems";
        }
        else
        {
            // Ascending and any undefined numeric value take this branch.
            return "ascendentItems";
        }
    }

    /// <summary>
    /// "icons", "details" and "thumbnails" select their members; "default", null and any other
    /// input give ViewType.Default.
    /// </summary>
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

    /// <summary>
    /// Emits the same tokens ParseViewType checks, so each member round-trips.
    /// </summary>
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

    /// <summary>
    /// Only "reserved" is recognised, so "standard", null and any unknown booking string all give
    /// Standard.
    /// </summary>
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

    /// <summary>
    /// Any member other than Reserved, including undefined values, writes "standard".
    /// </summary>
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

    /// <summary>
    /// The token "unknown" maps to the Unknown member, while null or an unrecognised token maps to
    /// None. These two outcomes are kept separate: "unknown" gives Unknown, but "somethingElse"
    /// gives None.
    /// </summary>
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

    /// <summary>
    /// Writes the same tokens ParseEmptySuggestionsReason compares against, so Unknown and None
    /// stay distinguishable after a round trip.
    /// </summary>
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
                            
            // None and undefined values write "none", which the parser's final else turns back
            // into None.
            case EmptySuggestionsReason.None:
            default:
                return "none";
        }
    }

    /// <summary>
    /// "work" and "personal" are recognised; "unrestricted", null and anything else become
    /// Unrestricted.
    /// </summary>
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

    /// <summary>
    /// Uses an if-chain instead of a switch, but behaves the same way: Unrestricted and any
    /// undefined value write "unrestricted".
    /// </summary>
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

    /// <summary>
    /// The out-of-office token is the abbreviation "oof", not the member name. For example,
    /// "outOfOffice" matches nothing and yields Unknown, while "oof" yields OutOfOffice.
    /// </summary>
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

    /// <summary>
    /// Mirrors ParseFreeBusyStatus, including writing OutOfOffice as "oof", so every member
    /// round-trips.
    /// </summary>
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
                           
            // Unknown and undefined values write "unknown", which the parser's final else maps
            // back to Unknown.
            case FreeBusyStatus.Unknown:
            default:
                return "unknown";
        }
    }

    /// <summary>
    /// Uses shorter tokens than ParseFreeBusyStatus ("out" and "working" instead of "oof" and
    /// "workingElsewhere"), so the two parsers cannot be swapped. For example, "oof" gives Free
    /// here but OutOfOffice in ParseFreeBusyStatus.
    /// </summary>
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

    /// <summary>
    /// Writes the short tokens "out" and "working" that ParseAvailabilityView expects, so each
    /// member round-trips.
    /// </summary>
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
                            
            // Undefined values write "free", matching the parser's fallback.
            default:
                return "free";
        }
    }

    /// <summary>
    /// Recognises three provider tokens exactly. Any other provider string, null or "" becomes
    /// Unknown.
    /// </summary>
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

    /// <summary>
    /// Writes the same three tokens ParseOnlineMeetingProvider checks, so each recognised provider
    /// round-trips.
    /// </summary>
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
                           
            // Unknown and any undefined value write "unknown". The parser maps that token back to
            // Unknown through its final else.
            case OnlineMeetingProvider.Unknown:
            default:
                return "unknown";
        }
    }

    /// <summary>
    /// The tentative-acceptance token is compared exactly as MeetingMessageTypeToString writes it.
    /// The two methods must be edited together, or that member will parse back as None.
    /// </summary>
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

    /// <summary>
    /// Emits the same tokens ParseMeetingMessageType accepts, including its tentative-acceptance
    /// spelling, so every member round-trips.
    /// </summary>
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
                         
            // None and undefined values write "none", which the parser's final else maps back to
            // None.
            case MeetingMessageType.None:
            default:
                return "none";
        }
    }  
}
