/*
 * Exposes six read-only properties of a wrapped relation object. Each is fetched by name through
 * the base class's InvokePropertyGet<T> on every read. There are no setters, so nothing in this
 * class changes the wrapped object. Five values come back as string or bool unchanged, and RelType
 * is read as an int and mapped to a RelationType through GetFromInt.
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
	public class Relation : COMInstanceObject
	{
		
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Relation(object instance) : base(instance, true)
		{
			// The body is empty; all setup happens in the base constructor, which receives the
			// instance and true.
			return;
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string Alias
		{
			get
			{
				return this.InvokePropertyGet<string>("Alias");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public bool CascadeOnDelete
		{
			get
			{
				// The bool is returned as read; this class performs no delete of its own.
				return this.InvokePropertyGet<bool>("CascadeOnDelete");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string FieldName
		{
			get
			{
				return this.InvokePropertyGet<string>("FieldName");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ForeignViewFieldName
		{
			get
			{
				return this.InvokePropertyGet<string>("ForeignViewFieldName");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ForeignViewName
		{
			get
			{
				return this.InvokePropertyGet<string>("ForeignViewName");
			}
		}
		
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Enums.RelationType RelType
		{
			get
			{
				// The property and its string key are both RelType, while the returned type is
				// RelationType; the int read here goes to GetFromInt, so a stored 1 becomes
				// RelationType.GetFromInt(1).
				return Enums.RelationType.GetFromInt(this.InvokePropertyGet<int>("RelType"));
			}
		}
	}
}
