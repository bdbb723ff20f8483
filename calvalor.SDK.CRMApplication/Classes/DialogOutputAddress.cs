/*
 * Carries an address result with more detail than the input address, adding phone prefix, state,
 * administrative district and county. Its setters are internal, so scripts can read but not change
 * the values. Because it implements ISupportConvertToJavaScriptObject, the CRMDialogResult
 * constructor swaps an instance given as the dialog value for the JavaScript object built by
 * ToJavaScriptObject. Scripts therefore receive that object in Value rather than this .NET
 * instance.
 */
using calvalor.SDK.CRMApplication.Internal.Attributes;

using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using Calvalor.Scripting.SDKCore.Interfaces;

using Microsoft.ClearScript;
using Microsoft.ClearScript.JavaScript;

namespace calvalor.SDK.CRMApplication.Classes;

[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
[SDKClass(SDKAvailability = SDKAvailability.CrmWindowsClient)]
[CRM12Version(0)]
public class DialogOutputAddress : ISupportConvertToJavaScriptObject
{
    /// <summary>
    /// The public parameterless constructor leaves every property null; the values are filled only
    /// through the internal setters.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public DialogOutputAddress()
    {
    }

    /// <summary>
    /// The county.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string Country { get; internal set; }

    /// <summary>
    /// The city/location.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string City { get; internal set; }

    /// <summary>
    /// The ZIP code.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string ZIP { get; internal set; }

    /// <summary>
    /// The name of the street
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string Street { get; internal set; }

    /// <summary>
    /// The street number.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string HouseNumber { get; internal set; }

    /// <summary>
    /// The area called code for phone numbers
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string PhonePrefix { get; internal set; }

    /// <summary>
    /// The state/federal state.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string State { get; internal set; }

    /// <summary>
    /// The administrative district.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string AdministrativeDistrict { get; internal set; }

    /// <summary>
    /// The county.
    /// </summary>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string County { get; internal set; }

    /// <summary>
    /// Hidden from the script API by SDKIgnore; it serves conversion inside the SDK, as
    /// CRMDialogResult does with its value.
    /// </summary>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public IJavaScriptObject ToJavaScriptObject()
    {
        // Conversion depends on the host data attached to the script engine currently running on
        // this thread; only a host object that implements IScriptEngineJavaScriptObjectConstructor
        // can build the JavaScript object.
        if (!(ScriptEngine.Current.HostData is IScriptEngineJavaScriptObjectConstructor constructor))
        {
            throw new InvalidOperationException("Das HostData-Objekt ist nicht vom Typ IScriptEngineJavaScriptObjectConstructor.");
        }

        // Passes the same type name twice and this instance as the source, and returns whatever
        // object the engine's constructor builds.
        return constructor.ConstructJsObject("DialogOutputAddress", "DialogOutputAddress", this);
    }
}
