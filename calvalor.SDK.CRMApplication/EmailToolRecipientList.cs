using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using System;
using System.Threading.Tasks;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// EmailToolRecipientList Klasse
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
    public class EmailToolRecipientList : COMInstanceObject
    {
		/// <summary> 
        /// Ctor
        /// </summary>
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public EmailToolRecipientList(object instance) : base(instance, true) { }

		/// <summary>
		///  Gets the LastError
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public OLEError LastError { get { return InvokePropertyGetInstance<OLEError>("LastError"); } }
		
		/// <summary>
		///  Gets the ID
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public string ID { get { return InvokePropertyGet<string>("ID"); } }

		/// <summary>
		///  Gets the OperationStatus
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public DataCollection OperationStatus { get { return InvokePropertyGetInstance<DataCollection>("OperationStatus"); } }

		// method bool SetProperty(string name, object value)
		/// <summary>
		/// 
		/// 			Die Methode ermöglicht das Abrufen bestimmter Informationen aus der Empfängerliste, wie zum Beispiel :
		/// 		
		/// 			"SumAllRecipients" = GetInfo("SumAllRecipients"); //Anzahl der Empfänger 
		/// 			"SumAllRecords"    = GetInfo("SumAllRecords"); //Anzahl der Datensätze 
		/// 			"SignatureElements"= GetInfo("SignatureElements"); //Personenbezogene Informationen
		/// 			"AttachFiles"      = GetInfo("AttachFiles"); //Auflistung aller hinzugefügten Anhänge für das Mailing.
		/// 		
		/// </summary>
		/// <param name="name">string Parameter für name</param>
		/// <param name="value">Object Parameter für value</param>
		/// <returns>Task&lt;bool&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> SetProperty(string name, object value)
		{ 
			// The value is typed as object and forwarded unchanged. Option names are not checked
			// on this side, so an unknown name is only reported through the bool result or
			// LastError.
			return InvokeFunction<bool>(new object[] { name, value }, "SetProperty");
		}
		
		// method object GetProperty(string name)
		/// <summary>
		/// Die Methode holt bestimmte Informationen aus der Empfängerliste, wie zum Beispiel :
		/// </summary>
		/// <param name="name">string Parameter für name</param>
		/// <returns>Task&lt;object&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<object> GetProperty(string name)
		{ 
			// The result is a plain object whose runtime type depends on the requested name, such
			// as a count versus a list of attachments. Callers must cast it accordingly.
			return InvokeFunction<object>(new object[] { name }, "GetProperty");
		}
		
		// method long AddRecord(Record record)
		/// <summary>
		/// Die Methode fügt einen Datensatz als Empfänger der Empfängerliste hinzu.
		/// </summary>
		/// <param name="record">Record Parameter für record</param>
		/// <returns>Task&lt;long&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<long> AddRecord(Record record)
		{ 
			// The record is unwrapped to its COMInstance, and a null record faults the returned
			// Task instead of throwing at the call site. The result is a long, not the bool that
			// SubscribeRecord returns.
			return InvokeFunction<long>(new object[] { record.COMInstance }, "AddRecord");
		}
		
		// method long AddRecordSet(RecordSet recordSet)
		/// <summary>
		/// Die Methode fügt alle Datensätze einer Ergebnisliste als Empfänger der Empfängerliste hinzu.
		/// </summary>
		/// <param name="recordSet">RecordSet Parameter für recordSet</param>
		/// <returns>Task&lt;long&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<long> AddRecordSet(RecordSet recordSet)
		{ 
			// The whole result set is passed as one COM object, so the application adds every
			// record in a single call instead of looping here.
			return InvokeFunction<long>(new object[] { recordSet.COMInstance }, "AddRecordSet");
		}
		
		// method long RemoveRecord(Record record, string mailFieldName)
		/// <summary>
		/// Die Methode entfernt einen Datensatz als Empfänger mit einer bestimmten E-Mail-Adresse (mailFieldName) in der Empfängerliste.
		/// </summary>
		/// <param name="record">Record Parameter für record</param>
		/// <param name="mailFieldName">String Parameter für mailFieldName</param>
		/// <returns>Task&lt;long&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<long> RemoveRecord(Record record, string mailFieldName)
		{ 
			// The record comes first and the mail field name second. The field name selects which
			// field of the record supplies the address that identifies the recipient to remove.
			return InvokeFunction<long>(new object[] { record.COMInstance, mailFieldName }, "RemoveRecord");
		}
		
		// method long RemoveRecordSet(RecordSet recordSet, string mailFieldName)
		/// <summary>
		/// Die Methode entfernt alle Datensätze einer Ergebnisliste als Empfänger mit einer bestimmten E-Mail-Adresse (mailFieldName) in der Empfängerliste.
		/// </summary>
		/// <param name="recordSet">RecordSet Parameter für recordSet</param>
		/// <param name="mailFieldName">String Parameter für mailFieldName</param>
		/// <returns>Task&lt;long&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<long> RemoveRecordSet(RecordSet recordSet, string mailFieldName)
		{ 
			// This mirrors RemoveRecord for a whole result set. One mail field name applies to
			// every record in the set.
			return InvokeFunction<long>(new object[] { recordSet.COMInstance, mailFieldName }, "RemoveRecordSet");
		}
		
		// method DataCollection Save()
		/// <summary>
		/// Die Methode legt die Empfängerliste ab die Datenbank ab. 
		/// </summary>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> Save()
		{ 
			// Save returns a DataCollection rather than an ID string, unlike
			// EmailToolMailing.Save. After saving, the ID can be read from the ID property.
			return InvokeFunctionNoParam<DataCollection>("Save");
		}
		
		// method DataCollection GetAllRecipients(string attributeAssignmentFilePath)
		/// <summary>
		/// Die Methode holt eine Collection aller Empfänger der Empfängerliste.
		/// </summary>
		/// <param name="attributeAssignmentFilePath">string Parameter für attributeAssignmentFilePath</param>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetAllRecipients(string attributeAssignmentFilePath = null)
		{ 
			// Only null selects the no-argument call. An empty string is not null, so it is sent
			// to the application as a path argument. Calling with no argument takes the default of
			// null and lands in this branch.
			if (attributeAssignmentFilePath == null){
			return InvokeFunctionNoParam<DataCollection>("GetAllRecipients");
			}  else { 
			// With a path given, exactly one argument is passed, and the path is forwarded
			// unchanged.
			return InvokeFunction<DataCollection>(new object[] { attributeAssignmentFilePath }, "GetAllRecipients");
			}
		}
		
		// method DataCollection GetUnsubscribers()
		/// <summary>
		/// Die Methode holt eine Collection aller Abmelde-Empfänger der Empfängerliste.
		/// </summary>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetUnsubscribers()
		{ 
			// There is no path parameter here, so unsubscribers always come back without any
			// attribute assignment applied.
			return InvokeFunctionNoParam<DataCollection>("GetUnsubscribers");
		}
		
		// method DataCollection GetSubscribers(string attributeAssignmentFilePath)
		/// <summary>
		/// Die Methode holt eine Collection aller Empfänger der Empfängerliste, die die Empfängerliste abonniert haben.
		/// </summary>
		/// <param name="attributeAssignmentFilePath">String Parameter für attributeAssignmentFilePath</param>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetSubscribers(string attributeAssignmentFilePath = null)
		{ 
			// The same null rule applies as in GetAllRecipients. Null, or no argument at all,
			// calls the COM method without parameters. Any other string, including an empty one,
			// is passed as the single argument.
			if (attributeAssignmentFilePath == null){
			return InvokeFunctionNoParam<DataCollection>("GetSubscribers");
			}  else { 
			return InvokeFunction<DataCollection>(new object[] { attributeAssignmentFilePath }, "GetSubscribers");
			}
		}
		
		// method bool SubscribeRecord(Record record, string mailFieldName)
		/// <summary>
		/// Die Methode trägt Empfänger wieder in die Empfängerliste ein. Als Identifikation dient ein CRM-Datensatz der mittels der combitOutlook-API übergeben wird. Mit &quot;mailFieldName&quot; kann angegeben werden, welches Feld im Datensatz als E-Mail-Adresse herhalten soll.
		/// </summary>
		/// <param name="record">Record Parameter für record</param>
		/// <param name="mailFieldName">String Parameter für mailFieldName</param>
		/// <returns>Task&lt;bool&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> SubscribeRecord(Record record, string mailFieldName)
		{ 
			// The record is unwrapped to its COMInstance, and a null record faults the returned
			// Task. The mail field name decides which of the record's fields is used as the
			// address.
			return InvokeFunction<bool>(new object[] { record.COMInstance, mailFieldName }, "SubscribeRecord");
		}
		
		// method bool UnsubscribeRecord(Record record, string mailFieldName)
		/// <summary>
		/// Die Methode entfernt aktiv Empfänger aus der Empfängerliste. Als Identifikation dient ein CRM-Datensatz, der wiederum mittels der combitOutlook-API übergeben wird. Mit &quot;mailFieldName&quot; kann wiederum angegeben werden, welches Feld im Datensatz als E-Mail-Adresse herhalten soll.
		/// </summary>
		/// <param name="record">Record Parameter für record</param>
		/// <param name="mailFieldName">String Parameter für mailFieldName</param>
		/// <returns>Task&lt;bool&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> UnsubscribeRecord(Record record, string mailFieldName)
		{ 
			// This takes the same arguments in the same order as SubscribeRecord, so the two calls
			// undo each other for the same record and field name.
			return InvokeFunction<bool>(new object[] { record.COMInstance, mailFieldName }, "UnsubscribeRecord");
		}
		
		// method DataCollection GetRecipientStatus(Record record, string mailFieldName)
		/// <summary>
		/// Die Methode gibt den Stand der Empfänger in der Empfängerliste zurück. Dabei wird in jeder Zeile der Collection ein De.Combit.Data.CRM.Com.DataCollection-Objekt mit den key-value-Paaren zurückgegeben. Der key in den Wertepaaren beinhaltet den Name der Information und die Value enthält den entsprechenden Status des Empfängers. 
		/// </summary>
		/// <param name="record">Record Parameter für record</param>
		/// <param name="mailFieldName">String Parameter für mailFieldName</param>
		/// <returns>Task&lt;DataCollection&gt;</returns>
		[CRM11Version( 3 , true )]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<DataCollection> GetRecipientStatus(Record record, string mailFieldName)
		{ 
			// The record is identified by the field named in mailFieldName. Passing a different
			// field name can therefore report a different recipient for the same record.
			return InvokeFunction<DataCollection>(new object[] { record.COMInstance, mailFieldName }, "GetRecipientStatus");
		}
		
		// method long UpdateRecord(Record record)
		/// <summary>
		/// Die Methode aktualisiert einen Datensatz in der Empfängerliste. Dabei darf sich die akutelle E-Mail-Adresse nicht ändern, da als Identifikation diese E-Mail-Adresse dient.
		/// </summary>
		/// <param name="record">Record Parameter für record</param>
		/// <returns>Task&lt;long&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<long> UpdateRecord(Record record)
		{ 
			// Unlike RemoveRecord, no mail field name is passed. The COM method alone decides
			// which address identifies the recipient.
			return InvokeFunction<long>(new object[] { record.COMInstance }, "UpdateRecord");
		}
		
		// method long UpdateRecordSet(RecordSet recordSet)
		/// <summary>
		/// Die Methode aktualisiert alle Datensätze einer Ergebnisliste in der Empfängerliste. Dabei darf sich die aktuelle E-Mail-Adresse nicht ändern, da als Identifikation diese E-Mail-Adresse dient.
		/// </summary>
		/// <param name="recordSet">RecordSet Parameter für recordSet</param>
		/// <returns>Task&lt;long&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<long> UpdateRecordSet(RecordSet recordSet)
		{ 
			// This is the set version of UpdateRecord. All records of the set are sent as one COM
			// object in a single call.
			return InvokeFunction<long>(new object[] { recordSet.COMInstance }, "UpdateRecordSet");
		}
		
		// method bool ChangeEmailAddress(string currentEmailAddress, string newEmailAddress)
		/// <summary>
		/// Die Methode ermöglicht den Austausch einer aktuellen E-Mail-Adresse  in der letzten Ergebnisliste eines Empfängerlistendatensatzes gegen eine neue E-Mail-Adresse.
		/// </summary>
		/// <param name="currentEmailAddress">string Parameter für currentEmailAddress</param>
		/// <param name="newEmailAddress">string Parameter für newEmailAddress</param>
		/// <returns>Task&lt;bool&gt;</returns>
		[CRM11Version( 2 , true )]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> ChangeEmailAddress(string currentEmailAddress, string newEmailAddress)
		{ 
			// Only position tells the two addresses apart. Swapping them turns a change from a@x
			// to b@x into a change from b@x to a@x.
			return InvokeFunction<bool>(new object[] { currentEmailAddress, newEmailAddress }, "ChangeEmailAddress");
		}
		
        #region properties
		#endregion
		
		#region methods
		#endregion
		
		#region events
		#endregion

	}
    
}
