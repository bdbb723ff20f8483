/*
 * Wraps a COM event object so scripts can read and change it. Most properties are fetched from or
 * written to the wrapped dispatch object by their member name on every access, through the base
 * class helpers. Nested COM objects come back wrapped in their SDK types. IsRightClicked is the
 * exception: it is stored locally when the object is built and is never queried from the dispatch.
 * The constructors chain from the parameterless one to the flag-only one and then to the dispatch
 * one.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Interfaces;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication;

[SDKClass(Name = "cRMEventClass", InitializationType = SDKInitializationType.NoneInitialized, IsTypeExportEnabled = true, AlternateSDKName = "cRMEvent")]
[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
public class CRMEvent : DispatchObject
{
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public CRMEvent(IDispatch dispatch, bool isRightClicked)
        : base(dispatch)
    {
        // Get-only and set once here, so the flag cannot change later.
        this.IsRightClicked = isRightClicked;
    }

    /// <summary>
    /// Passes null as the dispatch, so no COM object is bound; only the right-click flag is set.
    /// </summary>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public CRMEvent(bool isRightClicked)
        : this(null, isRightClicked)
    {
    }

    /// <summary>
    /// Chains to the flag overload with false, which ends with a null dispatch and IsRightClicked
    /// false.
    /// </summary>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public CRMEvent() : this(false) { }
    

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public bool IsRightClicked { get; }

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public bool Cancel 
    { 
        // Read from the dispatch on each access and not cached, so two reads can return different
        // values.
        get => InvokePropertyGetSafe<bool>(nameof(Cancel));
        // Written straight through by name, so the nameof string must match the COM member name.
        set => InvokePropertySetSafe(value, nameof(Cancel)); 
    }

    /// <summary>
    /// The COM result is wrapped as a ListEventFieldChange, and the nullable type allows a null
    /// result.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public ListEventFieldChange? ChangedFields => InvokePropertyGetInstanceSafe<ListEventFieldChange>(nameof(ChangedFields));

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public string Data 
    { 
        get => InvokePropertyGetSafe<string>(nameof (Data)); 
        set => InvokePropertySetSafe(value, nameof(Data)); 
    }

    /// <summary>
    /// Same by-name pattern as above, wrapped as a Project.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public Project? Project => InvokePropertyGetInstanceSafe<Project>(nameof(Project));

    /// <summary>
    /// Record1 and Record2 use the same Record wrapper and differ only in the COM member name they
    /// read.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public Record? Record1 => InvokePropertyGetInstanceSafe<Record>(nameof(Record1));

    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public Record? Record2 => InvokePropertyGetInstanceSafe<Record>(nameof(Record2));

    /// <summary>
    /// Unlike the other object getters, this one is not declared nullable.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public View View => InvokePropertyGetInstanceSafe<View>(nameof(View));
}
