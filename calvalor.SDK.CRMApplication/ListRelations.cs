/*
 * Gives a view's relations as a COMList of Relation, so counting, 1-based item fetching and async
 * enumeration come from the base list.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Die Relationen einer Ansicht.
    /// </summary>
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    public class ListRelations : COMList<Relation>
    {
        [SDKIgnore]
        public ListRelations(object instance) : base(instance) { }
    }
}
