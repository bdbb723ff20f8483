// Stand-in for the CRM client: an open project and what it hands on.
using System.Data;

namespace CRMClient
{
    public class Project
    {
        public Project(Application application, string name)
        {
            Application = application;
            Name = name;
        }

        private TimeManager timeManager;
        private DocMngr docMngr;

        internal Application Application { get; }
        public string Name { get; }
        public string UserName { get; set; } = "admin";
        /// <summary>
        /// The client lists the project's own users, but here the list always holds "admin" and
        /// "sales", and UserName starts as "admin".
        /// </summary>
        public ItemList<User> Users { get; } = new ItemList<User>(new User("admin"), new User("sales"));
        public ItemList<ViewConfig> ViewConfigs { get; } = new ItemList<ViewConfig>();
        public ViewList Views { get; } = new ViewList();
        public List<string> Actions { get; } = new List<string>();
        public HashSet<string> Blacklist { get; } = new HashSet<string>();
        public TimeManager TimeManager => timeManager ??= new TimeManager(this);
        public EmailTool EmailTool { get; } = new EmailTool();
        public DocMngr DocMngr => docMngr ??= new DocMngr(this);
        public CompanyInfo CompanyInfo { get; } = new CompanyInfo();

        /// <summary>Adds a view over the table (its primary key set) and opens it.</summary>
        public View AddView(string name, DataTable table)
        {
            var config = new ViewConfig(this, name, table);
            ViewConfigs.Items.Add(config);
            var view = new View(config);
            Views.Items.Add(view);
            return view;
        }
    }

    public class User
    {
        public User(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>A collection of the client: Count, and Item from 1.</summary>
    public class ItemList<T>
    {
        public ItemList(params T[] items)
        {
            Items = items.ToList();
        }

        public List<T> Items { get; }

        public int Count => Items.Count;

        public T Item(int index) => index >= 1 && index <= Items.Count ? Items[index - 1] : default;
    }
}
