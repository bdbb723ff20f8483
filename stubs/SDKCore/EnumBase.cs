// Stand-in for the scripting host's SDK core API: the base classes of the script enum classes.
// A value keeps its id or key and its display name; a flag value combines the ids of its parts.
namespace Calvalor.Scripting.SDKCore
{
    public abstract class EnumIntBase
    {
        protected EnumIntBase(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        protected EnumIntBase(EnumIntBase[] flags)
            : this(flags.Aggregate(0, (all, flag) => all | flag.id), string.Join(", ", flags.Select(flag => flag.name)))
        {
        }

        public int id { get; }

        public int Id => id;

        public string name { get; }

        public override string ToString() => name;
    }

    public abstract class EnumStringBase
    {
        protected EnumStringBase(string key, string name)
        {
            this.key = key;
            this.name = name;
        }

        public string key { get; }

        public string name { get; }

        public override string ToString() => key;
    }
}
