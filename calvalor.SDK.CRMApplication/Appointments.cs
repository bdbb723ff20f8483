/*
 * Wraps a COM collection of appointments and forwards each member to a same-named call on it,
 * wrapping the object returned by Add, Item and ItemByUniqueID in an Appointment. The async
 * methods contain no await, so each call runs synchronously before the method returns and yields
 * an already completed task. An exception from the call ends up in that task rather than being
 * thrown at the call site. Asynchronous enumeration is built on Count and Item: it reads the count
 * once, then fetches items by position starting at 1.
 */
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;


namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// AppointmentMS_s
    /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS_s.)<br></br><br></br>Provides information about all the appointments at combit CRM.<br></br></para>
    /// <para>Übersicht über alle Mitglieder der calvalor.SDK.CRMApplication.AppointmentMS_s-Klasse:
    /// <a href="calvalor-cRMApplication-appointmentMS_s.html">AppointmentMS_s, alle Mitglieder</a></para>
    /// </summary>
    [SDKClassAttribute(null, null, SDKInitializationType.Internal, SDKAvailability.All, true, true, null, false)]
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class Appointments : COMInstanceObject, System.Collections.Generic.IAsyncEnumerable<calvalor.SDK.CRMApplication.Appointment>
    {
        [SDKIgnore]
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Appointments(object instance) : base(instance, true) { }

        /// <summary>
        /// Count
        /// <para>Provides the number of appointments in the collection.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public System.Threading.Tasks.Task<int> Count
        {
            // The value is read when the getter runs and wrapped in a completed task, so awaiting
            // adds no asynchrony and each access queries the collection again.
            get => System.Threading.Tasks.Task.FromResult(InvokePropertyGet<int>(nameof(Count)));
        }

        /// <summary>
        /// Add
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS_s.)<br></br><br></br>Creates a new appointment.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async System.Threading.Tasks.Task<calvalor.SDK.CRMApplication.Appointment> Add()
        {
            return InvokeFunctionNoParamGetInstance<Appointment>("Add");
        }

        /// <summary>
        /// Item
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS_s.)<br></br><br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async System.Threading.Tasks.Task<calvalor.SDK.CRMApplication.Appointment> Item(int index)
        {
            // The index is passed through unchanged; the enumerator below calls this with 1
            // through Count, so in that use position 1 is the first appointment.
            return InvokeFunctionGetInstance<Appointment>(new object[] { index }, "Item");
        }
        /// <summary>
        /// ItemByUniqueID
        /// <para>Determines the appointment with the specified ID.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async System.Threading.Tasks.Task<calvalor.SDK.CRMApplication.Appointment> ItemByUniqueID(string id)
        {
            // The id goes to the collection as-is, with no null or empty check here.
            return InvokeFunctionGetInstance<Appointment>(new object[] { id }, "ItemByUniqueID");
        }
        /// <summary>
        /// Remove
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS_s.)<br></br><br></br>Deletes the specified appointment in the database.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async System.Threading.Tasks.Task<bool> Remove(int index)
        {
            // Takes a position in the same form as Item rather than an Appointment object, and
            // returns the collection's bool result unchanged.
            return InvokeFunction<bool>(new object[] { index }, "Remove");
        }
        /// <summary>
        /// RemoveAll
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS_s.)<br></br><br></br>Deletes all of the collection appointments in the database.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async System.Threading.Tasks.Task<bool> RemoveAll()
        {
            return InvokeFunctionNoParam<bool>("RemoveAll");
        }

        /// <summary>
        /// SetFilter
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS_s.)<br></br><br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async System.Threading.Tasks.Task<bool> SetFilter(int filterType, string hostDatabase, int hostRecordId, string userName)
        {
            // The four arguments are sent positionally in exactly this order, so reordering the
            // parameters changes what the collection receives.
            return InvokeFunction<bool>(new object[] { filterType, hostDatabase, hostRecordId, userName }, "SetFilter");
        }

        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async System.Collections.Generic.IAsyncEnumerator<calvalor.SDK.CRMApplication.Appointment> GetAsyncEnumerator(System.Threading.CancellationToken cancellationToken = default)
        {
            // Count is read once, so the loop bound is fixed when enumeration starts; adding or
            // removing items during the loop doesn't change how many positions are requested.
            var count = await Count;
            var result = default(calvalor.SDK.CRMApplication.Appointment);
            // Positions run from 1 to count inclusive: with a count of 3 the loop calls Item(1),
            // Item(2) and Item(3), and with 0 it yields nothing.
            for (var i = 1; i <= count; i++)
            {
                // Cancellation ends the sequence quietly with break instead of throwing, and it is
                // checked only before each fetch, so a fetch already under way completes.
                if (cancellationToken.IsCancellationRequested)
                    break;
                result = null;
                result = await Item(i);
                // Each appointment is yielded as soon as it is fetched; the next Item call happens
                // only when the consumer asks for the next element.
                yield return result;
            }
        }
    }
}
