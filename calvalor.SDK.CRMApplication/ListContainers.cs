/*
 * Gives a form's containers as a COMList of Container, so all counting, 1-based item fetching and
 * async enumeration come from the base list.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Die Container einer Eingabemaske.
    /// </summary>
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    public class ListContainers : COMList<Container>
    {
        [SDKIgnore]
        public ListContainers(object instance) : base(instance) { }
    }
}
