/*
 * Tests the time-manager layer of the CRM SDK by building the project through CrmModule and
 * reading the calendar wrappers back from it. Each test opens its own client, fills appointments,
 * to-dos, recurrence patterns, attendees, categories or links through the async wrapper calls, and
 * then checks both the wrapper results and the state held by the client object. Several tests
 * first save an item and then look it up again by its unique ID, so they check the stored copy and
 * not only the object that was written.
 */
using calvalor.SDK.CRMApplication;
using calvalor.SDK.CRMApplication.Enums;

namespace Calvalor.Tests
{
    /// <summary>Time manager, appointments, to-dos, attendees, recurrence, categories and links.</summary>
    public class CrmCalendarTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test starts with an
        /// empty calendar and no state is shared between tests.
        /// </summary>
        private readonly CRMClient.Application client = new();

        /// <summary>
        /// Goes from the client to the project wrapper and then to its time manager; both steps are
        /// awaited because each property returns a task.
        /// </summary>
        private async Task<TimeManager> TimeManager() => await (await CrmModule.Project(client)).TimeManager;

        [Fact]
        public async Task ControlsTheTimeManager()
        {
            TimeManager timeManager = await TimeManager();
            // The four setters run in order before any reads, so the asserts below see the
            // combined state after a single UpdateViews call.
            await timeManager.ActiveViewSet(TMViewConstants.TM_VIEW_WEEK);
            await timeManager.ViewDateSet(new DateTime(2024, 5, 6));
            await timeManager.VisibleSet(true);
            await timeManager.UpdateViews();

            Assert.Same(TMViewConstants.TM_VIEW_WEEK, await timeManager.ActiveView);
            // The current user and host ID are not set here; the expected values come from the
            // client's own defaults.
            Assert.Equal((new DateTime(2024, 5, 6), true, "admin", "TM"), (await timeManager.ViewDate, await timeManager.Visible, timeManager.CurrentUser, timeManager.HostID));
            // Checks that exactly one view refresh reached the client, which shows UpdateViews is
            // passed through once and not repeated by the setters.
            Assert.Equal(1, client.CurrentProject.TimeManager.ViewUpdates);
            Assert.False(await timeManager.ShowReminder);
            Assert.Equal(0, await (await timeManager.ToDos).Count);
        }

        [Fact]
        public async Task StoresAndFindsAppointments()
        {
            Appointments appointments = await (await TimeManager()).Appointments;
            Appointment meeting = await appointments.Add();
            meeting.Subject = "Review";
            meeting.Start = new DateTime(2024, 5, 6, 9, 0, 0);
            meeting.End = new DateTime(2024, 5, 6, 10, 0, 0);
            meeting.Location = "Room 1";
            meeting.Importance = 2;
            meeting.Reminder = true;
            meeting.ActionID = TMActionID.TMMAIL;
            meeting.ActionType = TMActionType.Manually;
            meeting.HostDatabase = "ADR";
            meeting.HostRecordID = "7";
            // Save returns true on success; the properties above count only once it has run, which
            // is why the lookup further down finds them.
            Assert.True(await meeting.Save());
            Appointment other = await appointments.Add();
            other.Subject = "Lunch";
            other.AllDayEvent = true;
            await other.Save();

            Assert.Equal(2, await appointments.Count);
            // Looks the item up again by the ID that Save assigned, so the asserts read the stored
            // copy rather than the local object.
            Appointment found = await appointments.ItemByUniqueID(meeting.UniqueID);
            Assert.Equal(("Review", "Room 1", 2, "admin"), (found.Subject, found.Location, found.Importance, found.User));
            Assert.Same(TMActionID.TMMAIL, found.ActionID);
            Assert.Same(TMActionType.Manually, found.ActionType);
            // A time stamp is filled in on save, so after a save it is never empty.
            Assert.NotEqual("", found.TimeStamp);
            Assert.True(await (await TimeManager()).ShowReminder);
            Assert.True(await appointments.SetFilter(0, "ADR", 7, null));
            var subjects = new List<string>();
            await foreach (Appointment each in appointments) subjects.Add(each.Subject);
            Assert.Equal(new[] { "Review" }, subjects);
            Assert.True(await appointments.SetFilter(0, null, 0, null));

            string ical = Path.Combine(client.AppDir, "meeting.ics");
            // The export writes an iCalendar file; the checks below look for the summary line and
            // a start time in the compact yyyyMMddTHHmmss form.
            Assert.True(await found.ExportAsICal(ical) && await found.Display(false));
            Assert.Contains("SUMMARY:Review", File.ReadAllText(ical));
            Assert.Contains("DTSTART:20240506T090000", File.ReadAllText(ical));
            // After removing the found item, the remaining appointment sits at 1-based index 1,
            // which Remove(1) deletes so the count falls to zero.
            Assert.True(await found.Remove());
            Assert.True(await appointments.Remove(1));
            Assert.Equal(0, await appointments.Count);
            // Adds one more appointment so RemoveAll has something to clear, and the count is
            // checked again afterwards.
            await appointments.Add();
            Assert.True(await appointments.RemoveAll());
            Assert.Equal(0, await appointments.Count);
        }

        [Fact]
        public async Task KeepsAndClearsTheRecurrence()
        {
            Appointment appointment = await (await (await TimeManager()).Appointments).Add();
            // A new appointment has no pattern yet, so it does not count as recurring.
            Assert.False(appointment.IsRecurring);

            RecurrencePattern pattern = await appointment.RecurrencePattern;
            pattern.RecurrenceType = RecurrenceType.Weekly;
            pattern.Interval = 2;
            pattern.DayOfWeekMask = DayOfWeekMask.Friday;
            pattern.PatternStartDate = new DateTime(2024, 1, 5);
            pattern.NoEndDate = false;
            pattern.PatternEndDate = new DateTime(2024, 12, 27);
            pattern.Duration = 30;

            Assert.True(appointment.IsRecurring);
            // A second read gives another pattern object for the same appointment; the later
            // changes through `pattern` are checked through `read`, which shows both objects share
            // one state.
            RecurrencePattern read = await appointment.RecurrencePattern;
            Assert.Same(RecurrenceType.Weekly, read.RecurrenceType);
            Assert.Same(DayOfWeekMask.Friday, read.DayOfWeekMask);
            Assert.Equal((2, 30, false, new DateTime(2024, 12, 27)), (read.Interval, read.Duration, read.NoEndDate, read.PatternEndDate));
            // Combines two days into one mask; reading the id through `read` shows the combined
            // value reached the shared state.
            pattern.DayOfWeekMask = DayOfWeekMask.Flags(new[] { DayOfWeekMask.Monday, DayOfWeekMask.Friday });
            Assert.Equal(34, read.DayOfWeekMask.id);
            pattern.RecurrenceType = RecurrenceType.YearlyNth;
            Assert.Same(RecurrenceType.YearlyNth, read.RecurrenceType);

            // The method name is kept as the SDK spells it. Clearing resets the appointment, so it
            // is no longer recurring and a freshly read pattern falls back to the Daily type.
            Assert.True(appointment.ClearReccurencePattern());
            Assert.False(appointment.IsRecurring);
            Assert.Same(RecurrenceType.Daily, (await appointment.RecurrencePattern).RecurrenceType);
        }

        [Fact]
        public async Task StoresToDos()
        {
            ToDos toDos = await (await TimeManager()).ToDos;
            ToDo task = await toDos.Add();
            task.Subject = "Call back";
            // The percentage is stored as an integer and read back unchanged after the lookup.
            task.PercentComplete = 40;
            task.End = new DateTime(2024, 6, 1);
            Assert.True(await task.Save());

            ToDo found = await toDos.ItemByUniqueID(task.UniqueID);
            Assert.Equal(("Call back", 40), (found.Subject, found.PercentComplete));
            string ical = Path.Combine(client.AppDir, "todo.ics");
            // The exported file must contain a VTODO block, which is the iCalendar component for
            // tasks, not for events.
            Assert.True(await found.ExportAsICal(ical) && await found.Display(true));
            Assert.Contains("BEGIN:VTODO", File.ReadAllText(ical));
            var subjects = new List<string>();
            // Enumerating the collection gives only the saved task, so enumeration and
            // ItemByUniqueID see the same stored list.
            await foreach (ToDo each in toDos) subjects.Add(each.Subject);
            Assert.Equal(new[] { "Call back" }, subjects);
            Assert.True(await found.Remove());
            // Removing the only task leaves the collection empty.
            Assert.Equal(0, await toDos.Count);
        }

        [Fact]
        public async Task ManagesAttendeesAndCategories()
        {
            Appointment appointment = await (await (await TimeManager()).Appointments).Add();
            Attendees attendees = await appointment.Attendees;
            // Add returns true for a name that is not in the list yet.
            Assert.True(await attendees.Add("Ada") && await attendees.Add("Bob"));
            // Adding a name a second time returns false and does not add a duplicate, so the count
            // stays at 2.
            Assert.False(await attendees.Add("Ada"));
            Assert.Equal(2, await attendees.Count);
            Attendee ada = await attendees.ItemByName("Ada");
            Assert.Equal("Ada", ada.Name);
            // An attendee added by name alone gets the User type.
            Assert.Same(AttendeeType.User, ada.Type);
            Assert.True(await attendees.RemoveByName("Ada"));
            // After the first attendee is removed by name, the second one moves up to 1-based
            // index 1.
            Assert.Equal("Bob", (await attendees.Item(1)).Name);
            Assert.True(await attendees.Remove(1));
            // Removing from the now empty list returns false instead of throwing.
            Assert.False(await attendees.Remove(1));

            Categories categories = await appointment.Categories;
            Assert.True(await categories.Add("Sales") && await categories.Add("Private"));
            Category sales = await categories.ItemByName("Sales");
            // IDs are handed out as strings counting from "1", and a new category has symbol 0.
            Assert.Equal(("1", "Sales", 0), (sales.ID, sales.Name, sales.Symbol));
            var names = new List<string>();
            await foreach (Category each in categories) names.Add(each.Name);
            // Enumeration keeps the order in which the categories were added.
            Assert.Equal(new[] { "Sales", "Private" }, names);
            Assert.True(await categories.Remove(1));
            // After index 1 is removed, the second category moves up to index 1.
            Assert.Equal("Private", (await categories.Item(1)).Name);
        }

        [Fact]
        public async Task LinksRecordsToAnAppointment()
        {
            Appointment appointment = await (await (await TimeManager()).Appointments).Add();
            Links links = await appointment.Links;
            Link link = await links.NewLink();
            // The link string has four pipe-separated parts: project, view name, key field name
            // and key value. SetLinkFromString returns the string it accepted.
            Assert.Equal("Standard|Companies|ID|7", await link.SetLinkFromString("Standard|Companies|ID|7"));
            // Only the link passed to Add is stored; NewLink by itself does not put it in the
            // collection.
            Assert.True(await links.Add(link));

            Link stored = await links.Item(1);
            // DisplayText joins the view name and key value with a colon, giving "Companies: 7"
            // from this link.
            Assert.Equal(("Standard", "Companies", "ID", "7", "Companies: 7"), (stored.Project, stored.ViewName, stored.PrimaryKeyFldName, stored.PrimaryKeyFldContent, stored.DisplayText));
            // Turning the stored link back into a string gives the same four-part text that was
            // parsed, so parsing and formatting match.
            Assert.Equal("Standard|Companies|ID|7", await stored.GetLinkAsString());
            // The link string has no part for a view family, so it stays null.
            Assert.Null(stored.ViewFamily);
            var viewNames = new List<string>();
            await foreach (Link each in links) viewNames.Add(each.ViewName);
            Assert.Equal(new[] { "Companies" }, viewNames);
            Assert.True(await links.Remove(1));
            // Removing the only link leaves the collection empty.
            Assert.Equal(0, await links.Count);
        }
    }
}
