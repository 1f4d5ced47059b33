using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    public class CalendarsTests
    {
        private const string Alex = "alex@contoso.com";

        // Monday 4 March 2030, UTC.
        private static DateTimeTimeZone At(int day, int hour, int minute = 0)
        {
            return new DateTimeTimeZone(new DateTime(2030, 3, day, hour, minute, 0), "UTC");
        }

        private static Event Meeting(string subject, int day, int hour, int hours = 1)
        {
            return new Event { Subject = subject, Start = At(day, hour), End = At(day, hour + hours) };
        }

        private static async Task<string> NotFoundCode(Func<Task> call)
        {
            GraphException e = await Assert.ThrowsAsync<GraphException>(call);
            return (e.InnerException as GraphException ?? e).Code;
        }

        [Fact]
        public async Task CalendarsListed()
        {
            GraphClient client = Service.SignedIn();
            await client.CreateCalendar(new Calendar { Name = "Projects" });
            CalendarGroup team = await client.CreateCalendarGroup("Team");
            await client.CreateCalendar(new Calendar { Name = "Rota" }, (CalendarId)null, new CalendarGroupId(team.Id), new UserId());
            await client.CreateCalendar(new Calendar { Name = "Duty" }, null, team.Id);
            await client.CreateCalendar(new Calendar { Name = "Alex's" }, new UserId(Alex));

            Assert.Equal(new[] { "Projects" }, (await client.GetCalendars()).Select(c => c.Name));
            Assert.Equal(new[] { "Rota", "Duty" }, (await client.GetCalendars(new CalendarGroupId(team.Id), new UserId())).Select(c => c.Name));
            Assert.Equal(new[] { "Alex's" }, (await client.GetCalendars(Alex)).Select(c => c.Name));
        }

        [Fact]
        public async Task CalendarReadDefaultUpdatedDeleted()
        {
            GraphClient client = Service.SignedIn();
            Calendar calendar = await client.CreateCalendar(new Calendar { Name = "Projects" });

            Calendar standard = await client.GetDefaultCalendar();
            Assert.True(standard.IsDefaultCalendar);
            Assert.Equal(standard.Id, (await client.GetDefaultCalendar()).Id);
            Assert.Equal("Projects", (await client.GetCalendar(calendar.Id)).Name);

            calendar.Name = "Old projects";
            Assert.Equal("Old projects", (await client.UpdateCalendar(calendar)).Name);
            Assert.Equal("Old projects", (await client.GetCalendar(calendar.Id)).Name);

            await client.DeleteCalendar(calendar.Id);
            Assert.DoesNotContain(await client.GetCalendars(), c => c.Id == calendar.Id);
            Assert.Equal("itemNotFound", await NotFoundCode(() => client.GetCalendar(calendar.Id)));
        }

        [Fact]
        public async Task CalendarGroupsListedReadCreatedUpdatedDeleted()
        {
            GraphClient client = Service.SignedIn();
            CalendarGroup group = await client.CreateCalendarGroup("Team");

            Assert.Equal(new[] { "Team" }, (await client.GetCalendarGroups()).Select(g => g.Name));
            Assert.Equal("Team", (await client.GetCalendarGroup(group.Id)).Name);

            group.Name = "Team B";
            Assert.Equal("Team B", (await client.UpdateCalendarGroup(group)).Name);
            Assert.Equal("Team B", (await client.GetCalendarGroup(group.Id)).Name);

            await client.DeleteCalendarGroup(group.Id);
            Assert.Empty(await client.GetCalendarGroups());
            Assert.Equal("itemNotFound", await NotFoundCode(() => client.GetCalendarGroup(group.Id)));
        }

        [Fact]
        public async Task EventsCreatedWithAttendeesAndRecurrenceReadAndListed()
        {
            GraphClient client = Service.SignedIn();
            Event weekly = Meeting("Stand-up", 4, 9);
            weekly.Attendees.Add(new Attendee(Alex));
            weekly.Recurrence = new Recurrence(new RecurrencePattern { Type = RecurrencePatternType.Weekly, Interval = 1 }, new RecurrenceRange { Type = RecurrenceRangeType.Numbered, NumberOfOccurrences = 3, StartDate = new DateTime(2030, 3, 4) });
            weekly.Recurrence.Pattern.DaysOfWeek.Add(DayOfWeek.Monday);

            Event created = await client.CreateEvent(weekly);
            Event read = await client.GetEvent(created.Id);

            Assert.Equal("Stand-up", read.Subject);
            Assert.Equal(Alex, read.Attendees.Single().EmailAddress.Address);
            Assert.Equal(RecurrencePatternType.Weekly, read.Recurrence.Pattern.Type);
            Assert.Equal(3, read.Recurrence.Range.NumberOfOccurrences);

            Calendar projects = await client.CreateCalendar(new Calendar { Name = "Projects" });
            await client.CreateEvent(Meeting("Review", 5, 14), projects.Id);
            await client.CreateEvent(Meeting("Alex only", 6, 8), new UserId(Alex));

            Assert.Equal(new[] { "Stand-up" }, (await client.GetEvents()).Select(e => e.Subject));
            Assert.Equal(new[] { "Review" }, (await client.GetEvents(projects.Id)).Select(e => e.Subject));
            Assert.Equal(new[] { "Review" }, (await client.GetEvents(projects.Id, (string)null)).Select(e => e.Subject));
            Assert.Equal(new[] { "Review" }, (await client.GetEvents(projects.Id, (string)null, new Query { Top = 5 })).Select(e => e.Subject));
            Assert.Equal(new[] { "Stand-up" }, (await client.GetEvents((await client.GetDefaultCalendar()).Id)).Select(e => e.Subject));
            Assert.Equal(new[] { "Stand-up" }, (await client.GetCalendarEventsAsync("adele@contoso.com", null)).Select(e => e.Subject));
            Assert.Equal(new[] { "Alex only" }, (await client.GetEvents(new UserId(Alex))).Select(e => e.Subject));

            await client.CreateEvent(Meeting("Alex too", 7, 8), new UserId(Alex));
            Assert.Equal(new[] { "Alex only", "Alex too" }, (await client.GetEvents(new UserId(Alex), new Query { Top = 1 })).Select(e => e.Subject));
            Assert.Equal(new[] { "Alex only", "Alex too" }, (await client.GetCalendarEventsAsync(Alex, new Query { Top = 1 })).Select(e => e.Subject));
        }

        [Fact]
        public async Task EventUpdatedAndDeleted()
        {
            GraphClient client = Service.SignedIn();
            Event created = await client.CreateEvent(Meeting("Lunch", 4, 12));

            created.Subject = "Team lunch";
            created.End = At(4, 14);
            created.Categories.Add("Red category");
            await client.UpdateEvent(created);
            Event read = await client.GetEvent(created.Id);
            Assert.Equal("Team lunch", read.Subject);
            Assert.Equal(14, read.End.Time.Hour);
            Assert.Equal(new[] { "Red category" }, read.Categories);

            await client.DeleteEvent(created.Id);
            Assert.Empty(await client.GetEvents());
            Assert.Equal("itemNotFound", await NotFoundCode(() => client.GetEvent(created.Id)));
        }

        [Fact]
        public async Task CalendarViewAndOccurrencesOverDateRange()
        {
            GraphClient client = Service.SignedIn();
            Event daily = Meeting("Daily", 4, 9);
            daily.Recurrence = new Recurrence(new RecurrencePattern { Type = RecurrencePatternType.Daily, Interval = 2 }, new RecurrenceRange { Type = RecurrenceRangeType.Numbered, NumberOfOccurrences = 4, StartDate = new DateTime(2030, 3, 4) });
            Event master = await client.CreateEvent(daily);
            await client.CreateEvent(Meeting("Once", 5, 15));
            await client.CreateEvent(Meeting("Later", 20, 15));

            IList<Event> view = await client.GetCalendarView(new DateTime(2030, 3, 4, 0, 0, 0, DateTimeKind.Utc), new DateTime(2030, 3, 8, 0, 0, 0, DateTimeKind.Utc));
            Assert.Equal(new[] { "4 Daily", "5 Once", "6 Daily" }, view.Select(e => e.Start.Time.Day + " " + e.Subject));
            Assert.Equal(view.Select(e => e.Id), (await client.GetCalendarView(new DateTime(2030, 3, 4, 0, 0, 0, DateTimeKind.Utc), new DateTime(2030, 3, 8, 0, 0, 0, DateTimeKind.Utc), (await client.GetDefaultCalendar()).Id)).Select(e => e.Id));

            IList<Event> occurrences = await client.GetOccurrences(master.Id, new DateTime(2030, 3, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2030, 4, 1, 0, 0, 0, DateTimeKind.Utc));
            Assert.Equal(new[] { 4, 6, 8, 10 }, occurrences.Select(e => e.Start.Time.Day));
            Assert.All(occurrences, e => Assert.Equal(master.Id, e.SeriesMasterId));
            Assert.All(occurrences, e => Assert.Equal(EventType.Occurrence, e.Type));
            Assert.Equal(new[] { 4, 6 }, (await client.GetOccurrences(master.Id, new DateTime(2030, 3, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2030, 4, 1, 0, 0, 0, DateTimeKind.Utc), new Query { Top = 2 })).Select(e => e.Start.Time.Day));
        }

        [Fact]
        public async Task EventAcceptedTentativelyAcceptedDeclinedCancelledForwarded()
        {
            GraphClient client = Service.SignedIn();
            Event first = await client.CreateEvent(Meeting("One", 4, 9));
            Event second = await client.CreateEvent(Meeting("Two", 4, 11));
            Event third = await client.CreateEvent(Meeting("Three", 4, 13));

            await client.AcceptEvent(first.Id);
            Assert.Equal(ResponseType.Accepted, (await client.GetEvent(first.Id)).ResponseStatus.Type);

            await client.TentativelyAcceptEvent(second.Id, new TimeSlot(At(4, 16), At(4, 17)));
            Assert.Equal(ResponseType.TentativelyAccepted, (await client.GetEvent(second.Id)).ResponseStatus.Type);
            Assert.Equal("ErrorInvalidRequest", await NotFoundCode(() => client.TentativelyAcceptEvent(second.Id, new TimeSlot(At(4, 17), At(4, 16)))));

            await client.DeclineEvent(third.Id, true, "Away");
            Assert.Equal(ResponseType.Declined, (await client.GetEvent(third.Id)).ResponseStatus.Type);

            await client.CancelEvent(first.Id, "Not needed");
            Assert.True((await client.GetEvent(first.Id)).IsCancelled);

            await client.ForwardEvent(third.Id, new List<EmailAddress> { new EmailAddress(Alex) }, "FYI");
            Assert.Equal(new[] { "Three" }, (await client.GetEvents(new UserId(Alex))).Select(e => e.Subject));

            Assert.Equal("itemNotFound", await NotFoundCode(() => client.AcceptEvent("0123456789abcdef0123456789abcdef")));
        }

        [Fact]
        public async Task ReminderSnoozedDismissedAndReminderView()
        {
            GraphClient client = Service.SignedIn();
            Event meeting = Meeting("Planning", 4, 10);
            meeting.IsReminderOn = true;
            meeting.ReminderMinutesBeforeStart = 15;
            Event created = await client.CreateEvent(meeting);
            DateTime from = new DateTime(2030, 3, 4, 0, 0, 0, DateTimeKind.Utc);
            DateTime to = from.AddDays(1);

            Reminder reminder = (await client.GetReminderView(from, to, new UserId())).Single();
            Assert.Equal(created.Id, reminder.EventId);
            Assert.Equal(new DateTime(2030, 3, 4, 9, 45, 0), reminder.FireTime.Time);

            await client.SnoozeEventReminder(created.Id, At(4, 9, 55), new UserId());
            Assert.Equal(new DateTime(2030, 3, 4, 9, 55, 0), (await client.GetReminderView(from, to, new UserId())).Single().FireTime.Time);

            await client.SnoozeReminder(created.Id, At(4, 9, 58));
            Assert.Equal(new DateTime(2030, 3, 4, 9, 58, 0), (await client.GetReminderView(from, to, new UserId())).Single().FireTime.Time);

            await client.DismissReminder(created.Id);
            Assert.Empty(await client.GetReminderView(from, to, new UserId()));
        }

        [Fact]
        public async Task EventChangesWithDeltaLinkFollowed()
        {
            GraphClient client = Service.SignedIn();
            Event kept = await client.CreateEvent(Meeting("Kept", 4, 9));
            Event gone = await client.CreateEvent(Meeting("Gone", 4, 11));
            DateTime from = new DateTime(2030, 3, 4, 0, 0, 0, DateTimeKind.Utc);

            EventChanges changes = await client.GetEventChanges(from, from.AddDays(7));
            Assert.Equal(new[] { "Kept", "Gone" }, changes.Events.Select(e => e.Subject));
            Assert.NotNull(changes.DeltaLink);

            kept.Subject = "Kept and renamed";
            await client.UpdateEvent(kept);
            await client.DeleteEvent(gone.Id);
            await client.CreateEvent(Meeting("New", 5, 9));

            EventChanges next = await client.GetEventChanges(changes.DeltaLink);
            Assert.Equal(new[] { "Kept and renamed", "New", null }, next.Events.Select(e => e.Subject));
            Assert.Equal(gone.Id, next.Events.Last().Id);
            Assert.Empty((await client.GetEventChanges(next.DeltaLink)).Events);

            Calendar projects = await client.CreateCalendar(new Calendar { Name = "Projects" });
            await client.CreateEvent(Meeting("Review", 5, 14), projects.Id);
            Assert.Equal("Review", (await client.GetEventChangesAsync(from, from.AddDays(7), projects.Id, (string)null)).Events.Single().Subject);
        }

        [Fact]
        public async Task FreeBusyScheduleAndMeetingTimeSuggestions()
        {
            GraphClient client = Service.SignedIn();
            await client.CreateEvent(Meeting("Busy", 4, 10), new UserId(Alex));
            await client.CreateEvent(Meeting("Own", 4, 11));

            IList<ScheduleInformation> schedules = await client.GetSchedule(new List<string> { Alex, "nobody@contoso.com" }, At(4, 9), At(4, 12), 60);
            Assert.Equal("Busy", schedules[0].Items.Single().Subject);
            Assert.Equal(FreeBusyStatus.Busy, schedules[0].Items.Single().Status);
            Assert.Equal("ErrorMailRecipientNotFound", schedules[1].Error.ResponseCode);

            TimeConstraint window = new TimeConstraint();
            window.TimeSlots.Add(new TimeSlot(At(4, 9), At(4, 13)));
            MeetingTimeSuggestionsResult result = await client.FindMeetingTimes(new List<Attendee> { new Attendee(Alex) }, window, new Duration(1));

            Assert.Equal(new[] { 9, 12 }, result.MeetingTimeSuggestions.Select(s => s.TimeSlot.Start.Time.Hour));
        }

        [Fact]
        public async Task RoomsAndRoomLists()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            service.AddRoom("building1@contoso.com", "Room 1", "room1@contoso.com");
            service.AddRoom("building1@contoso.com", "Room 2", "room2@contoso.com");
            service.AddRoom("building2@contoso.com", "Room 3", "room3@contoso.com");
            GraphClient client = Service.SignedIn(service);

            Assert.Equal(new[] { "building1@contoso.com", "building2@contoso.com" }, (await client.GetRoomLists()).Select(l => l.EmailAddress));
            Assert.Equal("building1@contoso.com", (await client.GetRoomList("building1@contoso.com")).EmailAddress);
            Assert.Equal(3, (await client.GetRooms()).Count);

            IList<Room> rooms = await client.GetRooms("building1@contoso.com");
            Assert.Equal(new[] { "Room 1", "Room 2" }, rooms.Select(r => r.DisplayName));
            Assert.Equal("room2@contoso.com", (await client.GetRoom(rooms[1].Id)).EmailAddress);
        }
    }
}
