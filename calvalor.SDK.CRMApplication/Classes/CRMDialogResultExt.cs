using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;

namespace calvalor.SDK.CRMApplication.Classes;

/// <summary>
/// Adds error state to a dialog result. Only the constructor that takes error text marks the result
/// as failed.
/// </summary>
[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
[SDKClass(SDKAvailability = SDKAvailability.CrmWindowsClient)]
public class CRMDialogResultExt<T> : CRMDialogResult<T>
{
    /// <summary>
    /// True when the user canceled the dialog or the calvalorShowFormDialog() backend function was not used properly.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public override bool IsCanceled { get; init; }
    /// <summary>
    /// The value returned by the dialog that was called.
    /// </summary>
    [SDKGenericPropertyType("T")]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public override object Value { get; init; }
    /// <summary>
    /// True when a error occured in the called dialog.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public bool HasError { get; init; }
    /// <summary>
    /// Gets the error from the called dialog.
    /// </summary>
    /// <value>
    /// A string containing the error text.
    /// </value>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string Error { get; init; }

    /// <summary>
    /// Initializes a new instance of <see cref="CRMDialogResultExt{T}"/>.
    /// </summary>
    /// <param name="canceled">true, if dialog was canceled.</param>
    [SDKIgnore]
    internal CRMDialogResultExt(bool canceled) : base(canceled)
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="CRMDialogResultExt{T}"/>.
    /// </summary>
    /// <param name="canceled">true, if dialog was canceled.</param>
    /// <param name="value">The value returned by the dialog.</param>
    [SDKIgnore]
    internal CRMDialogResultExt(bool canceled, T value) : base(canceled, value)
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="CRMDialogResultExt{T}"/>.
    /// </summary>
    /// <param name="canceled">true, if dialog was canceled.</param>
    /// <param name="errorText">The text of the error.</param>
    /// <param name="value">The value returned by the dialog.</param>
    [SDKIgnore]
    internal CRMDialogResultExt(bool canceled, string errorText, T value) : base(canceled, value)
    {
        // This is set for every call to this constructor, even when errorText is null or empty.
        // The other constructors leave HasError false and Error null.
        HasError = true;
        Error = errorText;
    }
}
