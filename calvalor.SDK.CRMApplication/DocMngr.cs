using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using System;
using System.Threading.Tasks;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// DocMngr Klasse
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
    public class DocMngr : COMInstanceObject
    {
		/// <summary> 
        /// Ctor
        /// </summary>
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DocMngr(object instance) : base(instance, true) { }

		/// <summary>
		///  Gets the LastError
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public Task<OLEError> LastError { get { return Task.FromResult(InvokePropertyGetInstance<OLEError>("LastError")); } }

		// method bool AppendFile(Record record, Relation relation, string filePath, string docDescriptionConfig)
		/// <summary>
		/// The method adds a document into the document management.
		/// </summary>
		/// <param name="record">Record Parameter für record</param>
		/// <param name="relation">Relation Parameter für relation</param>
		/// <param name="filePath">String Parameter für filePath</param>
		/// <param name="docDescriptionConfig">String Parameter für docDescriptionConfig</param>
		/// <returns>Task&lt;bool&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> AppendFile(Record record, Relation relation, string filePath, string docDescriptionConfig)
		{ 
			// Both wrappers are unwrapped to their COMInstance, so the application receives its
			// own objects rather than these script-side classes. A null record or relation throws
			// NullReferenceException here. Because the method is async, that exception is stored
			// in the returned Task instead of reaching the caller directly. Nothing is awaited, so
			// the COM call runs on the calling thread and the Task is already complete when it is
			// returned.
			return InvokeFunction<bool>(new object[] { record.COMInstance, relation.COMInstance, filePath, docDescriptionConfig }, "AppendFile");
		}
		
		// method Record AppendFileExt(Record record, Relation relation, string filePath, string docDescriptionConfig)
		/// <summary>
		/// Die Methode fügt ein Ablagedokument/Anhang zur Dokumentverwaltung hinzu
		/// </summary>
		/// <param name="record">Record Parameter für record</param>
		/// <param name="relation">Relation Parameter für relation</param>
		/// <param name="filePath">String Parameter für filePath</param>
		/// <param name="docDescriptionConfig">String Parameter für docDescriptionConfig</param>
		/// <returns>Task&lt;Record&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<Record> AppendFileExt(Record record, Relation relation, string filePath, string docDescriptionConfig)
		{ 
			// This takes the same four arguments as AppendFile, but the result is requested
			// through InvokeFunctionGetInstance<Record> instead of as a bool. The array is
			// positional, so its order must match the COM method's parameter order.
			return InvokeFunctionGetInstance<Record>(new object[] { record.COMInstance, relation.COMInstance, filePath, docDescriptionConfig }, "AppendFileExt");
		}
		
		// method Record AppendFileExt2(string viewName, string recordId, string relationToken, string filePath, string docDescriptionConfig)
		/// <summary>
		/// Die Methode fügt ein Ablagedokument/Anhang zur Dokumentverwaltung hinzu
		/// </summary>
		/// <param name="viewName">string Parameter für viewName</param>
		/// <param name="recordId">string Parameter für recordId</param>
		/// <param name="relationToken">string Parameter für relationToken</param>
		/// <param name="filePath">String Parameter für filePath</param>
		/// <param name="docDescriptionConfig">String Parameter für docDescriptionConfig</param>
		/// <returns>Task&lt;Record&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<Record> AppendFileExt2(string viewName, string recordId, string relationToken, string filePath, string docDescriptionConfig)
		{ 
			// The record is identified by view name, record ID and relation token strings, so
			// nothing is unwrapped and a null string does not throw on this side; it is passed on
			// as it is. The five values are positional and must stay in this order.
			return InvokeFunctionGetInstance<Record>(new object[] { viewName, recordId, relationToken, filePath, docDescriptionConfig }, "AppendFileExt2");
		}
		
        #region properties
		#endregion
		
		#region methods
		#endregion
		
		#region events
		#endregion

	}
    
}
