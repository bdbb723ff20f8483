/*
 * Wraps one attendee object, handed in as an untyped instance, and exposes its name and type as
 * read-only properties. Both properties are fetched from that instance again on every access. The
 * constructor passes the instance straight to the COMInstanceObject base along with a flag. Both
 * getters call the base class's InvokePropertyGet without giving a property name.
 */
using Calvalor.Scripting.SDKCore;

namespace calvalor.SDK.CRMApplication;

/// <summary>
/// SDKClass registers the type for the scripting layer, set up from the execution context. The
/// Obsolete attribute, repeated on every member, makes any use warn that
/// combitCRM.SDK.WindowsClient or combitCRM.SDK.Extended replaces this SDK.
/// </summary>
[SDKClass(type: Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.ByExecutionContext, Availability: Calvalor.Scripting.SDKCore.Enums.SDKAvailability.Calvalor)]
[Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
public class Attendee
    : combitCRM.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject
{
    #region Ctor

    /// <summary>
    /// Constructor of the Attendee class.
    /// </summary>
    [SDKIgnore]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public Attendee(object instance)
        : base(instance, true)
    {
    }

    #endregion //Ctor
    #region Standard Members

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Name => InvokePropertyGet<string>();

    /// <summary>
    /// The raw value arrives as an int and is mapped by AttendeeType.GetFromInt on every read; how
    /// an int with no matching entry is handled is up to GetFromInt.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public calvalor.SDK.CRMApplication.Enums.AttendeeType Type => Enums.AttendeeType.GetFromInt(InvokePropertyGet<int>());

    #endregion //Standard Members
}
