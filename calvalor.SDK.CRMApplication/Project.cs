/*
 * Wraps the client's open project and returns its views, view configurations, time manager, mail
 * tool, document manager, users and company data as wrapper objects. Each property repeats its
 * call on every read and runs it synchronously, then returns the result in a task that is already
 * completed. Awaiting that task therefore never yields, and a failing call throws at the property
 * read rather than at the await.
 */
using System.Threading.Tasks;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using combitCRM.SDK.WindowsClient.Shared.SDK.Interfaces;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Das geöffnete Projekt; von hier aus werden Ansichten, Zeitmanager, E-Mail-Tool, Dokumentenverwaltung, Benutzer und Firmendaten erreicht.
    /// </summary>
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    public class Project : COMInstanceObject, IProject
    {
        [SDKIgnore]
        public Project(object instance) : base(instance, true) { }

        public Task<ListViews> Views => Task.FromResult(InvokePropertyGetInstance<ListViews>());

        public Task<ListViewConfigs> ViewConfigs => Task.FromResult(InvokePropertyGetInstance<ListViewConfigs>());

        public Task<TimeManager> TimeManager => Task.FromResult(InvokePropertyGetInstance<TimeManager>());

        public Task<EmailTool> EmailTool => Task.FromResult(InvokePropertyGetInstance<EmailTool>());

        public Task<DocMngr> DocMngr => Task.FromResult(InvokePropertyGetInstance<DocMngr>());

        public Task<Users> Users => Task.FromResult(InvokePropertyGetInstance<Users>());

        public Task<CompanyInfo> CompanyInfo => Task.FromResult(InvokePropertyGetInstance<CompanyInfo>());
    }
}
