using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using System;
using System.Threading.Tasks;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// EmailTool Klasse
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
    public class EmailTool : COMInstanceObject
    {
		/// <summary> 
        /// Ctor
        /// </summary>
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public EmailTool(object instance) : base(instance, true) { }

		/// <summary>
		///  Gets the LastError
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public OLEError LastError { get { return InvokePropertyGetInstance<OLEError>("LastError"); } }
		
		/// <summary>
		///  Gets the Name
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string Name { get { return InvokePropertyGet<string>("Name"); } }

		// method EmailToolMailing CreateMailing(string name, string description)
		/// <summary>
		/// Die Methode erzeugt ein neues EmailToolMailing.
		/// </summary>
		/// <param name="name">string Parameter für name</param>
		/// <param name="description">string Parameter für description</param>
		/// <returns>Task&lt;EmailToolMailing&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<EmailToolMailing> CreateMailing(string name, string description)
		{ 
			// The compiler cannot check the member name string, so a misspelling only shows when
			// the call runs. Name and description are positional and are forwarded without any
			// check here.
			return InvokeFunction<EmailToolMailing>(new object[] { name, description }, "CreateMailing");
		}
		
		// method EmailToolRecipientList CreateRecipientList(string name, string description, string attributeAssignmentFilePath)
		/// <summary>
		/// Die Methode erzeugt einen neuen EmailToolRecipientList.
		/// </summary>
		/// <param name="name">string Parameter für name</param>
		/// <param name="description">string Parameter für description</param>
		/// <param name="attributeAssignmentFilePath">string Parameter für attributeAssignmentFilePath</param>
		/// <returns>Task&lt;EmailToolRecipientList&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<EmailToolRecipientList> CreateRecipientList(string name, string description, string attributeAssignmentFilePath)
		{ 
			// The attribute assignment path is always sent, even when it is null. The COM method
			// therefore always receives three arguments, unlike
			// EmailToolRecipientList.GetAllRecipients, which drops a null path.
			return InvokeFunction<EmailToolRecipientList>(new object[] { name, description, attributeAssignmentFilePath }, "CreateRecipientList");
		}
		
		// method EmailToolMailing GetMailing(string campaignId)
		/// <summary>
		/// Die Methode extrahiert ein existierenden EmailToolMailing.
		/// </summary>
		/// <param name="campaignId">string Parameter für campaignId</param>
		/// <returns>Task&lt;EmailToolMailing&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<EmailToolMailing> GetMailing(string campaignId)
		{ 
			// The ID is forwarded unchanged with no validation here. Whatever the application
			// returns for an empty or unknown ID is handed straight back to the script.
			return InvokeFunction<EmailToolMailing>(new object[] { campaignId }, "GetMailing");
		}
		
		// method DataCollection GetMailingLists()
		/// <summary>
		/// Die Methode holt eine Collection alle vorhandenen Mailings. Dabei wird jeweils eine Collection des Typs De.Combit.Data.CRM.Com.DataCollection mit key-value-Paaren in der Collection zurückgegeben. Der key in der Wertepaaren beinhaltet den Name der Information und die Value enthält den Name des Mailings. 
		/// </summary>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetMailingLists()
		{ 
			// Every call queries the application again and nothing is cached in this class, so two
			// reads can return different mailing lists.
			return InvokeFunctionNoParam<DataCollection>("GetMailingLists");
		}
		
		// method DataCollection GetRecipientFolders()
		/// <summary>
		/// Die Methode holt einer Collection alle vorhandenen Empfängerordner . Dabei wird jeweils eine Collection des Typs De.Combit.Data.CRM.Com.DataCollection mit key-value-Paaren in der Collection zurückgegeben. Der key in den Wertepaaren beinhaltet  den Name der Information und die Value enthält die IDs des Ordners.
		/// </summary>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetRecipientFolders()
		{ 
			// This is uncached, like GetMailingLists, so each call reflects the folders as they
			// are at that moment.
			return InvokeFunctionNoParam<DataCollection>("GetRecipientFolders");
		}
		
		// method EmailToolRecipientList GetRecipientList(string receiverListId, string attributeAssignmentFilePath)
		/// <summary>
		/// Die Methode extrahiert einen existierenden EmailToolRecipientList.
		/// </summary>
		/// <param name="receiverListId">string Parameter für receiverListId</param>
		/// <param name="attributeAssignmentFilePath">string Parameter für attributeAssignmentFilePath</param>
		/// <returns>Task&lt;EmailToolRecipientList&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<EmailToolRecipientList> GetRecipientList(string receiverListId, string attributeAssignmentFilePath)
		{ 
			// The list ID comes first and the attribute assignment path second, and both are
			// positional. Unlike EmailToolRecipientList.GetAllRecipients, a null path is still
			// passed as an argument.
			return InvokeFunction<EmailToolRecipientList>(new object[] { receiverListId, attributeAssignmentFilePath }, "GetRecipientList");
		}
		
		// method DataCollection GetRecipientLists()
		/// <summary>
		/// Die Methode holt eine Collection alle vorhandenen Empfängerlisten. Dabei wird in jeder Zeile der Collection eine Collection des Typs De.Combit.Data.CRM.Com.DataCollection mit key-value-Paaren zurückgegeben. Der key in den Wertepaaren beinhaltet den Name der Information und die Value enthält die ID des Empfängerliste.
		/// </summary>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetRecipientLists()
		{ 
			// This is uncached, so lists created through CreateRecipientList show up on the next
			// call.
			return InvokeFunctionNoParam<DataCollection>("GetRecipientLists");
		}
		
		// method bool SetOption(string name, string value)
		/// <summary>
		/// Die Methode setzt Optionen für den E-Mail-Zusatz.  
		/// </summary>
		/// <param name="name">string Parameter für name</param>
		/// <param name="value">string Parameter für value</param>
		/// <returns>Task&lt;bool&gt;</returns>
		[CRM11Version( 5 , true )]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> SetOption(string name, string value)
		{ 
			// Name and value are both strings here, whereas EmailToolMailing.SetProperty accepts
			// any object as its value.
			return InvokeFunction<bool>(new object[] { name, value }, "SetOption");
		}
		
        #region properties
		#endregion
		
		#region methods
		#endregion
		
		#region events
		#endregion

	}
    
}
