using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Interfaces;

namespace calvalor.SDK.CRMApplication.Classes;

/// <summary>
/// Result handed to scripts after a dialog. Value is typed object so it can hold either a T or that
/// T's JavaScript form.
/// </summary>
[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
[SDKClass(SDKAvailability = SDKAvailability.CrmWindowsClient)]
public class CRMDialogResult<T>
{
    /// <summary>
    /// True when the user canceled the dialog or the calvalorShowFormDialog() backend function was not used properly.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public virtual bool IsCanceled { get; init; }
    /// <summary>
    /// The value returned by the dialog that was called.
    /// </summary>
    [SDKGenericPropertyType("T")]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public virtual object Value { get; init; }

    /// <summary>
    /// Initializes a new instance of <see cref="CRMDialogResult{T}"/>.
    /// </summary>
    /// <param name="canceled">true, if dialog was canceled.</param>
    [SDKIgnore]
    internal CRMDialogResult(bool canceled)
    {
        IsCanceled = canceled;
    }

    /// <summary>
    /// Initializes a new instance of <see cref="CRMDialogResult{T}"/>.
    /// </summary>
    /// <param name="canceled">true, if dialog was canceled.</param>
    /// <param name="value">The value returned by the dialog.</param>
    [SDKIgnore]
    internal CRMDialogResult(bool canceled, T value)
    {
        // These assignments go through the virtual properties, so when a derived class overrides
        // them, the values land in the override's storage.
        IsCanceled = canceled;
        Value = value;

        // A null value fails this test and stays null. A convertible value is replaced by its
        // JavaScript object, which needs a script engine active on this thread.
        if (value is ISupportConvertToJavaScriptObject convertible)
        {
            Value = convertible.ToJavaScriptObject();
        }
    }
}
