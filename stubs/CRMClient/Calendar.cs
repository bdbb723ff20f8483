// Stand-in for the CRM client: the time manager with the appointments and to-dos it stores in
// memory, their attendees, categories, recurrence and links.
using System.Globalization;
using System.Text;

namespace CRMClient
{
    public class TimeManager
    {
        public TimeManager(Project project)
        {
            Appointments = new CalendarList<Appointment>(list => new Appointment(project, this, list));
            ToDos = new CalendarList<ToDo>(list => new ToDo(project, this, list));
            CurrentUser = project.UserName;
        }

        public int ActiveView { get; set; }
        public DateTime ViewDate { get; set; } = DateTime.Today;
        public bool Visible { get; set; }
        public bool ShowReminder => Appointments.Items.Any(a => a.Reminder);
        public string CurrentUser { get; }
        public string HostID => "TM";
        public int ViewUpdates { get; private set; }
        public CalendarList<Appointment> Appointments { get; }
        public CalendarList<ToDo> ToDos { get; }
        public List<string> Displayed { get; } = new List<string>();

        public void UpdateViews() => ViewUpdates++;
    }

    /// <summary>What appointments and to-dos have in common.</summary>
    public abstract class CalendarItem
    {
        private readonly TimeManager timeManager;
        private readonly ICalendarStore store;

        protected CalendarItem(Project project, TimeManager timeManager, ICalendarStore store)
        {
            this.timeManager = timeManager;
            this.store = store;
            Links = new LinkList(project);
            User = CreationUser = ChangeUser = project.UserName;
        }

        public string UniqueID { get; set; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";
        public string BodyPlain { get; set; } = "";
        public DateTime Start { get; set; } = DateTime.Today;
        public DateTime End { get; set; } = DateTime.Today;
        public int Importance { get; set; } = 1;
        public bool Private { get; set; }
        public bool Reminder { get; set; }
        public int ReminderMinutesBeforeStart { get; set; } = 15;
        public string User { get; set; }
        public string Contact { get; set; } = "";
        public string ActionID { get; set; } = "";
        public int ActionType { get; set; }
        public string ActionData { get; set; } = "";
        public string ExtUserData1 { get; set; } = "";
        public string ExtUserData2 { get; set; } = "";
        public string HostDatabase { get; set; } = "";
        public string HostID { get; set; } = "";
        public string HostRecordID { get; set; } = "";
        public DateTime CreationDate { get; set; } = DateTime.Now;
        public string CreationUser { get; set; }
        public DateTime ChangeDate { get; set; } = DateTime.Now;
        public string ChangeUser { get; set; }
        public string TimeStamp { get; set; } = "";
        public AttendeeList Attendees { get; } = new AttendeeList();
        public CategoryList Categories { get; } = new CategoryList();
        public LinkList Links { get; }

        public bool Save()
        {
            ChangeDate = DateTime.Now;
            TimeStamp = ChangeDate.Ticks.ToString(CultureInfo.InvariantCulture);
            store.Keep(this);
            return true;
        }

        public bool Remove() => store.Drop(this);

        public bool Display(bool wait)
        {
            timeManager.Displayed.Add(UniqueID);
            return true;
        }

        /// <summary>Writes the item as an iCalendar file.</summary>
        public bool ExportAsICal(string filePath)
        {
            var ical = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//CRM stand-in//EN\r\n");
            string component = this is ToDo ? "VTODO" : "VEVENT";
            ical.Append($"BEGIN:{component}\r\nUID:{UniqueID}\r\nSUMMARY:{Subject}\r\nDESCRIPTION:{BodyPlain}\r\n");
            ical.Append($"DTSTART:{Start:yyyyMMdd'T'HHmmss}\r\n{(this is ToDo ? "DUE" : "DTEND")}:{End:yyyyMMdd'T'HHmmss}\r\n");
            ical.Append($"END:{component}\r\nEND:VCALENDAR\r\n");
            File.WriteAllText(filePath, ical.ToString());
            return true;
        }
    }

    public class Appointment : CalendarItem
    {
        public Appointment(Project project, TimeManager timeManager, ICalendarStore store) : base(project, timeManager, store)
        {
        }

        public string Location { get; set; } = "";
        public bool AllDayEvent { get; set; }
        public RecurrencePattern RecurrencePattern { get; private set; } = new RecurrencePattern();
        public bool IsRecurring => RecurrencePattern.IsSet;

        public bool ClearReccurencePattern()
        {
            RecurrencePattern = new RecurrencePattern();
            return true;
        }
    }

    public class ToDo : CalendarItem
    {
        public ToDo(Project project, TimeManager timeManager, ICalendarStore store) : base(project, timeManager, store)
        {
        }

        public int PercentComplete { get; set; }
    }

    /// <summary>A recurrence; setting any part of it makes the appointment recurring.</summary>
    public class RecurrencePattern
    {
        private readonly Dictionary<string, object> parts = new Dictionary<string, object>();

        internal bool IsSet => parts.Count > 0;

        private T Get<T>(string name, T fallback) => parts.TryGetValue(name, out object value) ? (T)value : fallback;

        public int RecurrenceType { get => Get(nameof(RecurrenceType), 0); set => parts[nameof(RecurrenceType)] = value; }
        public int Interval { get => Get(nameof(Interval), 1); set => parts[nameof(Interval)] = value; }
        public int DayOfMonth { get => Get(nameof(DayOfMonth), 0); set => parts[nameof(DayOfMonth)] = value; }
        public int DayOfWeekMask { get => Get(nameof(DayOfWeekMask), 0); set => parts[nameof(DayOfWeekMask)] = value; }
        public int MonthOfYear { get => Get(nameof(MonthOfYear), 0); set => parts[nameof(MonthOfYear)] = value; }
        public int Instance { get => Get(nameof(Instance), 0); set => parts[nameof(Instance)] = value; }
        public int Duration { get => Get(nameof(Duration), 0); set => parts[nameof(Duration)] = value; }
        public DateTime StartTime { get => Get(nameof(StartTime), DateTime.MinValue); set => parts[nameof(StartTime)] = value; }
        public DateTime EndTime { get => Get(nameof(EndTime), DateTime.MinValue); set => parts[nameof(EndTime)] = value; }
        public DateTime PatternStartDate { get => Get(nameof(PatternStartDate), DateTime.MinValue); set => parts[nameof(PatternStartDate)] = value; }
        public DateTime PatternEndDate { get => Get(nameof(PatternEndDate), DateTime.MaxValue); set => parts[nameof(PatternEndDate)] = value; }
        public bool NoEndDate { get => Get(nameof(NoEndDate), true); set => parts[nameof(NoEndDate)] = value; }
    }

    public interface ICalendarStore
    {
        void Keep(CalendarItem item);
        bool Drop(CalendarItem item);
    }

    /// <summary>The stored items of a kind, the filter set on them, and new ones made by Add.</summary>
    public class CalendarList<T> : ICalendarStore where T : CalendarItem
    {
        private readonly Func<CalendarList<T>, T> create;
        private Func<T, bool> filter = _ => true;

        public CalendarList(Func<CalendarList<T>, T> create)
        {
            this.create = create;
        }

        public List<T> Stored { get; } = new List<T>();
        public List<T> Items => Stored.Where(filter).ToList();
        public int Count => Items.Count;
        public T Item(int index) => index >= 1 && index <= Count ? Items[index - 1] : null;
        public T ItemByUniqueID(string id) => Stored.FirstOrDefault(item => item.UniqueID == id);

        public T Add()
        {
            T item = create(this);
            Stored.Add(item);
            return item;
        }

        public bool Remove(int index) => Item(index) is { } item && Stored.Remove(item);

        public bool RemoveAll()
        {
            Items.ForEach(item => Stored.Remove(item));
            return true;
        }

        /// <summary>Keeps the items of the host record and user given; empty or 0 parts match all.</summary>
        public bool SetFilter(int filterType, string hostDatabase, int hostRecordId, string userName)
        {
            filter = item => (string.IsNullOrEmpty(hostDatabase) || item.HostDatabase == hostDatabase) &&
                             (hostRecordId == 0 || item.HostRecordID == hostRecordId.ToString(CultureInfo.InvariantCulture)) &&
                             (string.IsNullOrEmpty(userName) || item.User == userName);
            return true;
        }

        void ICalendarStore.Keep(CalendarItem item)
        {
            if (!Stored.Contains((T)item)) Stored.Add((T)item);
        }

        bool ICalendarStore.Drop(CalendarItem item) => Stored.Remove((T)item);
    }

    public class Attendee
    {
        public string Name { get; set; }
        public int Type { get; set; }
    }

    public class AttendeeList : ItemList<Attendee>
    {
        public bool Add(string name)
        {
            if (ItemByName(name) != null) return false;
            Items.Add(new Attendee { Name = name });
            return true;
        }

        public Attendee ItemByName(string name) => Items.FirstOrDefault(a => a.Name == name);
        public bool Remove(int index) => Item(index) is { } attendee && Items.Remove(attendee);
        public bool RemoveByName(string name) => ItemByName(name) is { } attendee && Items.Remove(attendee);
    }

    public class Category
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public int Symbol { get; set; }
    }

    public class CategoryList : ItemList<Category>
    {
        private int lastId;

        public bool Add(string name)
        {
            if (ItemByName(name) != null) return false;
            Items.Add(new Category { ID = (++lastId).ToString(CultureInfo.InvariantCulture), Name = name, Symbol = Count });
            return true;
        }

        public Category ItemByName(string name) => Items.FirstOrDefault(c => c.Name == name);
        public bool Remove(int index) => Item(index) is { } category && Items.Remove(category);
    }
}
