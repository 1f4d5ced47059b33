/*
 * Builds request URL strings for the client by starting from the service root and appending
 * resource segments and fixed endpoint suffixes. Most builders follow one order: base root, then
 * the user segment, then optional group, calendar or item segments, then a suffix such as
 * "/events". When no user id is given, the Path of a default-constructed Users.UserId is used.
 * Each id object's Path is appended verbatim, so it carries its own separators. The file also
 * exposes two properties that change the shared httpClient for every later request, and a
 * shorthand AcceptEvent overload.
 */
using System;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Appends "/identifier" only when identifier is non-null and non-empty, then "/decline";
        /// for example, identifier "e1" yields root + user path + "/e1/decline", while an empty
        /// identifier yields root + user path + "/decline".
        /// </summary>
        private string CreateAcceptDeclineDelete3UriPath(Users.UserId userId, string identifier)
        {
            string url = CreateBaseUriPath();
            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(identifier != null && identifier.Length > 0)
            {
                url += "/" + identifier;
            }

            url += "/decline";
            return url;
        }
        
        /// <summary>
        /// Same shape as the decline builder above, but ends in "/cancel"; a null or empty
        /// identifier likewise drops the item segment.
        /// </summary>
        private string CreateAcceptDeclineDelete3UriPath2(Users.UserId userId, string identifier)
        {
            string url = CreateBaseUriPath();
            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(identifier != null && identifier.Length > 0)
            {
                url += "/" + identifier;
            }

            url += "/cancel";
            return url;
        }
        
        /// <summary>
        /// The identifier is an OutlookResourceId whose own Path supplies the item segment, so no
        /// "/" is inserted before it here; a null identifier leaves just the user path before
        /// "/decline".
        /// </summary>
        private string CreateAcceptDeclineDeleteAccountUriPath(Users.UserId userId, OutlookResourceId identifier)
        {
            string url = CreateBaseUriPath();

            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(identifier != null) 
            {
                url += identifier.Path;
            }

            url += "/decline";
            return url;
        }
        
        /// <summary>
        /// userId is typed as ResourceId, so any resource id's Path can stand in for the user
        /// segment; a null value still falls back to the default Users.UserId path.
        /// </summary>
        private string CreateAcceptDeclineDeleteAccountUriPath3(ResourceId userId, OutlookResourceId identifier)
        {
            string url = CreateBaseUriPath();

            if(userId != null) 
            {
                url += userId.Path;
            }
            else 
            {
                url += new Users.UserId().Path;
            }

            if(identifier != null) 
            {
                url += identifier.Path;
            }

            url += "/accept";

            return url;
        }

        /// <summary>
        /// Same result as the ResourceId-based accept builder above; only the parameter type of
        /// userId differs.
        /// </summary>
        private string CreateAcceptDeleteCreateAccountUriPath(Users.UserId userId, OutlookResourceId identifier)
        {
            string url = CreateBaseUriPath();

            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(identifier != null)
            {
                url += identifier.Path;
            }

            url += "/accept";
            return url;
        }

        /// <summary>
        /// Unlike the builders above there is no fallback here: userId must be non-null or reading
        /// Path throws NullReferenceException.
        /// </summary>
        private string CreateAliasesUriPath(Users.UserId userId)
        {
            return CreateBaseUriPath() + userId.Path + "/aliases";
        }

        private string CreateAppRoleAssignmentsUriPath(Users.UserId userId)
        {
            return CreateBaseUriPath() + userId.Path + "/appRoleAssignments";
        }

        /// <summary>
        /// Requires a non-null userId; identifier is inserted between slashes with no check, so the
        /// caller must supply the segment.
        /// </summary>
        private string CreateCalendarViewUriPath(Users.UserId userId, string identifier)
        {
            return CreateBaseUriPath() + userId.Path + "/" + identifier + "/calendarView";
        }

        /// <summary>
        /// Unlike the decline and cancel builders, the "/identifier" segment is appended even when
        /// identifier is null or empty.
        /// </summary>
        private string CreateItemUriPath2(Users.UserId userId, string identifier)
        {
            string url = CreateBaseUriPath();

            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            url += "/" + identifier;
            return url;
        }

        /// <summary>
        /// Always targets the signed-in user's calendars and ignores any user id.
        /// </summary>
        private string CreateCalendarsUriPath()
        {
            return CreateBaseUriPath() + "/me/calendars";
        }

        /// <summary>
        /// Passes a null calendar id, so the result is root + user path + "/events".
        /// </summary>
        private string CreateEventsUriPath(Users.UserId userId)
        {
            return CreateEventsUriPath(userId, null);
        }

        /// <summary>
        /// A non-empty calendarId scopes the events to one calendar: calendarId "c1" gives root +
        /// user path + "/calendars/c1/events".
        /// </summary>
        private string CreateEventsUriPath(Users.UserId userId, string calendarId)
        {
            string url = CreateBaseUriPath();

            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(calendarId != null && calendarId.Length > 0)
            {
                url += "/calendars/" + calendarId;
            }

            url += "/events";
            return url;
        }

        /// <summary>
        /// With a non-empty identifier this returns the calendar view of that calendar, for example
        /// "/calendars/c1/calendarView" after the user path.
        /// </summary>
        private string CreateAllUriPath(Users.UserId userId, string identifier)
        {
            string url = CreateBaseUriPath();

            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(identifier != null && identifier.Length > 0)
            {
                url += "/calendars/" + identifier + "/calendarView";
            }
            else
            {
                url += "";
            }

            return url;
        }

        /// <summary>
        /// Every builder in this class starts from this value, so a change to _serviceRootUrl
        /// affects all generated URLs.
        /// </summary>
        private string CreateBaseUriPath()
        {
            return "" + _serviceRootUrl;
        }

        /// <summary>
        /// Passes null group and calendar, so the result is root + user path + "/calendars".
        /// </summary>
        private string CreateCalendarsUriPath(ResourceId userId)
        {
            return CreateCalendarsUriPath(userId, null, null);
        }

        /// <summary>
        /// Segments are appended in the order user, calendar group, calendar; a null id skips its
        /// segment without affecting the others.
        /// </summary>
        private string CreateCalendarsUriPath(ResourceId userId, Calendars.CalendarGroupId calendarGroupId, Calendars.CalendarId calendarId)
        {
            string url = CreateBaseUriPath();

            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(calendarGroupId != null) 
            {
                url += calendarGroupId.Path;
            }

            if(calendarId != null) 
            {
                url += calendarId.Path;
            }

            url += "/calendars";

            return url;
        }

        /// <summary>
        /// Fixed path to the signed-in user's default calendar events; takes no user id.
        /// </summary>
        private string CreateUriPath()
        {
            return CreateBaseUriPath() + "/me/calendar/events";
        }

        /// <summary>
        /// Delegates with null group and calendar, giving root + user path + "/calendar".
        /// </summary>
        private string CreateCalendarUriPath(Users.UserId userId)
        {
            return CreateCalendarUriPath(userId, null, null);
        }
        
        /// <summary>
        /// Same segment order as the calendars builder, but ends in the singular "/calendar".
        /// </summary>
        private string CreateCalendarUriPath(Users.UserId userId, Calendars.CalendarGroupId calendarGroupId, Calendars.CalendarId calendarId)
        {
            string url = CreateBaseUriPath();

            if(userId != null) 
            {
                url += userId.Path;
            }
            else 
            {
                url += new Users.UserId().Path;
            }

            if(calendarGroupId != null) 
            {
                url += calendarGroupId.Path;
            }

            if(calendarId != null) 
            {
                url += calendarId.Path;
            }

            url += "/calendar";
            return url;
        }

        /// <summary>
        /// Same segment order as the calendar builders, ending in "/events"; its result matches
        /// CreateUriPath with the same three arguments.
        /// </summary>
        private string CreateMultipartUriPath(Users.UserId userId, Calendars.CalendarGroupId calendarGroupId, Calendars.CalendarId calendarId) 
        {
            string url = CreateBaseUriPath();
            if(userId != null) 
            {
                url += userId.Path;
            }
            else 
            {
                url += new Users.UserId().Path;
            }

            if(calendarGroupId != null) 
            {
                url += calendarGroupId.Path;
            }

            if(calendarId != null) 
            {
                url += calendarId.Path;
            }

            url += "/events";

            return url;
        }

        /// <summary>
        /// Null group or calendar skips that segment, so passing only a user id gives that user's
        /// events collection.
        /// </summary>
        private string CreateUriPath(Users.UserId userId, Calendars.CalendarGroupId calendarGroupId, Calendars.CalendarId calendarId)
        {
            string url = CreateBaseUriPath();

            if(userId != null) 
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(calendarGroupId != null) 
            {
                url += calendarGroupId.Path;
            }

            if(calendarId != null) 
            {
                url += calendarId.Path;
            }

            url += "/events";
            return url;
        }

        /// <summary>
        /// This builder and the next several read userId.Path directly, so each of them requires a
        /// non-null userId.
        /// </summary>
        private string CreateCalendarGroupUriPath(Users.UserId userId)
        {
            return CreateBaseUriPath() + userId.Path + "/calendarGroups";
        }

        private string CreateSubscriptionsUriPath()
        {
            // Collection root for subscriptions; CreateSubscriptionUriPath builds on it.
            return CreateBaseUriPath() + "/subscriptions";
        }

        /// <summary>
        /// identifier is appended unchecked after "/users/".
        /// </summary>
        private string CreateUsersUriPath(string identifier)
        {
            return CreateBaseUriPath() + "/users/" + identifier;
        }

        private string CreateMailboxSettingsUriPath(Users.UserId userId)
        {
            return CreateBaseUriPath() + userId.Path + "/mailboxSettings";
        }

        private string CreateMessagesUriPath(Users.UserId userId)
        {
            return CreateBaseUriPath() + userId.Path + "/messages";
        }

        private string CreatePeopleUriPath(Users.UserId userId)
        {
            return CreateBaseUriPath() + userId.Path + "/people";
        }

        private string CreateSupportedTimeZonesUriPath(Users.UserId userId)
        {
            // The suffix nests under "/outlook" after the user segment.
            return CreateBaseUriPath() + userId.Path + "/outlook/supportedTimeZones";
        }

        /// <summary>
        /// A null identifier returns the collection path. An empty string is not treated as null,
        /// so it still gets a trailing "/" segment.
        /// </summary>
        private string CreateSubscriptionUriPath(string identifier)
        {
            if(identifier == null)
            {
                return CreateSubscriptionsUriPath() + "";
            }

            return CreateSubscriptionsUriPath() + "/" + identifier + "";
        }

        /// <summary>
        /// Chains through the ResourceId overload with a null user, so the default user path is
        /// used.
        /// </summary>
        private string CreateColumnsUriPath()
        {
            return CreateColumnsUriPath(null);
        }

        /// <summary>
        /// Passes a null identifier, which makes CreateColumnUriPath end in "/columns".
        /// </summary>
        private string CreateColumnsUriPath(ResourceId userId)
        {
            return CreateColumnUriPath(userId, null);
        }

        /// <summary>
        /// Identifier "col1" gives root + user path + "/columns/col1"; a null or empty identifier
        /// gives the collection root + user path + "/columns".
        /// </summary>
        private string CreateColumnUriPath(ResourceId userId, string identifier)
        {
            string url = CreateBaseUriPath();
            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(identifier != null && identifier.Length > 0)
            {
                url += "/columns/" + identifier;
            }
            else
            {
                url += "/columns";
            }

            return url;
        }

        /// <summary>
        /// Differs from CreateColumnUriPath only when identifier is null or empty, in which case no
        /// "/columns" segment is added.
        /// </summary>
        private string CreateColumnUriPath2(ResourceId userId, string identifier)
        {
            string url = CreateBaseUriPath();
            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            if(identifier != null && identifier.Length > 0)
            {
                url += "/columns/" + identifier + "";
            }
            else
            {
                url += "";
            }

            return url;
        }

        /// <summary>
        /// The user segment falls back to the default Users.UserId path when userId is null,
        /// followed by "/lists".
        /// </summary>
        private string CreateListsUriPath(ResourceId userId)
        {
            string url = CreateBaseUriPath();

            if(userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Users.UserId().Path;
            }

            url += "/lists";
            return url;
        }

        /// <summary>
        /// A path starting with "/" loses that first character. Other paths with a slash after
        /// position 0 are split at the first slash, which is dropped and the two parts joined. A
        /// null path adds nothing after the parent segment.
        /// </summary>
        private string CreateDriveItemUriPath(ResourceId parentId, string path)
        {
            string url = CreateBaseUriPath();

            if(parentId != null)
            {
                url += parentId.Path;
            }
            else
            {
                url += "";
            }

            // An exact "/" is handled before the leading-slash branch, so the root path never
            // reaches Substring(1).
            if(path == "/")
            {
                url += "";
            }
            else if(path != null && path.StartsWith("/", StringComparison.Ordinal))
            {
                url += "" + path.Substring(1);
            }
            else if(path != null)
            {
                int index = path.IndexOf("/", StringComparison.Ordinal);

                if(index <= 0)
                {
                    url += "" + path;
                }
                else
                {
                    url += "" + path.Substring(0, index) + "" + path.Substring(index + 1);
                }
            }

            if(url.LastIndexOf("", StringComparison.Ordinal) > 8)
            {
                url += "";
            }

            return url;
        }

        /// <summary>
        /// Normalises path the same way as the two-argument overload, except that "/" alone goes
        /// through the leading-slash branch. It then appends action, using one of two joinings
        /// chosen by the check below.
        /// </summary>
        private string CreateDriveItemUriPath(ResourceId parentId, string path, string action)
        {
            string url = CreateBaseUriPath();

            if(parentId != null)
            {
                url += parentId.Path;
            }
            else
            {
                url += "";
            }

            if(path != null && path.StartsWith("/", StringComparison.Ordinal))
            {
                url += "" + path.Substring(1);
            }
            else if(path != null)
            {
                int index = path.IndexOf("/", StringComparison.Ordinal);

                if(index <= 0)
                {
                    url += "" + path;
                }
                else
                {
                    url += "" + path.Substring(0, index) + "" + path.Substring(index + 1);
                }
            }

            if(url.LastIndexOf("", StringComparison.Ordinal) > 8)
            {
                url += "/" + action + "";
            }
            else
            {
                url += "" + action + "";
            }

            return url;
        }

        private string CreateDriveUriPath(ResourceId parentId)
        {
            string url = CreateBaseUriPath();

            if(parentId != null)
            {
                url += parentId.Path + "";
            }
            else
            {
                url += "";
            }

            url += "";
            return url;
        }
        
        /// <summary>
        /// A null identifier returns the profiles collection; otherwise "/identifier" is appended,
        /// even when identifier is empty.
        /// </summary>
        private string CreateProfilesUriPath(string identifier)
        {
            string url = CreateProfilesUriPath();

            if(identifier != null)
            {
                url += "/" + identifier;
            }

            return url;
        }
        
        private string CreateProfilesUriPath()
        {
            return CreateBaseUriPath() + "/me/profiles";
        }

        /// <summary>
        /// This and the next several builders return fixed paths under "/me" and take no user id.
        /// </summary>
        private string CreateRoomsUriPath()
        {
            return CreateBaseUriPath() + "/me/findRooms";
        }

        private string CreateGetScheduleUriPath()
        {
            return CreateBaseUriPath() + "/me/calendar/getSchedule";
        }

        private string CreateUserUriPath(Users.UserId userId)
        {
            return CreateBaseUriPath() + userId.Path;
        }

        private string CreateProfileUriPath()
        {
            return CreateBaseUriPath() + "/me";
        }

        private string CreatePagesUriPath()
        {
            return CreateBaseUriPath() + "/me/onenote/pages";
        }
        
        /// <summary>
        /// The "$value" segment asks for the photo's raw content rather than its metadata,
        /// following the OData convention; userId must be non-null.
        /// </summary>
        private string CreatePhotoUriPath(Users.UserId userId)
        {
            return CreateBaseUriPath() + userId.Path + "/photo/$value";
        }

        /// <summary>
        /// Returns path unchanged when it passes the prefix check, otherwise prefixes the service
        /// root. A null path throws on StartsWith; the two numbered variants below share this
        /// logic.
        /// </summary>
        private string EnsureAbsoluteUriPath(string path)
        {
            if(path.StartsWith("", StringComparison.InvariantCulture))
            {
                return path;
            }

            return CreateBaseUriPath() + "" + path + "";
        }

        private string EnsureAbsoluteUriPath2(string path)
        {
            if(path.StartsWith("", StringComparison.InvariantCulture))
            {
                return path;
            }

            return CreateBaseUriPath() + "" + path + "";
        }

        private string EnsureAbsoluteUriPath3(string path)
        {
            if(path.StartsWith("", StringComparison.InvariantCulture))
            {
                return path;
            }

            return CreateBaseUriPath() + "" + path + "";
        }

        /// <summary>
        /// Setting stores the id and rewrites the workbook-session-id default header on the shared
        /// httpClient, so every later request from this client carries it.
        /// </summary>
        public string WorkbookSessionId
        {
            get
            {
                return currentWorkbookSessionId;
            }

            set
            {
                currentWorkbookSessionId = value;

                // The old header is removed first because Add on DefaultRequestHeaders appends to
                // any existing value instead of replacing it. Setting null therefore just clears
                // the header.
                httpClient.DefaultRequestHeaders.Remove("workbook-session-id");

                if(value != null)
                {
                    httpClient.DefaultRequestHeaders.Add("workbook-session-id", currentWorkbookSessionId);
                }
            }
        }

        private string CreateTenantUriPath()
        {
            // Reads the Tenant property; a null tenant falls through to the static overload's
            // default return.
            return CreateTenantUriPath(Tenant);
        }

        private static string CreateTenantUriPath(string tenant)
        {
            if(tenant != null)
            {
                return "" + tenant + "";
            }

            return "";
        }

        /// <summary>
        /// Forwards to httpClient.Timeout, so it applies to every request this client sends.
        /// HttpClient rejects changes once it has started sending requests, and rejects
        /// non-positive values other than infinite.
        /// </summary>
        public TimeSpan Timeout
        {
            get
            {
                return httpClient.Timeout;
            }

            set
            {
                httpClient.Timeout = value;
            }
        }

        /// <summary>
        /// Forwards to the two-argument overload with true as the second argument.
        /// ConfigureAwait(false) keeps the continuation off any captured synchronization context.
        /// </summary>
        public async Task AcceptEvent(string identifier)
        {
            await AcceptEvent(identifier, true).ConfigureAwait(false);
        }
    }
}
