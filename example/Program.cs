// Does the scripting host's part and no more: builds the parameters the host passes, runs the
// factories and the module context, and makes a few calls on what they hand out.
using Calvalor.Scripting.SDKCore.Factory;
using calvalor.SDK.CRMApplication;

internal static class Program
{
    private sealed class Receiver : ISDKReceiver
    {
    }

    private static void Main()
    {
        var parameters = new Dictionary<string, object>
        {
            ["COM.CRMObject"] = new CRMClient.Application(),
            ["RightClicked"] = true,
        };
        var receiver = new Receiver();
        calvalor.SDK.Shared.Factory.SDKFactory.BuildInto(receiver, parameters);
        calvalor.SDK.ADO.Factory.SDKFactory.BuildInto(receiver, parameters);
        calvalor.SDK.CRMApplication.Factory.SDKFactory.BuildInto(receiver, parameters);

        var map = new Dictionary<string, object>();
        try
        {
            calvalor.SDK.CRMApplication.Factory.SDKFactory.AppendModuleContext(map, parameters);
        }
        catch (ArgumentNullException)
        {
            // The host-type map needs a running script engine; the module objects are in the map by then.
        }

        var application = (CRMApplication)map["cRMApplication"];
        Console.WriteLine($"CRM version: {application.ProductVersion.Major}.{application.ProductVersion.Minor}");
    }
}
