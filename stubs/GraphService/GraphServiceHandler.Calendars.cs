// Part of the Graph stand-in: what the calendar and event calls need beyond the generic tree — the default calendar
// (its events and calendar view are the owner's), calendar view, instances and calendar-view delta with recurring
// events expanded, reminder view, the event actions (accept, tentativelyAccept, decline, cancel, forward,
// snoozeReminder, dismissReminder), free/busy (getSchedule), findMeetingTimes computed from the events held, and the
// tenant's rooms and room lists (AddRoom).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        private readonly Dictionary<string, JsonNode> snoozed = new Dictionary<string, JsonNode>();

        /// <summary>Adds a room to a room list of the tenant's directory (the list is made on first use).</summary>
        public void AddRoom(string roomListAddress, string displayName, string emailAddress)
        {
            lock (sync)
            {
                string list = "/directory/roomlists/" + roomListAddress.ToLowerInvariant();

                if (Find(list) == null)
                {
                    items[list] = new Entry { Json = new JsonObject { ["id"] = roomListAddress, ["displayName"] = roomListAddress.Split('@')[0], ["emailAddress"] = roomListAddress }, Seq = ++clock, Version = clock };
                }

                JsonObject room = Add(list + "/rooms", new JsonObject { ["displayName"] = displayName, ["emailAddress"] = emailAddress });
                string id = (string)room["id"];
                items["/directory/rooms/" + id] = new Entry { Json = room, Seq = ++clock, Version = clock };
                items["/places/" + id] = new Entry { Json = room, Seq = clock, Version = clock };
            }
        }

        /// <summary>A …/calendar/… or …/calendars/{default calendar's id}/… path to the events or calendar view turned into the owner's own (…/events, …/calendarView): the default calendar's events are the owner's events.</summary>
        private string CalendarPath(string path)
        {
            string[] segments = path.Split('/');
            int at = segments.Length > 4 && string.Equals(segments[3], "calendar", StringComparison.OrdinalIgnoreCase) ? 4 : segments.Length > 5 && (bool?)Find(Key(string.Join("/", segments.Take(5))))?.Json["isDefaultCalendar"] == true ? 5 : 0;
            return at > 0 && (string.Equals(segments[at], "events", StringComparison.OrdinalIgnoreCase) || string.Equals(segments[at], "calendarView", StringComparison.OrdinalIgnoreCase)) ? string.Join("/", segments.Take(3).Concat(segments.Skip(at))) : path;
        }

        /// <summary>The key of an item addressed as "collection('id')".</summary>
        private static string Item(string key)
        {
            return Regex.Replace(key, @"\('([^']*)'\)", "/$1");
        }

        private static DateTime Time(JsonNode dateTimeTimeZone)
        {
            return DateTime.Parse((string)dateTimeTimeZone["dateTime"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        private static DateTime Time(string text)
        {
            return DateTime.Parse(text.ToUpperInvariant(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        private static JsonObject Zone(DateTime time)
        {
            return new JsonObject { ["dateTime"] = time.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture), ["timeZone"] = "UTC" };
        }

        /// <summary>The instances of an event that overlap [from, to): the event itself, or the occurrences of a daily or weekly series.</summary>
        private static IEnumerable<JsonObject> Instances(JsonObject item, DateTime from, DateTime to)
        {
            DateTime start = Time(item["start"]);
            TimeSpan length = Time(item["end"]) - start;
            JsonNode recurrence = item["recurrence"];

            if (recurrence == null)
            {
                if (start < to && start + length > from)
                {
                    JsonObject single = (JsonObject)item.DeepClone();
                    single["type"] = "singleInstance";
                    yield return single;
                }

                yield break;
            }

            JsonNode pattern = recurrence["pattern"];
            JsonNode range = recurrence["range"];
            int interval = Math.Max(1, (int?)pattern["interval"] ?? 1);
            string rangeType = (string)range?["type"] ?? "noEnd";
            int count = rangeType == "numbered" ? (int?)range["numberOfOccurrences"] ?? 0 : int.MaxValue;
            DateTime last = rangeType == "endDate" ? DateTime.Parse((string)range["endDate"], CultureInfo.InvariantCulture).AddDays(1) : DateTime.MaxValue;
            HashSet<string> days = new HashSet<string>((pattern["daysOfWeek"] as JsonArray ?? new JsonArray()).Select(d => ((string)d).ToLowerInvariant()));
            bool weekly = ((string)pattern["type"] ?? "daily") == "weekly";
            DateTime weekStart = start.Date.AddDays(-(int)start.DayOfWeek);

            for (DateTime day = start.Date; count > 0 && day < last && day < to; day = day.AddDays(1))
            {
                bool hit = weekly ? ((int)(day - weekStart).TotalDays / 7) % interval == 0 && (days.Count == 0 ? day.DayOfWeek == start.DayOfWeek : days.Contains(day.DayOfWeek.ToString().ToLowerInvariant())) : (int)(day - start.Date).TotalDays % interval == 0;

                if (!hit)
                {
                    continue;
                }

                count--;
                DateTime begin = day + start.TimeOfDay;

                if (begin < to && begin + length > from)
                {
                    JsonObject occurrence = (JsonObject)item.DeepClone();
                    occurrence.Remove("recurrence");
                    occurrence["id"] = (string)item["id"] + "_" + day.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                    occurrence["seriesMasterId"] = (string)item["id"];
                    occurrence["type"] = "occurrence";
                    occurrence["start"] = Zone(begin);
                    occurrence["end"] = Zone(begin + length);
                    yield return occurrence;
                }
            }
        }

        private IEnumerable<JsonObject> View(string events, DateTime from, DateTime to)
        {
            return Children(events).SelectMany(i => Instances(i.Value.Json, from, to)).OrderBy(e => Time(e["start"]));
        }

        /// <summary>GET …/calendar: the owner's default calendar, made on first use.</summary>
        private HttpResponseMessage GetCalendar(string key, Dictionary<string, string> query, Grant grant)
        {
            Get(Parent(key));
            KeyValuePair<string, Entry> calendar = Children(Parent(key) + "/calendars").FirstOrDefault(c => (bool?)c.Value.Json["isDefaultCalendar"] == true);
            return Json(HttpStatusCode.OK, calendar.Value != null ? calendar.Value.Json : Add(Parent(key) + "/calendars", new JsonObject { ["name"] = "Calendar", ["isDefaultCalendar"] = true, ["canEdit"] = true }));
        }

        /// <summary>GET …/calendarView?startDateTime&amp;endDateTime: the instances of the calendar's events in the range.</summary>
        private HttpResponseMessage GetCalendarView(string key, Dictionary<string, string> query, Grant grant)
        {
            return Page(key, View(Parent(key) + "/events", Time(query["startDateTime"]), Time(query["endDateTime"])), query);
        }

        /// <summary>GET …/events/{id}/instances?startDateTime&amp;endDateTime: the occurrences of a series in the range.</summary>
        private HttpResponseMessage GetInstances(string key, Dictionary<string, string> query, Grant grant)
        {
            return Page(key, Instances(Get(Parent(key)).Json, Time(query["startDateTime"]), Time(query["endDateTime"])).Where(e => (string)e["type"] == "occurrence"), query);
        }

        /// <summary>GET …/calendarView/delta: the instances in the range changed since the delta token, the removed ones, and a new delta link.</summary>
        private HttpResponseMessage GetCalendarViewDelta(string key, Dictionary<string, string> query, Grant grant)
        {
            string events = Parent(Parent(key)) + "/events";
            long since = long.Parse(query.GetValueOrDefault("$deltatoken") ?? "0");
            DateTime from = Time(query["startDateTime"]);
            DateTime to = Time(query["endDateTime"]);
            JsonArray values = new JsonArray(Children(events).Where(i => i.Value.Version > since).SelectMany(i => Instances(i.Value.Json, from, to)).ToArray());

            foreach (KeyValuePair<string, long> gone in removed.Where(r => r.Value > since && Parent(r.Key) == events))
            {
                values.Add(new JsonObject { ["id"] = Last(gone.Key), ["@removed"] = new JsonObject { ["reason"] = "deleted" } });
            }

            string link = Root + key + "?startDateTime=" + Uri.EscapeDataString(query["startDateTime"]) + "&endDateTime=" + Uri.EscapeDataString(query["endDateTime"]) + "&$deltatoken=" + clock;
            return Json(HttpStatusCode.OK, new JsonObject { ["value"] = values, ["@odata.deltaLink"] = link });
        }

        /// <summary>GET …/reminderView(StartDateTime='…',EndDateTime='…'): the reminders of the instances starting in the range that still remind.</summary>
        private HttpResponseMessage GetReminderView(string key, Dictionary<string, string> query, Grant grant)
        {
            Dictionary<string, string> range = Regex.Matches(Last(key), @"(\w+)='([^']*)'").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            JsonArray reminders = new JsonArray();

            foreach (JsonObject instance in View(Parent(key) + "/events", Time(range["startdatetime"]), Time(range["enddatetime"])).Where(e => (bool?)e["isReminderOn"] != false))
            {
                DateTime start = Time(instance["start"]);

                if (start < Time(range["startdatetime"]))
                {
                    continue;
                }

                string id = (string)instance["id"];
                JsonNode fire = snoozed.GetValueOrDefault(id) ?? snoozed.GetValueOrDefault((string)instance["seriesMasterId"] ?? "") ?? Zone(start.AddMinutes(-((int?)instance["reminderMinutesBeforeStart"] ?? 15)));
                reminders.Add(new JsonObject { ["eventId"] = id, ["changeKey"] = (string)instance["changeKey"], ["eventSubject"] = (string)instance["subject"], ["eventStartTime"] = instance["start"].DeepClone(), ["eventEndTime"] = instance["end"].DeepClone(), ["eventLocation"] = instance["location"]?.DeepClone(), ["reminderFireTime"] = fire.DeepClone() });
            }

            return Json(HttpStatusCode.OK, new JsonObject { ["value"] = reminders });
        }

        private HttpResponseMessage Respond(string key, byte[] body, string response)
        {
            Entry entry = Get(Item(key));
            JsonObject request = Body(body);
            JsonNode proposed = request["proposedNewTime"];

            if (proposed != null && (proposed["start"] == null || proposed["end"] == null || Time(proposed["start"]) >= Time(proposed["end"])))
            {
                throw Fail(HttpStatusCode.BadRequest, "ErrorInvalidRequest", "The proposed new time must have a start before its end.");
            }

            entry.Json["responseStatus"] = new JsonObject { ["response"] = response, ["time"] = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture) };
            entry.Version = ++clock;
            return new HttpResponseMessage(HttpStatusCode.Accepted);
        }

        private HttpResponseMessage OnAccept(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return Respond(key, body, "accepted");
        }

        private HttpResponseMessage OnTentativelyAccept(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return Respond(key, body, "tentativelyAccepted");
        }

        private HttpResponseMessage OnDecline(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return Respond(key, body, "declined");
        }

        private HttpResponseMessage OnCancel(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Entry entry = Get(Item(key));
            entry.Json["isCancelled"] = true;
            entry.Version = ++clock;
            return new HttpResponseMessage(HttpStatusCode.Accepted);
        }

        /// <summary>POST …/events/{id}/forward: the invitation lands in the calendar of each recipient who is a user here.</summary>
        // POST …/events/{id}/forward (reached through OnForward in GraphServiceHandler.Mail.cs): a copy of the event in each recipient's calendar.
        private HttpResponseMessage ForwardEvent(string key, byte[] body)
        {
            JsonObject item = Get(Item(key)).Json;

            foreach (JsonNode recipient in Body(body)["toRecipients"] as JsonArray ?? new JsonArray())
            {
                string user = UserIdOf((string)recipient?["emailAddress"]?["address"]);

                if (user != null)
                {
                    JsonObject copy = (JsonObject)item.DeepClone();
                    copy.Remove("responseStatus");
                    Add("/users/" + user + "/events", copy);
                }
            }

            return new HttpResponseMessage(HttpStatusCode.Accepted);
        }

        private HttpResponseMessage OnDismissReminder(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Entry entry = Get(Item(key));
            entry.Json["isReminderOn"] = false;
            entry.Version = ++clock;
            return new HttpResponseMessage(HttpStatusCode.OK);
        }

        private HttpResponseMessage OnSnoozeReminder(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Entry entry = Get(Item(key));
            JsonNode time = Body(body)["newReminderTime"] ?? throw Fail(HttpStatusCode.BadRequest, "ErrorInvalidRequest", "newReminderTime is required.");
            Time(time);
            snoozed[(string)entry.Json["id"]] = time.DeepClone();
            return new HttpResponseMessage(HttpStatusCode.OK);
        }

        /// <summary>The busy instances of a user's events in [from, to) that are neither free nor cancelled.</summary>
        private List<JsonObject> Busy(string user, DateTime from, DateTime to)
        {
            return View("/users/" + user + "/events", from, to).Where(e => (string)e["showAs"] != "free" && (bool?)e["isCancelled"] != true).ToList();
        }

        /// <summary>POST …/calendar/getSchedule: free/busy of each schedule (user address) from the events held.</summary>
        private HttpResponseMessage OnGetSchedule(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject request = Body(body);
            DateTime from = Time(request["startTime"]);
            DateTime to = Time(request["endTime"]);
            int interval = Math.Max(5, (int?)request["availabilityViewInterval"] ?? 30);
            JsonArray schedules = new JsonArray();

            foreach (JsonNode schedule in request["schedules"] as JsonArray ?? new JsonArray())
            {
                string address = (string)schedule;
                string user = UserIdOf(address);

                if (user == null)
                {
                    schedules.Add(new JsonObject { ["scheduleId"] = address, ["availabilityView"] = "", ["scheduleItems"] = new JsonArray(), ["error"] = new JsonObject { ["message"] = "The recipient " + address + " could not be found.", ["responseCode"] = "ErrorMailRecipientNotFound" } });
                    continue;
                }

                List<JsonObject> busy = Busy(user, from, to);
                string view = "";

                for (DateTime slot = from; slot < to; slot = slot.AddMinutes(interval))
                {
                    string status = busy.Where(e => Time(e["start"]) < slot.AddMinutes(interval) && Time(e["end"]) > slot).Select(e => (string)e["showAs"] ?? "busy").OrderBy(s => s == "oof" ? 0 : s == "busy" ? 1 : 2).FirstOrDefault();
                    view += status == null ? "0" : status == "tentative" ? "1" : status == "oof" ? "3" : status == "workingElsewhere" ? "4" : "2";
                }

                JsonArray scheduleItems = new JsonArray(busy.Select(e => (JsonNode)new JsonObject { ["isPrivate"] = false, ["status"] = (string)e["showAs"] ?? "busy", ["subject"] = (string)e["subject"], ["start"] = e["start"].DeepClone(), ["end"] = e["end"].DeepClone() }).ToArray());
                schedules.Add(new JsonObject { ["scheduleId"] = address, ["availabilityView"] = view, ["scheduleItems"] = scheduleItems });
            }

            return Json(HttpStatusCode.OK, new JsonObject { ["value"] = schedules });
        }

        /// <summary>POST …/findMeetingTimes: up to five slots of the meeting's length, on the half hour, in which the organizer and every attendee who is a user here are free.</summary>
        private HttpResponseMessage OnFindMeetingTimes(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject request = Body(body);
            TimeSpan duration = request["meetingDuration"] != null ? System.Xml.XmlConvert.ToTimeSpan((string)request["meetingDuration"]) : TimeSpan.FromMinutes(30);
            List<JsonNode> attendees = (request["attendees"] as JsonArray ?? new JsonArray()).ToList();
            List<string> people = new List<string> { Last(key) }.Concat(attendees.Select(a => UserIdOf((string)a?["emailAddress"]?["address"])).Where(u => u != null)).ToList();
            JsonArray suggestions = new JsonArray();

            foreach (JsonNode slot in request["timeConstraint"]?["timeSlots"] as JsonArray ?? new JsonArray())
            {
                DateTime to = Time(slot["end"]);

                for (DateTime start = Time(slot["start"]); start + duration <= to && suggestions.Count < 5; start = start.AddMinutes(30))
                {
                    if (people.All(p => Busy(p, start, start + duration).Count == 0))
                    {
                        suggestions.Add(new JsonObject { ["confidence"] = 100.0, ["order"] = suggestions.Count + 1, ["organizerAvailability"] = "free", ["meetingTimeSlot"] = new JsonObject { ["start"] = Zone(start), ["end"] = Zone(start + duration) }, ["attendeeAvailability"] = new JsonArray(attendees.Select(a => (JsonNode)new JsonObject { ["attendee"] = a.DeepClone(), ["availability"] = "free" }).ToArray()) });
                    }
                }
            }

            return Json(HttpStatusCode.OK, new JsonObject { ["emptySuggestionsReason"] = suggestions.Count == 0 ? "attendeesUnavailable" : "", ["meetingTimeSuggestions"] = suggestions });
        }
    }
}
