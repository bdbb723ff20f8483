/*
 * Gives an event's changed fields as a COMList of EventFieldChange; the base list supplies
 * counting, 1-based item fetching and async enumeration.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Die bei einem Ereignis geänderten Felder.
    /// </summary>
    [SDKClass(null, null, SDKInitializationType.Automatic)]
    public class ListEventFieldChange : COMList<EventFieldChange>
    {
        [SDKIgnore]
        public ListEventFieldChange(object instance) : base(instance) { }
    }
}
