/*
 * Gives the project's users as a COMList of User, counted, fetched by 1-based index and enumerated
 * asynchronously through the base list.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Die Benutzer des Projekts.
    /// </summary>
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    public class Users : COMList<User>
    {
        [SDKIgnore]
        public Users(object instance) : base(instance) { }
    }
}
