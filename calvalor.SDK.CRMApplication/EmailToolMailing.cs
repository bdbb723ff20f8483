using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;
using Calvalor.Scripting.SDKCore;
using System;
using System.Threading.Tasks;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// EmailToolMailing Klasse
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
    public class EmailToolMailing : COMInstanceObject
    {
		/// <summary> 
        /// Ctor
        /// </summary>
		[SDKIgnore]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public EmailToolMailing(object instance) : base(instance, true) { }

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
		///  Gets the Status
		/// </summary>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public long Status { get { return InvokePropertyGet<long>("Status"); } }
		
		/// <summary>
		/// Die Methode ermöglicht das Setzen zusätzlicher Mailing-Einstellungen: 
		/// 1. Export-Einstellungen: Empfängerliste wie Ergebnisliste: 
        /// Mailing.SetInfo("ReceiverlistLikeResultlist"
		/// 2. Link-Überwachung:
		/// "TrackingLinks"                 = YesNo setzt die Urls im Text des HTML-Mailings auf die CRM-Linküberwachung um. Dadurch können Linktracking-Daten wie Klickzahl, Unsubscriber und Klickzeit erfasst werden. 
		/// "TrackingLinksWithPlainText"    = YesNo  die HTML-Url-Proxy-Version, die in der HTML-Version angegeben wurde, wird auch für den PlainText verwendet. ACHTUNG:  Damit diese Einstellung sinnvoll ist, muss der TrackingLink Parameter ebenfalls auf Yes gesetzt sein.
		/// "TrackingLinksMethod"           = Linküberwachungsmethode: Dynamisch oder Standard
		/// 3. Newsletter-Texterkenntung:
		/// "PlainTextEdit"                 = YesNo = ermöglicht die Editierbarkeit des extrahierten Plain-Textes im dritten Reiter des Newsletter-Editors
		/// "PlainTextCteateValue"          = ExtractionOnly Bei ExtractionOnly wird der extrahierte Plain-Text aus der HTML-Datei übernommen.
		/// "PlainTextCteateValue"          = ExtractionOnly Bei OnlyForEmptyTags wird der Plain-Text aus der HTML-Datei nur übernommen, wenn eine Extraktion nicht möglich ist.
		/// "PlainTextCteateValue"          = ExtractionOnly Bei Never wird der Plain-Text nie aus der HTML-Datei übernommen.
		/// "PlainTextCreateFromHTML"       = YesNo = Plaintext aus HTML extrahieren
		/// "PlainTextOmitIdSetter"         = YesNo = überfpüft keine leeren Links und Bilder und übernimmt HTML als Text (ohne Verlinkungen und Bilder)
		/// "PlainTextConvertBlockquotes"   = YesNo = Text (insb. Links) aus blockquote-Formatierungen extrahieren
		/// </summary>
		/// <param name="name">String Parameter für name</param>
		/// <param name="value">Object Parameter für value</param>
		/// <returns>Task&lt;bool&gt;</returns>
		[CRM11Version( 1 , true )]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> SetProperty(string name, object value)
		{ 
			// The value is typed as object and passed through untouched, so its runtime type
			// decides what the COM side receives. Option names are not checked here, so an unknown
			// name is only reported by the application.
			return InvokeFunction<bool>(new object[] { name, value }, "SetProperty");
		}
		
		// method object GetProperty(string name)
		/// <summary>
		/// Die Methode ermöglicht das Abrufen zusätzlicher Mailing-Einstellungen wie den Autoversand. Wird Mailing.GetInfo(&quot;AutoSave&quot;) auf YesNo gesetzt, erfolgt automatisch der Versand des Mailings sobald der Empfängerlisten-Editor verlassen wird. 
		/// </summary>
		/// <param name="name">String Parameter für name</param>
		/// <returns>Task&lt;object&gt;</returns>
		[CRM11Version( 1 , true )]
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<object> GetProperty(string name)
		{ 
			// The result is a plain object whose runtime type depends on the option requested, so
			// callers must cast it themselves.
			return InvokeFunction<object>(new object[] { name }, "GetProperty");
		}
		
		// method bool AddRecipientList(string recipientListId)
		/// <summary>
		/// Die Methode fügt dem Mailing eine Empfängerliste hinzu.
		/// </summary>
		/// <param name="recipientListId">string Parameter für recipientListId</param>
		/// <returns>Task&lt;bool&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> AddRecipientList(string recipientListId)
		{ 
			// Only the ID string is passed, not an EmailToolRecipientList wrapper. A list object
			// must therefore have been saved or fetched first, so that its ID can be read.
			return InvokeFunction<bool>(new object[] { recipientListId }, "AddRecipientList");
		}
		
		// method string Save()
		/// <summary>
		/// Die Methode legt Mailing inkl. Mailingzuordnung entsprechend der Einstellungen im Mailing (gesetzt per SetProperty/GetProperty) in der Datenbank ab und gibt die ID zurück.
		/// </summary>
		/// <returns>Task&lt;string&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<string> Save()
		{ 
			// Save returns the ID string instead of a bool, so there is no true or false result to
			// test. Success has to be judged from the returned value or from LastError.
			return InvokeFunctionNoParam<string>("Save");
		}
		
		// method bool Display()
		/// <summary>
		/// Die Methode öffnet den combitMail Editor für das E-Mailing und gibt das Ergebnis zurück.
		/// </summary>
		/// <returns>Task&lt;bool&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<bool> Display()
		{ 
			// Nothing is awaited, so this runs on the calling thread. The returned Task is
			// complete only once the COM Display call itself has returned.
			return InvokeFunctionNoParam<bool>("Display");
		}
		
		// method EmailToolMailingResults GetResults()
		/// <summary>
		/// Die Methode gibt einen Wert vom Typ EmailToolMailingResults zurück. 
		/// </summary>
		/// <returns>Task&lt;EmailToolMailingResults&gt;</returns>
		[Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async Task<EmailToolMailingResults> GetResults()
		{ 
			// There are no arguments, so the no-parameter invoke path is used. Each call asks the
			// application for a fresh results object.
			return InvokeFunctionNoParam<EmailToolMailingResults>("GetResults");
		}
		
        #region properties
		#endregion
		
		#region methods
		#endregion
		
		#region events
		#endregion

	}
    
}
