/*
 * Wraps a to-do object. Its fields are exposed as read/write properties, its Attendees, Categories
 * and Links as Task-returning getters, and it offers four bool-returning actions. Every property
 * access goes by name through the base class's InvokePropertyGet<T> or InvokePropertySet on each
 * call, so nothing is cached here. ActionType converts through an int id, while ActionID converts
 * through a string key, so the two enum-like types take different round trips. Display,
 * ExportAsICal, Remove and Save call InvokeFunction or InvokeFunctionNoParam synchronously inside
 * async methods and return the bool result in a completed Task.
 */
using calvalor.SDK.CRMApplication.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore.Enums;
using System;
using Calvalor.Scripting.SDKCore;
using System.Threading.Tasks;

namespace calvalor.SDK.CRMApplication
{
	[SDKClass(availableTypescriptFunctions: null, availableServerSideCalcTypes: null, initializationType: SDKInitializationType.PropertyOnDemand, sdkAvailability: SDKAvailability.All, includeInPseudoConstructor: true, implementsDisposable: true, description: null, createPsuedoConstructorWhenInstantiable: false)]
	
	[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
	public class ToDo : COMInstanceObject
	{
		
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public ToDo(object instance) : base(instance, true)
		{
			// This only forwards the instance and true to the base constructor; the class has no
			// per-instance field of its own.
			return;
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ActionData
		{
			get
			{
				// ActionData is a plain string kept apart from ActionID and ActionType; this class
				// does not validate it against either.
				return this.InvokePropertyGet<string>("ActionData");
			}
			set
			{
				this.InvokePropertySet(value, "ActionData");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Enums.TMActionID ActionID
		{
			get
			{
				// Unlike the int-backed conversions, the value is read as a string and mapped with
				// GetFromKey, and the setter writes value.key, so a TMActionID whose key is "X" is
				// stored and read back as that same string.
				return Enums.TMActionID.GetFromKey(this.InvokePropertyGet<string>("ActionID"));
			}
			set
			{
				// A null TMActionID throws NullReferenceException on value.key before anything
				// reaches the wrapped object.
				this.InvokePropertySet(value.key, "ActionID");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Enums.TMActionType ActionType
		{
			get
			{
				// The value is read as an int and mapped with TMActionType.GetFromInt; the setter
				// writes value.id.
				return Enums.TMActionType.GetFromInt(this.InvokePropertyGet<int>("ActionType"));
			}
			set
			{
				this.InvokePropertySet(value.id, "ActionType");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<Attendees> Attendees
		{
			get
			{
				// Task.FromResult wraps a result that has already been fetched, so any error from
				// InvokePropertyGetInstance is thrown by this getter, not by awaiting the task.
				return Task.FromResult(this.InvokePropertyGetInstance<Attendees>("Attendees"));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string Body
		{
			get
			{
				// Body and BodyPlain use separate keys; setting one here does not touch the other
				// in this class.
				return this.InvokePropertyGet<string>("Body");
			}
			set
			{
				this.InvokePropertySet(value, "Body");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string BodyPlain
		{
			get
			{
				return this.InvokePropertyGet<string>("BodyPlain");
			}
			set
			{
				this.InvokePropertySet(value, "BodyPlain");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<Categories> Categories
		{
			get
			{
				return Task.FromResult(this.InvokePropertyGetInstance<Categories>("Categories"));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DateTime ChangeDate
		{
			get
			{
				// ChangeDate and ChangeUser, like CreationDate and CreationUser, have public
				// setters, so callers can overwrite them through this wrapper; what the wrapped
				// object does with such writes lies outside this class.
				return this.InvokePropertyGet<DateTime>("ChangeDate");
			}
			set
			{
				this.InvokePropertySet(value, "ChangeDate");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ChangeUser
		{
			get
			{
				return this.InvokePropertyGet<string>("ChangeUser");
			}
			set
			{
				this.InvokePropertySet(value, "ChangeUser");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string Contact
		{
			get
			{
				return this.InvokePropertyGet<string>("Contact");
			}
			set
			{
				this.InvokePropertySet(value, "Contact");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DateTime CreationDate
		{
			get
			{
				return this.InvokePropertyGet<DateTime>("CreationDate");
			}
			set
			{
				this.InvokePropertySet(value, "CreationDate");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string CreationUser
		{
			get
			{
				return this.InvokePropertyGet<string>("CreationUser");
			}
			set
			{
				this.InvokePropertySet(value, "CreationUser");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DateTime End
		{
			get
			{
				// Nothing here checks that End falls after Start; both values pass through
				// unchanged.
				return this.InvokePropertyGet<DateTime>("End");
			}
			set
			{
				this.InvokePropertySet(value, "End");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ExtUserData1
		{
			get
			{
				// ExtUserData1 and ExtUserData2 are plain strings with no length or format check
				// in this class.
				return this.InvokePropertyGet<string>("ExtUserData1");
			}
			set
			{
				this.InvokePropertySet(value, "ExtUserData1");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ExtUserData2
		{
			get
			{
				return this.InvokePropertyGet<string>("ExtUserData2");
			}
			set
			{
				this.InvokePropertySet(value, "ExtUserData2");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string HostDatabase
		{
			get
			{
				// HostDatabase, HostID and HostRecordID are three independent string keys, each
				// written separately; nothing here keeps them consistent with one another.
				return this.InvokePropertyGet<string>("HostDatabase");
			}
			set
			{
				this.InvokePropertySet(value, "HostDatabase");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string HostID
		{
			get
			{
				return this.InvokePropertyGet<string>("HostID");
			}
			set
			{
				this.InvokePropertySet(value, "HostID");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string HostRecordID
		{
			get
			{
				return this.InvokePropertyGet<string>("HostRecordID");
			}
			set
			{
				this.InvokePropertySet(value, "HostRecordID");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public int Importance
		{
			get
			{
				// Importance is passed as a raw int, with no mapping to an enum-like type and no
				// range check here.
				return this.InvokePropertyGet<int>("Importance");
			}
			set
			{
				this.InvokePropertySet(value, "Importance");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<Links> Links
		{
			get
			{
				// Links is fetched again on every read, like Attendees and Categories.
				return Task.FromResult(this.InvokePropertyGetInstance<Links>("Links"));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public int PercentComplete
		{
			get
			{
				// The int is forwarded unchanged; this class does not reject values outside 0 to
				// 100.
				return this.InvokePropertyGet<int>("PercentComplete");
			}
			set
			{
				this.InvokePropertySet(value, "PercentComplete");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public bool Private
		{
			get
			{
				return this.InvokePropertyGet<bool>("Private");
			}
			set
			{
				this.InvokePropertySet(value, "Private");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public bool Reminder
		{
			get
			{
				return this.InvokePropertyGet<bool>("Reminder");
			}
			set
			{
				this.InvokePropertySet(value, "Reminder");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public int ReminderMinutesBeforeStart
		{
			get
			{
				// This is forwarded as an int and not linked to Reminder or Start, so enabling
				// Reminder and setting the minutes are two separate writes.
				return this.InvokePropertyGet<int>("ReminderMinutesBeforeStart");
			}
			set
			{
				this.InvokePropertySet(value, "ReminderMinutesBeforeStart");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DateTime Start
		{
			get
			{
				return this.InvokePropertyGet<DateTime>("Start");
			}
			set
			{
				this.InvokePropertySet(value, "Start");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string Subject
		{
			get
			{
				return this.InvokePropertyGet<string>("Subject");
			}
			set
			{
				this.InvokePropertySet(value, "Subject");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string TimeStamp
		{
			get
			{
				// TimeStamp is a string here, not a DateTime, and is passed through without
				// parsing.
				return this.InvokePropertyGet<string>("TimeStamp");
			}
			set
			{
				this.InvokePropertySet(value, "TimeStamp");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string UniqueID
		{
			get
			{
				// UniqueID has a setter, and this class checks neither uniqueness nor format.
				return this.InvokePropertyGet<string>("UniqueID");
			}
			set
			{
				this.InvokePropertySet(value, "UniqueID");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string User
		{
			get
			{
				return this.InvokePropertyGet<string>("User");
			}
			set
			{
				this.InvokePropertySet(value, "User");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> Display(bool wait)
		{
			// The wait flag is packed into a one-element object array and passed under the name
			// Display, and the bool comes back from InvokeFunction<bool>. The method has no await,
			// so the call runs before the Task is returned, and any exception is stored in that
			// Task.
			return this.InvokeFunction<bool>(new object[] { wait }, "Display");
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> ExportAsICal(string filePath)
		{
			// filePath goes through unchanged as the only argument; the bool is whatever the
			// wrapped ExportAsICal yields, and an exception is likewise held in the Task.
			return this.InvokeFunction<bool>(new object[] { filePath }, "ExportAsICal");
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> Remove()
		{
			// Remove and Save take no arguments and use InvokeFunctionNoParam<bool>; their bool
			// results become the Task result.
			return this.InvokeFunctionNoParam<bool>("Remove");
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> Save()
		{
			// Each property setter above writes its value immediately; Save is a separate call,
			// and this class never invokes it on the setters' behalf.
			return this.InvokeFunctionNoParam<bool>("Save");
		}
	}
}
