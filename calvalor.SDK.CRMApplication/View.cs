using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using calvalor.SDK.CRMApplication.Enums;
using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Das <see cref="View"/>-Objekt steht für eine Tabellenansicht am Bildschirm.
    /// </summary>
    [SDKClass(null, null,
        initializationType: SDKInitializationType.RequiresApplicationInstance,
        availability: SDKAvailability.IncludeInCoreScripts)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class View : COMInstanceObject
    {
        /// <summary>
        /// Das <see cref="Application">CRM.Application</see> benutzt die COM-Instanz des echten CRM-COM-Objektes!
        /// </summary>
        /// <param name="instance">Instanz</param>
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public View(object instance) : base(instance, true)
        {
        }

        /// <summary>
        /// Konfigurationsobjekt zur View
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<ViewConfig> Config => Task.FromResult(InvokePropertyGetInstance<ViewConfig>());

        /// <summary>
        /// Im Editiermodus?
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<bool> Editmode => Task.FromResult(InvokePropertyGet<bool>());

        /// <summary>
        /// The setter is a separate method because a property cannot return a Task.
        /// nameof(Editmode) supplies the COM property name, so renaming the Editmode getter also
        /// renames the member written here. The method is async without await: the COM call runs
        /// synchronously, and any exception is stored in the returned Task, surfacing only when it
        /// is awaited.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task EditmodeSet(bool editmode) => InvokePropertySet(editmode, nameof(Editmode));

        /// <summary>
        /// Ist in dieser Ansicht ein Filter gesetzt?
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<bool> FilterActive => Task.FromResult(InvokePropertyGet<bool>());

        /// <summary>
        /// Anzahl der Records im <see cref="CurrentRecordSet">aktuellen RecordSet</see> (Filter, SortOrder...)
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<int> FilterRecCount => Task.FromResult(InvokePropertyGet<int>());

        /// <summary>
        /// Name der Ansicht aus der CRM12.mmt
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Name => InvokePropertyGet<string>();

        /// <summary>
        /// Anzahl der Records im <see cref="ViewConfig.CreateRecordSet">zugehörigen RecordSet</see>.
        ///
        /// Im ungefilterten Status liefert diese Property die Anzahl der Records in der Tabelle.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<int> RecCount => Task.FromResult(InvokePropertyGet<int>());

        /// <summary>
        /// Ist zur Ansicht ein Filter nach RowGUID gesetzt?
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<bool> RowGUIDFilterActive => Task.FromResult(InvokePropertyGet<bool>());

        /// <summary>
        /// TagID eines <see cref="CurrentRecordSet">RecordSets</see> oder <see langword="null"/>. Beim Setzen der TagID wird gleichzeitig ein <see cref="RecordSet.Update()">Update</see> zur Aktualisierung der Ansicht durchgeführt.
        ///
        /// Zu Vergleichszwecken muss vorher ein Tag mit der TagID gesetzt worden sein, da sich ansonsten alle TagIDs unterscheiden.
        ///
        /// <note type="note">
        /// Über das <see cref="Application">CRM.Application</see> kann mit anderen Ansichten z. B. im <see cref="ViewMode.Outlook">Outlook</see> und <see cref="ViewMode.XDetail">XDetail</see> Modus kommuniziert werden. Hiermit lassen sich auch Suchergebnisse an eine entsprechende Ansicht übergeben.
        /// </note>
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<string> TagID => Task.FromResult(InvokePropertyGet<string>());

        /// <summary>
        /// Writes the same COM property that the TagID getter reads, and nameof keeps both names
        /// tied. The string is passed on unchanged, including null.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task TagIDSet(string tagID) => InvokePropertySet(tagID, nameof(TagID));

        /// <summary>
        /// Darstellungsmodus
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<ViewMode> ViewMode => Task.FromResult(Enums.ViewMode.GetFromInt(InvokePropertyGet<int>()));

        /// <summary>
        /// Writes the numeric id, mirroring the getter, which reads an int and maps it back through
        /// ViewMode.GetFromInt. A null viewMode fails on .id, and as with the other async setters
        /// that exception ends up in the returned Task.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task ViewModeSet(ViewMode viewMode) => InvokePropertySet(viewMode.id, nameof(ViewMode));

        /// <summary>
        /// Ansicht aktivieren
        /// </summary>
        /// <returns>Gibt False zurück, wenn die Ansicht nicht aktiv werden kann</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> Activate() => InvokeFunctionNoParam<bool>();

        /// <summary>
        /// Schließen der Ansicht.
        ///
        /// Hierbei spielt es keine Rolle, ob die Ansicht aktiv ist.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task Close() => InvokeActionNoParam();

        /// <summary>
        /// Gibt das <see cref="InputForm">Eingabeformular</see> der aktuellen Ansicht zurück.
        /// </summary>
        /// <param name="mode">Eingabeformularmodus</param>
        /// <returns>InputForm-Objekt. Null, wenn im angegebenem Modus kein Eingabeformular ermittelt werden konnte</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<InputForm?> CurrentInputForm(InputFormMode mode) => InvokeFunctionGetInstance<InputForm?>(new object[] { mode.id });

        /// <summary>
        /// Liefert ein RECREF auf den aktuellen RecordSet. Es ist wichtig, das die View am Leben bleibt, der RecordSet von ihr "geliehen" ist.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<RecordSet> CurrentRecordSet => Task.FromResult(InvokeFunctionNoParamGetInstance<RecordSet>());

        /// <summary>
        /// Liefert eine Kopie des aktuellen RecordSets mit allen Datensätzen. Hierbei handelt es sich um ein normales RecordSet-Objekt, nicht aber um ein eingebettetes 'RecordSetReference'-Objekt,
        /// das an den Cursor des aktuell geöffneten Datenbankobjektes gebunden ist! Bei dem über diesen Aufruf erzeugten Objekt handelt es sich also um ein eigenständiges oder besser von der Datenbank unabhängiges Objekt.
        ///
        /// Wird kein Parameter übergeben, öffnet der Cursor je nach [Lösungsstand](xref:7fde90f5-ec61-4188-a412-4b78eaa18ec8) standardmäßig nur vorwärts.
        /// Um einen beweglichen Cursor zu erzeugen, muss dies als Parameter `cursor: 1` übergeben werden.
        /// </summary>
        [CRM12Version(servicePack: 0, causesException: false, description: "Verhaltensänderung. Der Standardparameter forwardOnly wurde von `false` auf `SolutionDefault` geändert")]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<RecordSet> CurrentRecordSetCopy(CRMCursorMode? cursorMode = null)
        {
            // Resolved before the version check even though only the 12.0 branch uses it. Null
            // falls back to SolutionDefault, so the solution decides the cursor direction, not
            // this wrapper.
            var mode = (cursorMode ?? Enums.CRMCursorMode.SolutionDefault).id;

            // Below 12.0 the COM method is called without arguments, so any cursorMode the caller
            // passed is ignored there.
            if (InternalVersion.IsLowerThan(12, 0))
            {
                return InvokeFunctionNoParamGetInstance<RecordSet>(); // alt
            }
            else
            {
                // From 12.0 on, the cursor mode travels as its numeric id and is the only
                // argument.
                return InvokeFunctionGetInstance<RecordSet>(new object[] { mode }); // neu 
            }
        }

        /// <summary>
        /// The path is handed to COM as given; nothing here checks for null, empty or a missing
        /// file. The call runs synchronously despite async.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task EditMailTemplate(string templateFilePath) => InvokeAction(new object[] { templateFilePath });

        /// <summary>
        /// Same pattern as EditMailTemplate: the path is unchecked, the COM call is synchronous,
        /// and exceptions only show through the returned Task.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task EditReportTemplate(string templateFilePath) => InvokeAction(new object[] { templateFilePath });

        /// <summary>
        /// Löst ein <see cref="Menu.MenuItems">Menü der Benutzeroberfläche</see> aus.
        /// </summary>
        /// <param name="menuId"><see cref="Menu.MenuItem.ID">Menü-ID</see></param>
        /// <param name="synchronous">`True` = Warten bis Menü fertiggelaufen ist.</param>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> InvokeMenu(int menuId, bool synchronous) => InvokeFunction<bool>(new object[] { menuId, synchronous });

        /// <summary>
        /// Startet direkt aus der Ansicht heraus die Neuerfassung eines Datensatzes. 
        /// 
        /// Nur im Outlook-BrowseMode! Ansonsten wird False zurückgegeben
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> StartEditNew() => InvokeFunctionNoParam<bool>();

        /// <summary>
        /// Aktualisiert die Ansicht und gibt True zurück, wenn Aktualisierung notwendig war
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> Update() => InvokeFunctionNoParam<bool>();
    }
}
