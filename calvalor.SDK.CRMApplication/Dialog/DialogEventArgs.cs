using calvalor.SDK.CRMApplication.Internal.Attributes;
using Calvalor.Scripting.SDKCore;

namespace calvalor.SDK.CRMApplication.Dialog;

/// <summary>
/// Arguments of the DialogForm Event
/// </summary>
[SDKClass]
public class DialogEventArgs
{
    /// <summary>
    /// Indicates whether the right mouse button was pressed.  
    /// Nur aktiv bei Aufruf von [SetEventFctRightClick](dialogform--seteventfctrightclick.md).
    /// </summary>
    /// <remarks>
    /// The return value is true when the right mouse button is pressed.
    /// </remarks>
    [CRM12Version(isAvailable: false, prerequisites: "Die Rückgabe erfolgt erst ab cRM12. Bei vorherigen Versionen ist die Rückgabe immer `false`")]
    public bool IsRightClicked { get; internal set; }

    /// <summary>
    /// Parameterless so this assembly can create the arguments. Scripts cannot write IsRightClicked
    /// because its setter is internal, so it stays false until set here.
    /// </summary>
    [SDKIgnore]
    public DialogEventArgs() { }
}
