using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using System;
using System.Linq;
using System.Threading.Tasks;
using calvalor.SDK.CRMApplication.Enums;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Appointment
    /// <para>Provides information about tasks for home access at combit CRM.<br></br>  </para>
    /// <para>Übersicht über alle Mitglieder der calvalor.SDK.CRMApplication.Appointment-Klasse:
    /// <a href="calvalor-cRMApplication-appointment.html">Appointment, alle Mitglieder</a></para>
    /// </summary>
    [SDKClassAttribute(null, null, SDKInitializationType.Internal, SDKAvailability.All, true, true, null, false)]
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class Appointment : COMInstanceObject
    {
        /// <summary>
        /// Every property below passes nameof of itself as the member name, so the C# name and the
        /// member used on the wrapped instance are the same string. Renaming a property here
        /// changes which member is read or written. Nothing is cached: each get is a fresh call,
        /// and each set goes straight to the wrapped instance.
        /// </summary>
        [SDKIgnore]
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Appointment(object instance) : base(instance, true) { }

        /// <summary>
        /// ActionData
        /// <para> Provides archived call lists in the archived.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string ActionData
        {
            get => InvokePropertyGet<string>(nameof(ActionData));
            set => InvokePropertySet(value, nameof(ActionData));
        }

        /// <summary>
        /// ActionID
        /// <para>Provides the identifier of the subject.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public calvalor.SDK.CRMApplication.Enums.TMActionID ActionID
        {
            // ActionID travels as a string key. The getter maps the key it reads back through
            // TMActionID.GetFromKey, and the setter writes value.key rather than the object. A
            // value round-trips only if GetFromKey recognises the key it was written under, so the
            // keys and that lookup must stay in step.
            get => calvalor.SDK.CRMApplication.Enums.TMActionID.GetFromKey(InvokePropertyGet<string>(nameof(ActionID)));
            set => InvokePropertySet(value.key, nameof(ActionID));
        }
        /// <summary>
        /// ActionType
        /// <para> Provides the type of subject.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public calvalor.SDK.CRMApplication.Enums.TMActionType ActionType
        {
            // ActionType, unlike ActionID, travels as an int. The getter maps it through
            // TMActionType.GetFromInt, and the setter writes value.id. Swapping the two
            // conversions would write a key where a number is expected, or the reverse.
            get => calvalor.SDK.CRMApplication.Enums.TMActionType.GetFromInt(InvokePropertyGet<int>(nameof(ActionType)));
            set => InvokePropertySet(value.id, nameof(ActionType));
        }
        /// <summary>
        /// AllDayEvent
        /// <para>Determines if they are all day.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public bool AllDayEvent
        {
            get => InvokePropertyGet<bool>(nameof(AllDayEvent));
            set => InvokePropertySet(value, nameof(AllDayEvent));
        }
        /// <summary>
        /// Attendees
        /// <para>Provides the collection of the Attendees object of all assignments of the object.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<calvalor.SDK.CRMApplication.Attendees> Attendees
        {
            // The instance is fetched synchronously while the property is read; Task.FromResult
            // only wraps a result that is already finished. Awaiting does not defer the call, and
            // an exception from the fetch is thrown at the property read rather than stored in the
            // task. Each read fetches again.
            get => Task.FromResult(InvokePropertyGetInstance<Attendees>(nameof(Attendees)));
        }
        /// <summary>
        /// Body
        /// <para>Provides the body.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Body
        {
            get => InvokePropertyGet<string>(nameof(Body));
            set => InvokePropertySet(value, nameof(Body));
        }
        /// <summary>
        /// BodyPlain
        /// <para>(Inherited from CRMApplication AppointmentMS.)<br></br><br></br>Provides the Note as formatted text.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string BodyPlain
        {
            get => InvokePropertyGet<string>(nameof(BodyPlain));
            set => InvokePropertySet(value, nameof(BodyPlain));
        }
        /// <summary>
        /// Categories
        /// <para> Provides the collection of the Categories object of all categories of the object.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<calvalor.SDK.CRMApplication.Categories> Categories
        {
            // Same pattern as Attendees: the fetch happens on read, the task is already complete,
            // and errors surface at the read itself.
            get => Task.FromResult(InvokePropertyGetInstance<Categories>(nameof(Categories)));
        }
        /// <summary>
        /// ChangeDate
        /// <para> Provides information about when the Update has occurred.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public System.DateTime ChangeDate
        {
            get => InvokePropertyGet<System.DateTime>(nameof(ChangeDate));
            set => InvokePropertySet(value, nameof(ChangeDate));
        }

        /// <summary>
        /// ChangeUser
        /// <para> Provides information about who updated the appointment.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string ChangeUser
        {
            get => InvokePropertyGet<string>(nameof(ChangeUser));
            set => InvokePropertySet(value, nameof(ChangeUser));
        }

        /// <summary>
        /// Contact
        /// <para>Provides the participant's name.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Contact
        {
            get => InvokePropertyGet<string>(nameof(Contact));
            set => InvokePropertySet(value, nameof(Contact));
        }
        /// <summary>
        /// CreationDate
        /// <para> Provides information on when the appointment was created.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public System.DateTime CreationDate
        {
            get => InvokePropertyGet<System.DateTime>(nameof(CreationDate));
            set => InvokePropertySet(value, nameof(CreationDate));
        }
        /// <summary>
        /// CreationUser
        /// <para> Provides information about who has created the appointment.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string CreationUser
        {
            get => InvokePropertyGet<string>(nameof(CreationUser));
            set => InvokePropertySet(value, nameof(CreationUser));
        }
        /// <summary>
        /// End
        /// <para>Provides the end time.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public System.DateTime End
        {
            // Start and End are set independently. Nothing in this class checks that End is not
            // before Start, or shifts one when the other changes.
            get => InvokePropertyGet<System.DateTime>(nameof(End));
            set => InvokePropertySet(value, nameof(End));
        }
        /// <summary>
        /// ExtUserData1
        /// <para>Provides a user-defined value for the appointment.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string ExtUserData1
        {
            get => InvokePropertyGet<string>(nameof(ExtUserData1));
            set => InvokePropertySet(value, nameof(ExtUserData1));
        }
        /// <summary>
        /// ExtUserData2
        /// <para>Provides a user-defined value for the appointment.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string ExtUserData2
        {
            get => InvokePropertyGet<string>(nameof(ExtUserData2));
            set => InvokePropertySet(value, nameof(ExtUserData2));
        }

        /// <summary>
        /// HostDatabase
        /// <para> Provides information about the primary database for the current entry.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string HostDatabase
        {
            get => InvokePropertyGet<string>(nameof(HostDatabase));
            set => InvokePropertySet(value, nameof(HostDatabase));
        }
        /// <summary>
        /// HostID
        /// <para>Provides the type of the primary object for the current entry.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string HostID
        {
            get => InvokePropertyGet<string>(nameof(HostID));
            set => InvokePropertySet(value, nameof(HostID));
        }

        /// <summary>
        /// HostRecordID
        /// <para>Provides the primary key of the primary object for the current entry.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string HostRecordID
        {
            get => InvokePropertyGet<string>(nameof(HostRecordID));
            set => InvokePropertySet(value, nameof(HostRecordID));
        }

        /// <summary>
        /// Importance
        /// <para> Provides the priority of the job.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public int Importance
        {
            // Passed through as a plain int with no range check in this layer.
            get => InvokePropertyGet<int>(nameof(Importance));
            set => InvokePropertySet(value, nameof(Importance));
        }
        /// <summary>
        /// IsRecurring
        /// <para>Determines if the appointment is recurring.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public bool IsRecurring
        {
            // No setter, so scripts cannot switch recurrence on or off through this flag.
            get => InvokePropertyGet<bool>(nameof(IsRecurring));
        }
        /// <summary>
        /// Links
        /// <para>(Inherited from CRMApplication AppointmentMS.)<br></br><br></br>Provides all the appointments of the object.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<calvalor.SDK.CRMApplication.Links> Links
        {
            // Fetched on read like Attendees; each read makes a new call.
            get => Task.FromResult(InvokePropertyGetInstance<Links>(nameof(Links)));
        }

        /// <summary>
        /// Location
        /// <para> Provides the event's location.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Location
        {
            get => InvokePropertyGet<string>(nameof(Location));
            set => InvokePropertySet(value, nameof(Location));
        }
        /// <summary>
        /// Private
        /// <para>Determines if the appointment is private.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public bool Private
        {
            get => InvokePropertyGet<bool>(nameof(Private));
            set => InvokePropertySet(value, nameof(Private));
        }
        /// <summary>
        /// RecurrencePattern
        /// <para> Provides the object's RecurrencePattern for description of the frequency.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<calvalor.SDK.CRMApplication.RecurrencePattern> RecurrencePattern
        {
            // Fetched on read like Attendees. What comes back when IsRecurring is false is left to
            // the wrapped instance.
            get => Task.FromResult(InvokePropertyGetInstance<RecurrencePattern>(nameof(RecurrencePattern)));
        }
        /// <summary>
        /// Reminder
        /// <para>Determines if the reminder is enabled.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public bool Reminder
        {
            get => InvokePropertyGet<bool>(nameof(Reminder));
            set => InvokePropertySet(value, nameof(Reminder));
        }
        /// <summary>
        /// ReminderMinutesBeforeStart
        /// <para>Provides the alert to minutes before the appointment.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public int ReminderMinutesBeforeStart
        {
            // There is no range check and no link to Reminder here. A value can be set while
            // Reminder is false, and whether it then has any effect is up to the wrapped instance.
            get => InvokePropertyGet<int>(nameof(ReminderMinutesBeforeStart));
            set => InvokePropertySet(value, nameof(ReminderMinutesBeforeStart));
        }
        /// <summary>
        /// Start
        /// <para>Provides the start time.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public System.DateTime Start
        {
            get => InvokePropertyGet<System.DateTime>(nameof(Start));
            set => InvokePropertySet(value, nameof(Start));
        }
        /// <summary>
        /// Subject
        /// <para>Provides the subject of the Appointment.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Subject
        {
            get => InvokePropertyGet<string>(nameof(Subject));
            set => InvokePropertySet(value, nameof(Subject));
        }
        /// <summary>
        /// TimeStamp
        /// <para> Provides information about the last change.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string TimeStamp
        {
            get => InvokePropertyGet<string>(nameof(TimeStamp));
            set => InvokePropertySet(value, nameof(TimeStamp));
        }

        /// <summary>
        /// UniqueID
        /// <para>Provides the ID-unique standard format of RFC2445.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string UniqueID
        {
            get => InvokePropertyGet<string>(nameof(UniqueID));
            set => InvokePropertySet(value, nameof(UniqueID));
        }
        /// <summary>
        /// User
        /// <para>Provides information about whose Task list is contained and the person responsible for the job.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string User
        {
            get => InvokePropertyGet<string>(nameof(User));
            set => InvokePropertySet(value, nameof(User));
        }
        /// <summary>
        /// ClearReccurencePattern
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS.)<br></br><br></br>Removed the definition of a recurring job.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public bool ClearReccurencePattern()
        {
            // Not async, unlike the other methods: it returns the bool directly, and any exception
            // from the call reaches the caller at once. The member name is a literal, so it must
            // keep the exact spelling the wrapped instance exposes.
            return InvokeFunctionNoParam<bool>("ClearReccurencePattern");
        }

        /// <summary>
        /// Display
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS.)<br></br><br></br>Display the appointment at combit CRM for Outlook, BusinessSoftware or WebClient.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> Display(bool wait)
        {
            // Declared async but never awaits, so the call to the wrapped instance finishes before
            // the task is returned. Whatever wait asks of the display, the calling thread is held
            // until the wrapped call returns. Because the method is async, an exception from the
            // call is stored in the returned task and only surfaces when the task is awaited.
            return InvokeFunction<bool>(new object[] { wait }, "Display");
        }
        /// <summary>
        /// ExportAsICal
        /// <para> Save the appointment as iCal file under the name of the primary key and the appointment file.vcs.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> ExportAsICal(string filePath)
        {
            // filePath is forwarded unchanged; this layer does not check it for null or empty.
            // Runs synchronously like Display, and errors are carried in the task.
            return InvokeFunction<bool>(new object[] { filePath }, "ExportAsICal");
        }

        /// <summary>
        /// Remove
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS.)<br></br><br></br>Deletes the current instance of the appointment from the database.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> Remove()
        {
            // The delete through the wrapped instance completes before the task is returned, and
            // errors are carried in the task.
            return InvokeFunctionNoParam<bool>("Remove");
        }

        /// <summary>
        /// Save
        /// <para>(Inherited from calvalor.SDK.CRMApplication.AppointmentMS.)<br></br><br></br>Saves the appointment of the prime assignment.<br></br></para>
        /// </summary>
        [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> Save()
        {
            // Property sets are sent to the wrapped instance one by one as they happen, and Save
            // is the separate call that stores the appointment. Like the other async methods, it
            // completes before the task is returned and keeps errors in the task.
            return InvokeFunctionNoParam<bool>("Save");
        }

    }
}
