// Stand-in for the CRM client: the custom dialog object. It keeps the variables, functions and
// timers a script defines, and raises button and timer events to the sinks advised on its
// connection point when a test's own call acts as the user (Click, RightClick, Tick).
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

namespace CRMClient
{
    public class DialogFormObject : IConnectionPointContainer, IConnectionPoint
    {
        private static readonly Guid EventInterface = new Guid("BFADB1E0-FEEE-492E-B1DA-F5749AE96BD0");
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private readonly Dictionary<string, string> variables = new Dictionary<string, string>();

        public string DialogTitle { get; set; }
        public string DLIPath { get; set; }
        public string IconPath { get; set; }
        public short HeightInPixel { get; set; }
        public short WidthInPixel { get; set; }
        public int ShowResult { get; set; }
        public bool Sizable { get; set; }
        public bool SizeToContent { get; set; }
        public int IsShowing { get; private set; }
        public Dictionary<string, long> Timers { get; } = new Dictionary<string, long>();
        public Dictionary<string, string> Functions { get; } = new Dictionary<string, string>();
        public Dictionary<string, string> ComboboxItems { get; } = new Dictionary<string, string>();
        public string FocusedField { get; private set; }

        public void AddTimer(string name, long seconds) => Timers[name] = seconds;

        public void DefineFctStart() => Functions.Clear();

        public void DefineFct(string name, string tooltip, bool causeCloseDialog, bool hasHandler, long valueOnClose) => Functions[name] = tooltip;

        public void DefineVariableStart() => variables.Clear();

        public void DefineVariable(string name, long id, string type, long length, long precision, string defaultValue) => variables[name] = defaultValue;

        public int DefineComboboxItems(string fieldName, string items)
        {
            ComboboxItems[fieldName] = items;
            return 0;
        }

        /// <summary>0 and the content for a defined variable, 1 for an unknown one.</summary>
        public int GetVariableContentsVariant(string name, ref object value)
        {
            if (!variables.TryGetValue(name, out string content))
            {
                return 1;
            }
            value = content;
            return 0;
        }

        public int SetVariableContents(string name, string content)
        {
            if (!variables.ContainsKey(name))
            {
                return 1;
            }
            variables[name] = content;
            return 0;
        }

        public int SetFocusToField(string name, bool selectText)
        {
            FocusedField = name;
            return variables.ContainsKey(name) ? 0 : 1;
        }

        /// <summary>
        /// Show sets IsShowing to 1 and back to 0 before it returns, so nothing is displayed and
        /// the call never waits for the user. A modal show returns only once the dialog has been
        /// closed.
        /// </summary>
        public void Show()
        {
            IsShowing = 1;
            IsShowing = 0;
        }

        public void ShowModeless() => IsShowing = 1;

        public void Close() => IsShowing = 0;

        public void SetForeground()
        {
        }

        public void Layout()
        {
        }

        public void Update()
        {
        }

        public void Click(string name) => Raise("ExecuteFct", name);

        public void RightClick(string name) => Raise("ExecuteFctRightClick", name);

        public void Tick(string name) => Raise("TimerEvent", name);

        private void Raise(string eventName, string name)
        {
            foreach (object sink in sinks.Values.ToList())
            {
                sink.GetType().InvokeMember(eventName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, sink, new object[] { name });
            }
        }

        /// <summary>
        /// Any interface id other than the event interface gives a null connection point here.
        /// Under the COM connection-point contract, that call fails with CONNECT_E_NOCONNECTION,
        /// which .NET interop raises as a COMException.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) => ppCP = riid == EventInterface ? this : null;

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = sinks.Count + 1;
            sinks[pdwCookie] = pUnkSink;
        }

        public void Unadvise(int dwCookie) => sinks.Remove(dwCookie);

        public void GetConnectionInterface(out Guid pIID) => pIID = EventInterface;

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
    }
}
