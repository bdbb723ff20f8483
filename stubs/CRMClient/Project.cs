// Stand-in for the CRM client: an open project and what it hands on.
namespace CRMClient
{
    public class Project
    {
        public Project(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string UserName { get; set; } = "admin";
        public ItemList<User> Users { get; } = new ItemList<User>(new User("admin"), new User("sales"));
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
