using calvalor.SDK.CRMApplication;
using calvalor.SDK.CRMApplication.Factory;

namespace Calvalor.Tests
{
    /// <summary>
    /// Runs the CRM factory as the host does. Its host-type map needs a running script engine, which
    /// is not here; the module objects are in the map before that step.
    /// </summary>
    internal static class CrmModule
    {
        internal static IDictionary<string, object> Build(Dictionary<string, object> parameters)
        {
            var map = new Dictionary<string, object>();
            Assert.Throws<ArgumentNullException>(() => SDKFactory.AppendModuleContext(map, parameters));
            return map;
        }

        internal static CRMApplication Application(CRMClient.Application client) =>
            (CRMApplication)Build(new Dictionary<string, object> { ["COM.CRMObject"] = client })["cRMApplication"];

        internal static CRMApplication Application() => Application(new CRMClient.Application());

        internal static async Task<Project> Project(CRMClient.Application client = null) => await Application(client ?? new CRMClient.Application()).CurrentProject;
    }
}
