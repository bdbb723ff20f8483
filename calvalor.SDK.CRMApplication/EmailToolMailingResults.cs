using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using System;
using System.Threading.Tasks;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// EmailToolMailingResults Klasse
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
    public class EmailToolMailingResults : COMInstanceObject
    {
		/// <summary> 
        /// Ctor
        /// </summary>
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public EmailToolMailingResults(object instance) : base(instance, true) { }

		/// <summary>
		///  Gets the LastError
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public OLEError LastError { get { return InvokePropertyGetInstance<OLEError>("LastError"); } }

		// method DataCollection GetBounces()
		/// <summary>
		/// Die Methode liefert eine Collection aller Rückläufer und deren Status. 
		/// </summary>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetBounces()
		{ 
			// The bounce collection is fetched anew on every call, and nothing is stored in this
			// object.
			return InvokeFunctionNoParam<DataCollection>("GetBounces");
		}
		
		// method DataItem GetStatistics()
		/// <summary>
		/// Die Methode gibt statistische Daten des Mailings (wie E-Mail an / erfolgreich / Rückläufer Permanent-Fehler soft-Fehler / Abmelder / Klicks / Klickzahl usw.) als eine De.Combit.Data.CRM.Com.DataItem-Collection zurück. 
		/// </summary>
		/// <returns>Task&lt;DataItem&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataItem> GetStatistics()
		{ 
			// This returns a single DataItem rather than a DataCollection, so callers read its
			// values directly instead of iterating over rows.
			return InvokeFunctionNoParam<DataItem>("GetStatistics");
		}
		
		// method DataCollection GetReports()
		/// <summary>
		/// Die Methode holt eine Collection aller zur Verfügung stehenden Reports des Mailings. Die Methode diese Collection mit den vorhandenen Informationen wie Report-Name, Erstellungsdatum usw.
		/// </summary>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetReports()
		{ 
			// Both GetReports overloads call the same COM member name and differ only in argument
			// count. This one sends no argument at all, not a null one.
			return InvokeFunctionNoParam<DataCollection>("GetReports");
		}
		
		// method DataCollection GetReports(string reportType)
		/// <summary>
		/// Die Methode gibt eine Auflistung aller zur Verfügung stehenden Reporte zurück
		/// </summary>
		/// <param name="reportType">string Parameter für reportType</param>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetReports(string reportType)
		{ 
			// The report type is forwarded as the single argument, and a null report type is still
			// sent as that argument. Unlike the parameterless overload, the COM method always
			// receives one value.
			return InvokeFunction<DataCollection>(new object[] { reportType }, "GetReports");
		}
		
		// method DataCollection GetMailingRecipients()
		/// <summary>
		/// Die Methode gibt die Zustellberichte der E-Mails eines Mailings zurück.
		/// </summary>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[CRM11Version( 2 , true )]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetMailingRecipients()
		{ 
			// The delivery reports come back as one collection per call, and nothing is cached
			// here between calls.
			return InvokeFunctionNoParam<DataCollection>("GetMailingRecipients");
		}
		
        #region properties
		#endregion
		
		#region methods
		#endregion
		
		#region events
		#endregion

	}
    
}
