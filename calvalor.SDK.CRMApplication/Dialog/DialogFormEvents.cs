/*
 * Relays three host callbacks, each carrying a name string, to matching .NET events; each method
 * raises its event only when a handler is attached, so a call with no subscribers does nothing.
 */
using System.Runtime.InteropServices;

namespace calvalor.SDK.CRMApplication.Dialog;

/// <summary>
/// ClassInterfaceType.None stops COM from generating a class interface, so COM callers reach these
/// methods only through IDialogFormEvents.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
internal class DialogFormEvents : IDialogFormEvents
{
    public delegate void ExecuteFctEventHandler(string name);
    public delegate void ExecuteFctRightClickEventHandler(string name);
    public delegate void TimerEventEventHandler(string name);

    public event ExecuteFctEventHandler ExecuteFctEvent;
    public event ExecuteFctRightClickEventHandler ExecuteFctRightClickEvent;
    public event TimerEventEventHandler TimerEventEvent;

    public void ExecuteFct(string name)
    {
        ExecuteFctEvent?.Invoke(name);
    }

    public void ExecuteFctRightClick(string name)
    {
        ExecuteFctRightClickEvent?.Invoke(name);
    }

    public void TimerEvent(string name)
    {
        TimerEventEvent?.Invoke(name);
    }
}
