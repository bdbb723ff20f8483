/*
 * Gives the project's view configurations as a COMList of ViewConfig; the base list supplies
 * counting, 1-based item fetching and async enumeration.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Die Ansichtskonfigurationen des Projekts.
    /// </summary>
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    public class ListViewConfigs : COMList<ViewConfig>
    {
        [SDKIgnore]
        public ListViewConfigs(object instance) : base(instance) { }
    }
}
