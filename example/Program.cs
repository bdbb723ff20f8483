// Does the scripting host's part and no more: builds the parameters the host passes, runs the
// factories and the module context, and makes a few calls on what they hand out.
using Calvalor.Scripting.SDKCore.Factory;
using calvalor.SDK.ADO;
using calvalor.SDK.ADO.Commands;
using calvalor.SDK.ADO.Enums;
using calvalor.SDK.CRMApplication;
using SqlServerStandIn;

internal static class Program
{
    private sealed class Receiver : ISDKReceiver
    {
    }

    private static void Main()
    {
        using var sqlServer = new StandInProcess();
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
        Project project = application.Login("/projects/Sales.prj", "ada", "secret").Result;
        Console.WriteLine($"CRM users: {project.Users.Result.Count.Result}, right-clicked event: {((CRMEvent)map["cRMEventClass"]).IsRightClicked}");

        var ado = new ADOHelperTS(new ADOConnectionBuilderTS("Example", sqlServer.Server, "Example", false, "sa", "example"));
        ado.executeCommandRaw("CREATE TABLE [Customers] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [Name] NVARCHAR(50))");
        foreach (string name in new[] { "Ada", "Grace" })
        {
            var insert = new ADOSqlCommandTS("INSERT INTO [Customers] ([Name]) VALUES (@name)");
            insert.parameters.addWithValue("@name", SqlDbType.nVarChar, name);
            ado.executeCommandRaw(insert);
        }
        foreach (ADORecordTS customer in ado.getRecordSet("SELECT * FROM [Customers] ORDER BY [ID]"))
        {
            Console.WriteLine($"Customer {customer.getContentsValueByName<int>("ID")}: {customer.getContentsByName("Name")}");
        }
    }
}
