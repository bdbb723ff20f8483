using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using System;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// EventFieldChange Klasse
    /// </summary>
    [SDKClass(
        null,
        null,
        Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.SDK,
        Calvalor.Scripting.SDKCore.Enums.SDKAvailability.CrmComAvailable,
        true,
        true,
        null,
        false)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public class EventFieldChange : COMInstanceObject
    {
		/// <summary> 
        /// Ctor
        /// </summary>
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public EventFieldChange(object instance) : base(instance, true) { }
		/// <summary>
		///  Gets the ContentNew
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ContentNew { get { return InvokePropertyGet<string>("ContentNew"); } }

		/// <summary>
		///  Gets the ContentOld
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ContentOld { get { return InvokePropertyGet<string>("ContentOld"); } }

		/// <summary>
		///  Gets the Fieldname
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string Fieldname { get { return InvokePropertyGet<string>("Fieldname"); } }

        #region properties
		#endregion
		
		#region methods
		#endregion
		
		#region events
		#endregion

	}
    
}
