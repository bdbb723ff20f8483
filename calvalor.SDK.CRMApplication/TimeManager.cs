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
	public class TimeManager : COMInstanceObject
	{
		
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public TimeManager(object instance) : base(instance, true)
		{
			return;
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<Enums.TMViewConstants> ActiveView
		{
			get
			{
				// The read happens before Task.FromResult runs, so an error from InvokePropertyGet
				// is thrown by the getter itself rather than stored in the task.
				return Task.FromResult(Enums.TMViewConstants.GetFromInt(this.InvokePropertyGet<int>("ActiveView")));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task ActiveViewSet(Enums.TMViewConstants view)
		{
			// This async method contains no await, so it runs to completion synchronously; any
			// exception from InvokePropertySet is captured in the returned Task and only surfaces
			// when that Task is awaited or inspected. It writes view.id, the same int that
			// ActiveView reads back.
			this.InvokePropertySet(view.id, "ActiveView");
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<Appointments> Appointments
		{
			get
			{
				// Each read calls InvokePropertyGetInstance again; this class holds no reference
				// to an earlier Appointments result.
				return Task.FromResult(this.InvokePropertyGetInstance<Appointments>("Appointments"));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string CurrentUser
		{
			get
			{
				// CurrentUser and HostID are plain synchronous strings, unlike the Task-returning
				// members around them.
				return this.InvokePropertyGet<string>("CurrentUser");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string HostID
		{
			get
			{
				return this.InvokePropertyGet<string>("HostID");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<bool> ShowReminder
		{
			get
			{
				return Task.FromResult(this.InvokePropertyGet<bool>("ShowReminder"));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<ToDos> ToDos
		{
			get
			{
				return Task.FromResult(this.InvokePropertyGetInstance<ToDos>("ToDos"));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<DateTime> ViewDate
		{
			get
			{
				return Task.FromResult(this.InvokePropertyGet<DateTime>("ViewDate"));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task ViewDateSet(DateTime date)
		{
			// Same synchronous pattern as ActiveViewSet; the DateTime is passed unchanged.
			this.InvokePropertySet(date, "ViewDate");
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<bool> Visible
		{
			get
			{
				return Task.FromResult(this.InvokePropertyGet<bool>("Visible"));
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task VisibleSet(bool visible)
		{
			// Same pattern again, with the bool passed unchanged under the key Visible.
			this.InvokePropertySet(visible, "Visible");
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task UpdateViews()
		{
			// The action is invoked by name with no arguments, and no value is returned to the
			// caller.
			this.InvokeActionNoParam("UpdateViews");
		}
	}
}
