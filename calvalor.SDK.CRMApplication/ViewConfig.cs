using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using calvalor.SDK.CRMApplication.Enums;
using calvalor.SDK.CRMApplication.Internal;
using calvalor.SDK.CRMApplication.Internal.Attributes;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication
{
    /// <summary>
    /// Das <see cref="ViewConfig"/>-Objekt beschreibt die interne Struktur der Ansicht.
    /// </summary>
    [SDKClass(null, null,
        initializationType: SDKInitializationType.RequiresApplicationInstance,
        availability: SDKAvailability.IncludeInCoreScripts)]
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
    public class ViewConfig : COMInstanceObject
    {
        /// <summary>
        /// Das <see cref="Application">CRM.Application</see> benutzt die COM-Instanz des echten CRM-COM-Objektes!
        /// </summary>
        /// <param name="instance">Instanz</param>
        [SDKIgnore]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public ViewConfig(object instance) : base(instance, true)
        {
        }

        /// <summary>
        /// Adressfelder der Tabelle (Anrede, Briefanrede, Adresse, ...)
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<ListAddressInfos> AddressInfos => Task.FromResult(InvokePropertyGetInstance<ListAddressInfos>());

        /// <summary>
        /// Name der physischen Tabelle in der Datenbank.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string DBTableName => InvokePropertyGet<string>();

        /// <summary>
        /// Typ der Tabelle (<see cref="DBTableType.Invalid">ungültig</see>, <see cref="DBTableType.User">Benutzer</see>, <see cref="DBTableType.Account">Organisation</see>, <see cref="DBTableType.Person">Person</see>, <see cref="DBTableType.Address">Adresse</see>, <see cref="DBTableType.TelComm">Telefonnr.</see>, <see cref="DBTableType.Opportunity">Geschäft</see>, <see cref="DBTableType.Document">Dokument</see>, <see cref="DBTableType.Product">Produkt</see>, <see cref="DBTableType.Task">Aktivität</see>, <see cref="DBTableType.BLOb">OLE-Objekt</see>, <see cref="DBTableType.EMail">E-Mail</see>, <see cref="DBTableType.Link">Verweis</see>, <see cref="DBTableType.Folder">Ordner</see>, <see cref="DBTableType.PriceCategory">Kunden</see>, <see cref="DBTableType.Workstation">Arbeitsplatz</see>, <see cref="DBTableType.RecRights">Zugriffsrechte</see>, <see cref="DBTableType.EMailMessage">Standard-E-Mail</see>, <see cref="DBTableType.Table">Standardkomponente</see>, <see cref="DBTableType.Project">Projekt</see>, <see cref="DBTableType.ProjectTask">Projektpunkt</see>, <see cref="DBTableType.ProjectCostType">Kostenart</see>, <see cref="DBTableType.ProjectMaterialType">Materialart</see>, <see cref="DBTableType.ProjectPhase">Projektphase</see>, <see cref="DBTableType.Partner">Partner</see>, <see cref="DBTableType.Tag">Bedeutung</see>, <see cref="DBTableType.ProjectParts">Stücklistenposition</see>, <see cref="DBTableType.Ticket">Vorgang</see>, <see cref="DBTableType.CallRecord">Anruf-Aufnahme</see>, <see cref="DBTableType.FreeFields">Freifeld</see>, <see cref="DBTableType.SocialmediaAccount">Sozialmedia-Konten</see>, <see cref="DBTableType.SocialmediaMessage">Sozialmedia-Beiträge</see>, <see cref="DBTableType.FinanceAccount">Finanzposition</see>, <see cref="DBTableType.CustomFirmy">Select</see> oder <see cref="DBTableType.CustomObsl">Query</see>)
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public DBTableType DBTableType => Enums.DBTableType.GetFromInt(InvokePropertyGet<int>());

        /// <summary>
        /// Name der hinter der Tabelle stehenden Komponente in CRM.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string FamilyName => InvokePropertyGet<string>();

        /// <summary>
        /// Anzahl der Felder im Datensatz
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public int FldCount => InvokePropertyGet<int>();

        /// <summary>
        /// Name der Ansicht aus der CRM12.mmt
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string Name => InvokePropertyGet<string>();

        /// <summary>
        /// Name des Primärschlüssels
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string PrimaryKeyFldName => InvokePropertyGet<string>();

        /// <summary>
        /// Beziehungen
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public Task<ListRelations> Relations => Task.FromResult(InvokePropertyGetInstance<ListRelations>());

        /// <summary>
        /// Anzahl der Sortierfolgen für diese Tabelle
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public int SortOrderCount => InvokePropertyGet<int>();

        /// <summary>
        /// Gibt TRUE zurück, wenn die Tabelle den RecycleBin unterstützt. TRUE wird auch in dem Fall zurückgegeben, wenn die Tabelle das reversible Löschen unterstützt, jedoch systemweit deaktiviert wurde. 
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public bool SupportsRecycleBin => InvokePropertyGet<bool>();

        /// <summary>
        /// Name des SystemInformation-Feldes in der DB-Tabelle
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public string RowIDFldName => InvokePropertyGet<string>();

        /// <summary>
        /// code-Definitionen zu einem Feld
        /// </summary>
        /// <param name="fieldName">Feldname</param>
        /// <returns>Liste der CodeDefinition-Objekte</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<ListCodeDefinitions> CodeDefinitions(string fieldName)
            => InvokeFunctionGetInstance<ListCodeDefinitions>(new object[] { fieldName });

        /// <summary>
        /// Gibt ein RECREF auf einen neu erzeugten RecordSet zurück. 
        /// </summary>
        /// <param name="sortOrder">War die Sortierfolge 0, werden alle Datensätze des RecordSet in physischer Reihenfolge aufgelistet. War die Sortierfolge 1 und größer, werden die Datensätze aufsteigend unter Beachtung  der in der CRM12.mmt angegebenen Sortierkriterien aufgelistet. Ist die Sortierfolge negativ, werden die Datensätze absteigend aufgelistet.</param>
        /// <param name="cursorMode">Gibt an wie der Cursor geöffnet wird. Dieser Parameter wird nur im aktuellen Lösungsstand unterstützt</param>
        [CRM12Version(servicePack: 0, causesException: false, description: "Verhaltensänderung. Der Standardparameter forwardOnly wurde von `false` auf `SolutionDefault` geändert.\n" +
            "Die Sortierung wird ab dieser Version direkt im SQL ausgeführt und löst keine erneute Datenbankabfrage mehr aus.")]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<RecordSet> CreateRecordSet(int sortOrder = 0, CRMCursorMode? cursorMode = null)
        {
            // Computed up front even though only the 12.0 branch sends it; null means
            // SolutionDefault.
            var mode = (cursorMode ?? Enums.CRMCursorMode.SolutionDefault).id;

            // Before 12.0 the COM factory takes no arguments. The set is created first and sorted
            // in a separate call, and cursorMode is dropped.
            if (InternalVersion.IsLowerThan(12, 0))
            {
                // Alt
                var recordSet = InvokeFunctionNoParamGetInstance<RecordSet>();

                // 0 means physical order, so no sort call is made. Negative values (descending)
                // pass through just like positive ones.
                if (sortOrder != 0)
                {
                    // This is an extra step on older versions. The version attribute notes that
                    // from 12.0 the sort runs inside the SQL and no longer triggers another query.
                    await recordSet.SortOrderSet(sortOrder);
                }

                return recordSet;
            }
            else
            {
                // Neu
                string? filterContext = null;

                // filterContext stays null for sortOrder 0. That null is still sent as the first
                // argument, so the cursor mode keeps its position.
                if (sortOrder != 0)
                {
                    // Example: sortOrder -2 gives "SetSortOrder:-2".
                    filterContext = $"SetSortOrder:{sortOrder}";
                }

                return InvokeFunctionGetInstance<RecordSet>(new object[] { filterContext, mode });
            }
        }

        /// <summary>
        /// This overload selects records by filter type. The selection is encoded as one context
        /// string "key:filter"; on 12.0 and later the sort order is prepended to that same string
        /// rather than applied afterwards.
        /// </summary>
        [CRM12Version(servicePack: 0, causesException: false, description: "Verhaltensänderung. Der Standardparameter forwardOnly wurde von `false` auf `SolutionDefault` geändert.\n" +
            "Die Sortierung wird ab dieser Version direkt im SQL ausgeführt und löst keine erneute Datenbankabfrage mehr aus.\n"+
            " RecordSetFilterType.SetFilter wird ab dieser Version direkt ausgeführt und erfordert keine erneute Datenbankabfrage.")]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        /// <summary>
        /// Gibt ein RECREF auf einen neu erzeugten RecordSet zurück. 
        /// </summary>
        /// <param name="type">Gibt an, welche Datensätze selektiert werden sollen</param>
        /// <param name="filter">Parameter für die verschiedenen RecordSetFilterType.</param>
        /// <param name="sortOrder">War die Sortierfolge 0, werden alle Datensätze des RecordSet in physischer Reihenfolge aufgelistet. War die Sortierfolge 1 und größer, werden die Datensätze aufsteigend unter Beachtung der in der CRM12.mmt angegebenen Sortierkriterien aufgelistet. Ist die Sortierfolge negativ, werden die Datensätze absteigend aufgelistet.</param>
        /// <param name="cursorMode">Gibt an wie der Cursor geöffnet wird. Dieser Parameter wird nur im aktuellen Lösungsstand unterstützt</param>
        public async Task<RecordSet> CreateRecordSet(RecordSetFilterType type, string filter, int sortOrder = 0, CRMCursorMode? cursorMode = null)
        {
            var mode = (cursorMode ?? Enums.CRMCursorMode.SolutionDefault).id;
            // Example: for a type whose key is K and a filter of " abc ", the context is "K:abc".
            // A null filter yields "K:" because null interpolates as nothing. Only this context
            // string is trimmed.
            string filterContext = $"{type.key}:{filter?.Trim()}";

            // Below 12.0, cursorMode is never sent.
            if (InternalVersion.IsLowerThan(12, 0))
            {
                // Alt
                RecordSet recordSet;

                // On older versions SetFilter is not sent as context. Instead, a set is opened
                // through SetFilterByPrimaryKey with the literal NULL, and the real filter is then
                // applied to that set. The attribute notes that from 12.0 SetFilter runs directly
                // without this extra query.
                if(type == RecordSetFilterType.SetFilter)
                {
                    // Only the primary-key selection goes into this call; filterContext is not
                    // used on this path.
                    recordSet = InvokeFunctionGetInstance<RecordSet>(new object[] { $"{RecordSetFilterType.SetFilterByPrimaryKey.key}:NULL" });
                    // Receives filter exactly as the caller passed it, untrimmed, since the trim
                    // only went into filterContext.
                    await recordSet.SetFilter(filter, false);
                }
                else
                {
                    // All other filter types go through the context string alone, without a cursor
                    // mode.
                    recordSet = InvokeFunctionGetInstance<RecordSet>(new object[] { filterContext });
                }

                // Sorting is applied after the filter, as a separate call on the already filtered
                // set; 0 skips it.
                if (sortOrder != 0)
                {
                    await recordSet.SortOrderSet(sortOrder);
                }

                return recordSet;
            }
            else
            {
                // From 12.0, sort and filter go into one context string, with the sort first and a
                // comma between them.
                if (sortOrder != 0)
                {
                    // Example: sortOrder 2 and context "K:abc" give "SetSortOrder:2,K:abc".
                    filterContext = $"SetSortOrder:{sortOrder},{filterContext}";
                }

                // On this path the cursor mode id is always the second argument.
                return InvokeFunctionGetInstance<RecordSet>(new object[] { filterContext, mode });
            }
        }

        /// <summary>
        /// Duplikatsprüfkriterium
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<string> DupeCheckCriteria() => InvokeFunctionNoParam<string>();

        /// <summary>
        /// Gibt den Alias zu einem Feldindex zurück
        /// </summary>
        /// <param name="index">Feldindex. Muss kleiner `ViewConfig.FldCount` sein.</param>
        /// <returns>Alias</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<string> FldAlias(int index) => InvokeFunction<string>(new object[] { index });

        /// <summary>
        /// Gibt den Alias zu einem Feldnamen zurück.
        /// </summary>
        /// <param name="name">Feldname</param>
        /// <returns>Alias des angegebenen Feldes. Wenn kein Feld mit dem Namen der Tabelle gefunden wird, ist der Wert leer.</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<string> FldAliasByName(string name) => InvokeFunction<string>(new object[] { name });

        /// <summary>
        /// Fragt ab ob das Feld casesensitiv ist.
        /// </summary>
        /// <returns>Gibt <see langword="true"/> zurück wenn das Feld casesensitiv ist</returns>
        [CRM12Version(servicePack: 0, causesException: true)]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> FldCaseSensitive(int index)
        {
            // Must stay before the COM call, matching causesException: true on the attribute.
            // Because the method is async without await, a guard exception is stored in the
            // returned Task and only surfaces when awaited.
            InternalVersion.GuardMethod(12, 0);
            // index is not range-checked here.
            return InvokeFunction<bool>(new object[] { index });
        }

        /// <summary>
        /// Gibt die Anzahl der Dezimalstellen des Feldes zurück
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<int> FldDec(int index) => InvokeFunction<int>(new object[] { index });

        /// <summary>
        /// Testet ob ein Feld bzw. eine Spalte mit dem angegebenen Namen vorhanden ist.
        /// 
        /// Hinweis: der angegebene Feldname wird mit dem auf der Datenbank vorliegenden Feldnamen verglichen. Der Alias bzw. der Feldindex (FldCount) wird beim Vergleich nicht berücksichtigt.
        /// </summary>
        /// <param name="name">Feldname</param>
        /// <returns>Gibt TRUE zurück, wenn das Feld bzw. eine Spalte mit dem angegebenen Namen vorhanden ist.</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> FldExists(string name) => InvokeFunction<bool>(new object[] { name });

        /// <summary>
        /// Fragt ab ob das Feld GDPR-Besonderheiten aufweist.
        /// </summary>
        /// <param name="index">Feldindex</param>
        /// <returns>Gibt True zurück, wenn es sich um ein GDPR-Feld handelt.</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> FldGDPRActive(int index) => InvokeFunction<bool>(new object[] { index });

        /// <summary>
        /// Gibt den Feldindex zusammenhörend zum Feldnamen zurück
        /// </summary>
        /// <param name="fieldName">Feldname</param>
        [CRM12Version(servicePack: 0, causesException: true)]
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<int> FldIndex(string fieldName)
        {
            // Same guard as FldCaseSensitive; keep it ahead of the COM call so older versions
            // never reach it.
            InternalVersion.GuardMethod(12, 0);
            return InvokeFunction<int>(new object[] { fieldName });
        }

        /// <summary>
        /// Gibt den Feldnamen zu einem Feldindex zurück
        /// </summary>
        /// <param name="index">Feldindex. Muss kleiner `ViewConfig.FldCount` sein.</param>
        /// <returns>Feldname</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<string> FldName(int index) => InvokeFunction<string>(new object[] { index });

        /// <summary>
        /// Gibt die Feldlänge zurück
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<int> FldLen(int index) => InvokeFunction<int>(new object[] { index });

        /// <summary>
        /// Fragt ab ob das Feld readonly ist.
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<bool> FldReadOnly(int index) => InvokeFunction<bool>(new object[] { index });

        /// <summary>
        /// Gibt den server-basierenden Feldtyp zurück
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<FldType> FldType(int index) => Enums.FldType.GetFromInt(InvokeFunction<int>(new object[] { index }));

        /// <summary>
        /// Gibt den physischen (datenbankbasierenden) Feldtyp zurück
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<FldTypePhys> FldTypePhys(int index) => Enums.FldTypePhys.GetFromInt(InvokeFunction<int>(new object[] { index }));

        /// <summary>
        /// Gibt den physischen Feldtyp in der Datenbanknative zurück
        /// </summary>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<string> FldTypePhysNative(int index) => InvokeFunction<string>(new object[] { index });

        /// <summary>
        /// Gibt den Namen der Sortierung zurück.
        /// </summary>
        /// <param name="index">Index der Sortierung. Muss kleiner `ViewConfig.SortOrderCount` sein.</param>
        /// <returns>Name der Sortierung</returns>
        [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt", false)]
        public async Task<string> SortOrderName(int index) => InvokeFunction<string>(new object[] { index });
    }
}
