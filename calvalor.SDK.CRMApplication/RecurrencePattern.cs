/*
 * Exposes the twelve read/write properties of a recurrence pattern held in the object passed to
 * the constructor. Each property forwards to the base class by passing its own name as a string.
 * Every getter calls InvokePropertyGet<T> and every setter calls InvokePropertySet(value, name) on
 * each access, so this class keeps no copy of any value and a read always reflects the wrapped
 * object at that moment. DayOfWeekMask and RecurrenceType convert between an int and an enum-like
 * type from the Enums namespace. The other ten properties pass int, bool or DateTime through
 * unchanged.
 */
using calvalor.SDK.CRMApplication.Enums;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using System;

namespace calvalor.SDK.CRMApplication
{
	[SDKClass(availableTypescriptFunctions: null, availableServerSideCalcTypes: null, initializationType: SDKInitializationType.PropertyOnDemand, sdkAvailability: SDKAvailability.All, includeInPseudoConstructor: true, implementsDisposable: true, description: null, createPsuedoConstructorWhenInstantiable: false)]
	
	[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
	public class RecurrencePattern : COMInstanceObject
	{
		
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public RecurrencePattern(object instance) : base(instance, true)
		{
			// The instance and the flag true go straight to the base constructor, and the body
			// adds nothing, so the class has no fields or setup of its own.
			return;
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public int DayOfMonth
		{
			get
			{
				// The lookup key is this string literal, not the C# property name, so renaming the
				// property does not change which value is read or written.
				return this.InvokePropertyGet<int>("DayOfMonth");
			}
			set
			{
				this.InvokePropertySet(value, "DayOfMonth");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Enums.DayOfWeekMask DayOfWeekMask
		{
			get
			{
				// The wrapped value is read as an int and turned into a DayOfWeekMask by
				// GetFromInt; what happens for an int with no matching entry is decided inside
				// GetFromInt, not here.
				return Enums.DayOfWeekMask.GetFromInt(this.InvokePropertyGet<int>("DayOfWeekMask"));
			}
			set
			{
				// Only the id field is written, so a value set and then read back takes the path
				// id to int to GetFromInt; a null value throws NullReferenceException on value.id
				// before anything is written.
				this.InvokePropertySet(value.id, "DayOfWeekMask");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public int Duration
		{
			get
			{
				return this.InvokePropertyGet<int>("Duration");
			}
			set
			{
				this.InvokePropertySet(value, "Duration");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DateTime EndTime
		{
			get
			{
				// StartTime and EndTime use different keys from PatternStartDate and
				// PatternEndDate, and this class does not check that any of these dates agree with
				// one another.
				return this.InvokePropertyGet<DateTime>("EndTime");
			}
			set
			{
				this.InvokePropertySet(value, "EndTime");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public int Instance
		{
			get
			{
				return this.InvokePropertyGet<int>("Instance");
			}
			set
			{
				this.InvokePropertySet(value, "Instance");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public int Interval
		{
			get
			{
				return this.InvokePropertyGet<int>("Interval");
			}
			set
			{
				this.InvokePropertySet(value, "Interval");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public int MonthOfYear
		{
			get
			{
				return this.InvokePropertyGet<int>("MonthOfYear");
			}
			set
			{
				this.InvokePropertySet(value, "MonthOfYear");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public bool NoEndDate
		{
			get
			{
				return this.InvokePropertyGet<bool>("NoEndDate");
			}
			set
			{
				this.InvokePropertySet(value, "NoEndDate");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DateTime PatternEndDate
		{
			get
			{
				// The DateTime is returned exactly as the base helper yields it; this class
				// applies no conversion.
				return this.InvokePropertyGet<DateTime>("PatternEndDate");
			}
			set
			{
				this.InvokePropertySet(value, "PatternEndDate");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DateTime PatternStartDate
		{
			get
			{
				return this.InvokePropertyGet<DateTime>("PatternStartDate");
			}
			set
			{
				this.InvokePropertySet(value, "PatternStartDate");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Enums.RecurrenceType RecurrenceType
		{
			get
			{
				// Same int round trip as DayOfWeekMask: setting a value whose id is 2 writes 2,
				// and the next read passes 2 to RecurrenceType.GetFromInt.
				return Enums.RecurrenceType.GetFromInt(this.InvokePropertyGet<int>("RecurrenceType"));
			}
			set
			{
				this.InvokePropertySet(value.id, "RecurrenceType");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DateTime StartTime
		{
			get
			{
				return this.InvokePropertyGet<DateTime>("StartTime");
			}
			set
			{
				this.InvokePropertySet(value, "StartTime");
			}
		}
	}
}
