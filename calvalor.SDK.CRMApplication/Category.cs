/*
 * Wraps a single category object and reads its ID, name and symbol from the wrapped instance each
 * time a property is accessed. Nothing is cached, so the values reflect the instance at the moment
 * of the read. Instances come from Categories.Item and ItemByName, or from any other code that
 * passes an untyped instance to the constructor.
 */
using Calvalor.Scripting.SDKCore;
namespace calvalor.SDK.CRMApplication;

[SDKClass(type: Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.ByExecutionContext, Availability: Calvalor.Scripting.SDKCore.Enums.SDKAvailability.Calvalor)]
[Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
public class Category
    : combitCRM.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject
{
    #region Ctor

    /// <summary>
    /// Constructor of the Category class.
    /// </summary>
    [SDKIgnore]
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public Category(object instance)
        : base(instance, true)
    {
    }

    #endregion //Ctor
    #region Standard Members

    /// <summary>
    /// The ID is typed as a string, so it is kept and compared as text rather than parsed into a
    /// number.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string ID => InvokePropertyGet<string>();

    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   string Name => InvokePropertyGet<string>();

    /// <summary>
    /// Symbol is returned as the raw int the instance reports, with no enum mapping like the one
    /// the attendee type gets.
    /// </summary>
    [Obsolete($"Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch {nameof(combitCRM)}.{nameof(combitCRM.SDK)}.{nameof(combitCRM.SDK.WindowsClient)} bzw. combitCRM.SDK.Extended ersetzt")]
    public   int Symbol => InvokePropertyGet<int>();

    #endregion //Standard Members
}
