using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Ein Benutzer des Projekts.
    /// </summary>
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    public class User : COMInstanceObject
    {
        [SDKIgnore]
        public User(object instance) : base(instance, true) { }

        /// <summary>
        /// Der Anmeldename des Benutzers.
        /// </summary>
        public string Name => InvokePropertyGet<string>();
    }
}
