/*
 * Declares a dispatch-only COM interface with three callbacks that each receive a name as a BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace calvalor.SDK.CRMApplication.Dialog;

[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[Guid("BFADB1E0-FEEE-492E-B1DA-F5749AE96BD0")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
internal interface IDialogFormEvents
{
    /// <summary>
    /// Methods are invoked by DispId over IDispatch, so these numbers must match the caller's.
    /// </summary>
    [DispId(1)]
    void ExecuteFct([In, MarshalAs(UnmanagedType.BStr)] string name);

    [DispId(2)]
    void TimerEvent([In, MarshalAs(UnmanagedType.BStr)] string name);

    [DispId(3)]
    void ExecuteFctRightClick([In, MarshalAs(UnmanagedType.BStr)] string name);
}
