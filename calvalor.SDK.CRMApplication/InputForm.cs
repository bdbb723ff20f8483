using System;
using Serilog;
using System.ComponentModel;
using Calvalor.Scripting.SDKCore;

using calvalor.SDK.CRMApplication.Base;

namespace calvalor.SDK.CRMApplication
{
	/// <summary>
	/// Die Inputform ist eine Unterfenster in der Auftrags- und Artikeleingabe. Über den Präprozessor ICContrainerBeforeCreate und ICContrainerAfterCreate können zusätzlich auch neue Eingabemasken ins CRM eingebunden werden.
	/// Innerhalb dieser Eingabeformulare werden über die WebElement- bzw. Container-Collection die einzelnen Elemente angesprochen.  
	/// </summary>
	[SDKClass(null, null, Calvalor.Scripting.SDKCore.Enums.SDKInitializationType.Instance, Calvalor.Scripting.SDKCore.Enums.SDKAvailability.Public, true, true, null, false)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public class InputForm: combitCRM.SDK.WindowsClient.Shared.Internal.COM.COMInstanceObject
    {
        /// <summary>
        /// Entries from this class are tagged with the Record source context, so log searches must
        /// filter on Record to find them.
        /// </summary>
        private static readonly ILogger log = Serilog.Log.ForContext<Record>();
        
        /// <summary>
        /// Wraps an existing client object. Every member below forwards to that object by member
        /// name.
        /// </summary>
        [SDKIgnore()]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public InputForm(object instance) : base(instance, true)
        {
        }

        #region Properties
        /// <summary>
		/// [Readonly] enthält alle Container als typisierte Collection
		/// </summary>
		/// <value>Containers</value>
		/// <returns>type ListContainers</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public System.Threading.Tasks.Task<ListContainers> Containers
		{
			// Not async: the COM read runs as soon as the property is read, and any exception is
			// thrown there, not stored in the returned Task.
			get
			{
				// Task.FromResult gives an already completed Task, so awaiting it never yields.
				return System.Threading.Tasks.Task.FromResult(InvokePropertyGetInstance<ListContainers>("Containers")); 
			}
		}
		/// <summary>
		/// [Readonly] enthält alle Elemente aus der Input-Maske als typisierte Collection
		/// </summary>
		/// <value>WebElements</value>
		/// <returns>type ListWebElements</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public System.Threading.Tasks.Task<ListWebElements> WebElements
		{
			get
			{
				// Each read asks the client for the collection again; the result is not kept.
				return System.Threading.Tasks.Task.FromResult(InvokePropertyGetInstance<ListWebElements>("WebElements")); 
			}
		}
        #endregion

        #region Methods
        /// <summary>
		/// Aktiviert einen Register in der Input-Maske Auftrag/Artikel
		/// </summary>
		/// <param name="name">Name des Register, wie im Layoutformular zugewiesen</param>
		/// <returns>bool (true = erfolgreich, false = Register nicht gefunden oder nicht vorhanden)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> ActivateCardPage(string name) { 
			// These methods contain no await. The COM call runs synchronously on the caller's
			// thread, the returned Task is already complete, and any exception surfaces when that
			// Task is awaited.
			return InvokeFunction<bool>(new object[]{name}, "ActivateCardPage");
		}
		/// <summary>
		/// Seit CRM 12.0 läuft die Inputform im asynchronen Mode. Die DialogSelectRecord-Methode soll dabei hauptsächlich im Container BeforeCreate und AfterCreate verwendet werden um einen Wert in einem zu befüllenden Feld vorzugeben. Diese  Funktion generiert einen kleinen Übersichtsdialog, wo der Wert über die üblichen Tastenkombinationen und Eingabemöglichkeiten ausgwählt werden kann. Sollten mehrere Datensätze angezeigt werden so kann darüber auch gleich in die Kontaktauswahl verzweigt werden.
		/// </summary>
		/// <param name="recordSet">Recordset mit den Werten</param>
		/// <param name="parentControlHandle">Defaultwert 0 - Handle des aufrufenden Dialogs. Wenn nicht vorhanden wird MainDlg als default genommen</param>
		/// <param name="profileName">Richtet sich nach der aktuellen Sicht im CRM</param>
		/// <param name="allowUserDefinedSortOrder">Richtet sich nach der aktuellen Sicht im CRM</param>
		/// <returns>type Record</returns>
		[calvalor.SDK.CRMApplication.Internal.Attributes.CRM12Version()]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<Record> DialogSelectRecordDropDown(RecordSet recordSet,long parentControlHandle = 0,string profileName = null,bool allowUserDefinedSortOrder = true)
		{
			// The version guard comes before the COM call, so the check is made before anything is
			// sent to the client. Keep it first.
			InternalVersion.GuardMethod(12, 0,"DialogSelectRecordDropDown");
			// The client receives the raw COM object from recordSet, not the wrapper. A null
			// recordSet throws here before the client is called. profileName may be null and is
			// passed on unchanged.
			return InvokeFunctionGetInstance<Record>(new object[] {recordSet.COMInstance, parentControlHandle, profileName, allowUserDefinedSortOrder}, "DialogSelectRecordDropDown");
		}
		/// <summary>
		/// konvertiert die aktuelle Erfassungsmaske in die aktuelle Version der Erfassungsmaske. z.B. von der Version 3. zur Version 5.
		/// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task ConvertToLatestVersion() { 
			// Any exception from the client is captured in the returned Task.
			InvokeActionNoParam("ConvertToLatestVersion");
		}
		/// <summary>
		/// Diese Funktion hat den kompletten Inhalt des Containers über den Containernamen abgefragt.
		/// </summary>
		/// <param name="name">Name des Containers wie z.B. "Erfassungsdatum"</param>
		/// <returns>string (Inhalt des Containers als String)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<string> GetContentsByName(string name) { 
			// The name is passed as a single object argument rather than in an object[] like the
			// other calls.
			return InvokeFunction<string>((object)name, "GetContentsByName");
		}
		
		/// <summary>
		/// Holt den Wert des Containers über den Containernamen
		/// </summary>
		/// <param name="name">Name des Containers wie z.B. "Erfassungsdatum"</param>
		/// <returns>T (Typ des Wertes)</returns>
		[SDKGenericMethodParam("T", typeof(calvalor.SDK.Shared.Enums.CLType), typeof(calvalor.SDK.Shared.Enums.CLType))]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<T> GetContentsValueByName<T>(string name) {
            // Any exception, whether from the COM call or from the conversion, is logged and
            // default(T) is returned. Callers cannot tell a failed read from a real 0, false or
            // null.
            try
            {
                // The value is fetched untyped and only then converted to T.
                return calvalor.SDK.CRMApplication.Internal.Helper.ConvertHelper.ConvertType<T>(InvokeFunction<object>(new object[] { name }, "GetContentsValueByName"));
            }
            catch (Exception ex)
            {
                // The field name goes into the log entry as a structured property.
                log.Error(ex, "Die Umwandlung des Feldes '{name}' konnte nicht durchgeführt werden. {error}", name, ex.Message);
                return default;
            }
		}

        /// <summary>
        /// Holt Werte des Containers über den Containernamen
        /// </summary>
        /// <param name="name">Name des Containers wie z.B. "Erfassungsdatum"</param>
        /// <returns>T (Typ des Wertes)</returns>
        [SDKIgnore()]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
        public async System.Threading.Tasks.Task<object> GetContentsValueByName(calvalor.SDK.Shared.Enums.CLType type, string name)
        {
            // Script entry point. type.key picks T and the generic overload is found by the name
            // "GetContentsValueByName", so that method must keep its name. Its conversion errors
            // also come back as default values.
            return await (dynamic)Calvalor.Scripting.SDKCore.Provider.GenericTypeScriptProvider.ExecuteGenericMethodFromTS(this,"GetContentsValueByName", new []{type.key}, new object[] { name });
        }

        /// <summary>
		/// Gibt das Windowshandle des Containers zu Verfügung
		/// </summary>
		/// <param name="fieldName">Feldname</param>
		/// <returns>Handle des Containers</returns>
		[calvalor.SDK.CRMApplication.Internal.Attributes.CRM12Version()]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<long> GetHwndByName(string fieldName)
		{
			// Same version guard as DialogSelectRecordDropDown; it must run before the client
			// call.
			InternalVersion.GuardMethod(12, 0,"GetHwndByName");
			return InvokeFunction<long>(new object[] {fieldName}, "GetHwndByName");
		}
		/// <summary>
		/// Diese Funktion löst das Auswählen eines Menüpunktes aus dem Kontextmenü des Containers aus. Damit ist es möglich, genauso wie mit der rechten Maustaste über den Container, bspw. mittels Win32Api-Events einen Eintrag aus dem Kontextmenü aufzurufen. 
		/// Hinweis: der Wert des Anwählens an die Funktion ist die Position im Menü. Der erste Eintrag hat den Wert 0, der zweite Eintrag 1.
		/// </summary>
		/// <param name="name">Feldname</param>
		/// <param name="action">Menüposition im Kontextmenü als Zahl z.B. erster Eintrag ist die Nummer 0.</param>
		/// <returns>bool (true = erfolgreich, false = Container nicht gefunden oder keine Kontextmenüeintrag)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> InvokeContextMenu(string name,int action) { 
			// action is the zero-based menu position. For example, 0 is the first entry and 2 is
			// the third.
			return InvokeFunction<bool>(new object[]{name, action}, "InvokeContextMenu");
		}
		/// <summary>
		/// Diese Funktion schließt die Inputform und aktualisiert dabei alle neuen Information im CRM in die Datenbank. Der Benutzer gelangt wieder zurück auf die Übersichtsmaske.
		/// </summary>
		/// <returns>bool (true = erfolgreich, false = Speichern nicht möglich, bspw. wegen fehleneden Pflichtfeldern)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> Save() { 
			// A false result means the form was not saved. Callers should check it before assuming
			// the data reached the database.
			return InvokeFunctionNoParam<bool>("Save");
		}
		/// <summary>
		/// setzt den Inhalt eines Containers
		/// </summary>
		/// <param name="name">Feldname wie z.B. "Erfassungsdatum"</param>
		/// <param name="contents">der zu übergegende Wert des Containers wie z.B. "03.04.2014"</param>
		/// <returns>bool (true = erfolgreich, false = Container nicht gefunden)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> SetContentsByName(string name,string contents) { 
			// The text is passed as is. Any formatting such as a date format must already match
			// what the field expects.
			return InvokeFunction<bool>(new object[]{name, contents}, "SetContentsByName");
		}
		/// <summary>
		/// setzt den Inhalt eines Containers
		/// </summary>
		/// <param name="name">Feldname wie z.B. "Erfassungsdatum"</param>
		/// <param name="contents">der zu übergegende Wert des Containers wie z.B. "03.04.2014"</param>
		/// <returns>bool (true = erfolgreich, false = Container nicht gefunden)</returns>
         [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> SetContentsValueByName(string name,string contents) { 
			// Forwards to a different client method than SetContentsByName, although both take the
			// value as a string.
			return InvokeFunction<bool>(new object[]{name, contents}, "SetContentsValueByName");
		}
		/// <summary>
		/// Diese Funktion setzt den Focus auf das benannte Feld in der Eingabemaske. Ideal um nach der Befüllung eines Feldes den Focus zurück zu setzen.
		/// Hinweis: bei Kombinationsfeldern kann auch der Text komplett markiert werden. 
		/// </summary>
		/// <param name="fieldName">Feldname</param>
		/// <param name="selectText">bool (bei dem Wert true wird der Inhalt des Container von dem SetFocus-Aufruf als markierter Bereich angezeigt. Bei dem Wert false hingegen wird auf die Containgeneration zurück gegriffen, diese setzt den Cursor in dem Container in den Bereich der ersten Zeichengenerierung, d.h. im Falle der Auftragserfassung z.B. auf das erste Stelle des Laufzettels.)</param>
		/// <returns>bool (true = erfolgreich, false = Container nicht vorhanden)</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> SetFocusToField(string fieldName,bool selectText) { 
			return InvokeFunction<bool>(new object[]{fieldName, selectText}, "SetFocusToField");
		}
		/// <summary>
		/// Die Funktion zeigt ein bestimmtes Feld in der Input-Maske
		/// </summary>
		/// <param name="fieldName">Feldname wie z.B. "Erfassungsdatum"</param>
		/// <returns>bool (true = erfolgreich, false = Container nicht gefunden)</returns>
         [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> ShowField(string fieldName) { 
			return InvokeFunction<bool>(new object[]{fieldName}, "ShowField");
		}
		/// <summary>
		/// berechnet alle Informationen im Zusammenhang mit den Rabatten, Zuschlagsketten und Hinzufügen von neuen Artikeln zum Auftrag neu. 
		/// </summary>
		/// <returns>bool (true = erfolgreich (immer true))</returns>
         [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> Update() { 
			// Only recalculates the form. UpdateAllContainers also updates each container.
			return InvokeFunctionNoParam<bool>("Update");
		}
		/// <summary>
		/// Diese Funktion führen alle Funktionen der Update-Methode aus, als auch löst es ein Upate in jeden einzelnen Container aus. 
		/// </summary>
		/// <returns>bool (true = erfolgreich (immer true))</returns>
         [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
		public async System.Threading.Tasks.Task<bool> UpdateAllContainers() { 
			// Can cost more than Update because every container is updated as well.
			return InvokeFunctionNoParam<bool>("UpdateAllContainers");
		}
        #endregion
    }
}
