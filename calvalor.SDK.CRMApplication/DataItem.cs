/*
 * Reads a field value by name from a COM data item and converts it to the type the caller asks
 * for. If the call or the conversion fails, it logs the error and returns a default value instead.
 * A second overload, hidden from the SDK, lets scripts pass the target type as a CLType and routes
 * the call back into the generic method.
 */
using Calvalor.Scripting.SDKCore;
using calvalor.SDK.CRMApplication.Internal.Attributes;
using calvalor.SDK.CRMApplication.Internal.Helper;
using calvalor.SDK.Shared.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Serilog;
using static Calvalor.Scripting.SDKCore.Provider.GenericTypeScriptProvider;

namespace calvalor.SDK.CRMApplication;

[CRM12Version(0, true)]
[SDKClass]
[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
public class DataItem : COMInstanceObject
{
    /// <summary>
    /// One logger, shared by all instances, with the DataItem type as its context.
    /// </summary>
    private static readonly ILogger log = Log.ForContext<DataItem>();

    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public DataItem(object instance) : base(instance, true)
    {
    }

    /// <summary>
    /// Describes the generic parameter T to the script side as a CLType.
    /// </summary>
    [SDKGenericMethodParam("T", typeof(CLType), typeof (CLType))]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public async Task<T?> GetContentsValueByName <T>(string name)
    {
        try
        {
            // The raw COM result, which may be null, is handed to ConvertHelper to produce a T.
            return ConvertHelper.ConvertType<T>(InvokeFunction<object?>(new object[] { name }, "GetContentsValueByName"));
        }
        catch (Exception ex)
        {
            // Catches every exception, from the COM call or from the conversion, and logs it with
            // the field name.
            log.Error(ex,"Die Umwandlung des Feldes '{name}' konnte nicht durchgeführt werden. {error}", name, ex.Message);
            // Returns default(T), for example 0 for int, so a caller cannot tell a failure from a
            // real zero or null value.
            return default;
        }
    }

    /// <summary>
    /// Runs the generic method through ExecuteGenericMethodFromTS, using type.key as the type
    /// argument, and awaits the result dynamically.
    /// </summary>
    [SDKIgnore]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public async Task<dynamic?> GetContentsValueByName(CLType type, string name)
        => await (dynamic)ExecuteGenericMethodFromTS(this, "GetContentsValueByName", new[] { type.key }, name);
}
