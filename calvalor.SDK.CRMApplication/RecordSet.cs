using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using calvalor.SDK.CRMApplication.Classes;
using calvalor.SDK.CRMApplication.Enums;
using calvalor.SDK.CRMApplication.Internal.Attributes;
using calvalor.SDK.CRMApplication.Internal.Helper;
using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.COM;
using Calvalor.Scripting.SDKCore.Extensions;
using combitCRM.SDK.WindowsClient.Shared.Internal.COM;

namespace calvalor.SDK.CRMApplication;
/// <summary>
/// Ein RecordSet repräsentiert die Datensatzmenge einer Tabelle, die als Ergebnis einer SQL-Abfrage von der Datenbank erhalten wurde. Manchmal wird der Datensatzzeiger auch nur scherzhaft als Rekorder bezeichnet.
/// <para>Die Verwendung eines RecordSet-Objekts kann überall dort erforderlich werden, wo die CRM-Datenbank angezapft werden muss, um einen Teil der darin enthaltenen Datensätze mit einem neuen Wert zu belegen oder für die Verarbeitung an externe Programme, wie beispielsweise Microsoft Word für Reports bzw. Excel für Statistikberechnungen zu übergeben. In letzterem Fall wird die aktuelle Datensatzmenge durch das RecordSet-Objekt an die Pivot-Tabelle übergeben.</para>
/// <para>Im Gegensatz zu DataSet ohne Parameter, ist der Datensatzzeiger hier bereits auf den ersten Datensatz eingestellt und muss somit nicht mehr über MoveFirst gesetzt werden. Mit MoveFirst kann der Datensatzzeiger aber trotzdem auf den ersten Datensatz zurückgesetzt werden.</para>
/// </summary>
[System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
[SDKClass]
public class RecordSet : COMInstanceObject, IAsyncEnumerable<Record>
{
    /// <summary>
    /// Every member below calls into the wrapped COM instance. The Task-returning properties read
    /// from it immediately and hand back an already completed Task. A host exception is therefore
    /// thrown as soon as such a property is read, unlike the async methods, which return it inside
    /// the Task.
    /// </summary>
    [SDKIgnore]
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public RecordSet(object instance) : base(instance, true)
    {
    }

    /// <summary>
    /// Zeigt an, ob das RecordSet Datensätze enthält oder nicht. Die Eigenschaft steht aber nur zur Verfügung, wenn das RecordSet mit der Abfrageoptimierung definiert wurde.
    /// </summary>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Task<bool> HasMultipleRecords => Task.FromResult(InvokePropertyGet<bool>());
        
    /// <summary>
    /// Anzahl der Datensätze, die sich aktuell im RecordSet-Objekt befinden, also primär vom eingestellten Filter bzw. den darin enthaltenen Datensätzen abhängen.
    /// </summary>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Task<int> RecCount => Task.FromResult(InvokePropertyGet<int>());
        
    /// <summary>
    /// Gibt den aktuellen Typ der Datensatzsortierung oder Benutzerstatistik zurück bzw. setzt den Typ der Datensatzsortierung oder Benutzerstatistik. Diese Eigenschaft bestimmt auch das zugrundeliegende Datensatzsortierkriterium bzw. die zugrundeliegende Benutzerstatistikdefinition.
    /// <para>Es bestehen die folgenden Sortierregeln:</para>
    /// <code language="csharp">
    ///  RecordSet.Open(query)               SortOrder : 1
    ///  RecordSet.Open(query, 0)            SortOrder : 1
    ///  RecordSet.Open(query, 1)            SortOrder : 1
    ///  RecordSet.Open(query, &lt;view&gt;)       SortOrder : 1
    ///  RecordSet.Open(query, &lt;view&gt;, 1)    SortOrder : 1
    ///  RecordSetOpen(query, &lt;view&gt;, 5)     SortOrder : 5
    /// 
    ///  RecordSet.Open(query, 5)            SortOrder : 5
    ///  RecordSet.Open(query, 15)           SortOrder : 15
    /// 
    ///  RecordSet.Open(query, 0, 5)         SortOrder : 5
    ///  RecordSet.Open(query, 1, 15)        SortOrder : 15
    /// </code>
    /// </summary>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Task<int> SortOrder => Task.FromResult(InvokePropertyGet<int>());

    /// <summary>
    /// SortOrder is read-only, so setting it goes through this method. It completes synchronously
    /// like the other async members.
    /// </summary>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task SortOrderSet(int sortOrder)
    {
        // The COM property name is given explicitly here. The other members pass no name, and this
        // method's own name differs from the property it sets.
        InvokePropertySet(sortOrder, "SortOrder");
    }

    /// <summary>
    /// Gibt den Namen der aktuell eingestellten Ansicht (View) bzw. Statistikdefinition zurück.
    /// </summary>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public string ViewName => InvokePropertyGet<string>();
        
    /// <summary>
    /// Von allen Datensätzen der aktuellen Datensatzmenge berechnet CalcAggregationValues je nach SQL-Ausdruck einen oder mehrere Werte. Als Ergebnis erhält man ein DataItem-Objekt.
    /// </summary>
    /// <param name="sqlExpression">SQL-Ausdruck in der Syntax AGGREGATEFUNKTION(FELD), der aggregiert und kann eine oder mehrere folgender SQL-Funktionen enthalten sein kann: SUM, AVG, MAX, MIN, COUNT. Es wird je Funktion ein Wert zurückgegeben.</param>
    /// <returns>DataItem-Objekt, welches die aggregierten Werte für jede Spalte enthält. Das Format entspricht dabei dem Schema: SQLEXPRESSION_AGGREGATEFUNKTION. Ein Berechnungsausdruck der Form SUM(OA_BETRAG) + SUM(OA_STEUERN) führt also zu einem Ergebniswert der Form SUM(OA_BETRAG) + SUM(OA_STEUERN)_SUM.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, true)]
    public async Task<DataItem> CalcAggregationValues(string sqlExpression)
    {
        // The version check runs before the COM call and matches the CRM12Version(0, true)
        // attribute on this method. Keep it first so the call never reaches an older host.
        this.InternalVersion.GuardMethod(12, 0);
        // Like the other async methods here, this one contains no await. The COM call blocks the
        // caller and is finished before the Task is returned. An exception from the host is stored
        // in the Task and surfaces when it is awaited, not at the call.
        return InvokeFunctionGetInstance<DataItem>(sqlExpression);
    }

    /// <summary>
    /// Diese Methode erstellt einen Klon des RecordSet-Objekts. Dies ist dann sinnvoll, wenn man in einer weiteren Iteration einer Schleife auf das bereits aktuelle Query zugreifen möchte, denn damit erspart man sich die aufwändige Neudefinition des Query über Filter oder SQL. Geklonte Recordsets werden aus einem bereits geöffneten Recordset generiert. Als Folge davon stammen die Felder im Zielrecordset immer aus allen zugrundeliegenden Tabellen, unabhängig davon, ob das zugrundeliegende Recordset dynamische Felder enthielt. Damit kann es passieren, dass beim Kopieren auch ungewünschte Felder anfallen. Beim Zugriff mit dynamischen Feldnamen wirkt sich dies negativ aus, weil somit auch Felder im Recordset erscheinen, die nicht primär referenziert wurden.
    /// </summary>
    /// <param name="cursorMode">In welchem Modus soll der Cursor geöffnet werden.</param>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, false, "Verhaltensänderung. Der Standardparameter forwardOnly wurde von `false` auf `SolutionDefault` geändert")]
    public async Task<RecordSet> CreateCopy(CRMCursorMode cursorMode = default)
    {
        // A null mode, which is the default, falls back to SolutionDefault. The id is worked out
        // before the version check, so it is computed even where it goes unused.
        int mode = (cursorMode ?? CRMCursorMode.SolutionDefault).id;
        // Hosts below 12.0 take no cursor argument. There, the copy is made without one and the
        // requested mode has no effect.
        if (this.InternalVersion.IsLowerThan(12, 0))
        {
            return InvokeFunctionNoParamGetInstance<RecordSet>();
        }
        else
        {
            // From 12.0 on, the cursor mode id is the only argument. The default therefore differs
            // by version, as the CRM12Version note on this method says.
            return InvokeFunctionGetInstance<RecordSet>(mode);
        }
    }

    /// <summary>
    /// Records liefert ein Record-Objekt für den Zugriff auf den aktuellen Datensatz im RecordSet.
    /// </summary>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public Task<Record> CurrentRecord => Task.FromResult(InvokeFunctionNoParamGetInstance<Record>());
        
    /// <summary>
    /// DeleteAllRecords löscht alle Datensätze der Tabelle, die der Eigenschaft TableName entspricht.
    /// </summary>
    /// <returns>true, falls erfolgreich.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> DeleteAllRecords()
    {
        // No confirmation or check happens on this side. The host's boolean is returned unchanged.
        return InvokeFunctionNoParam<bool>();
    }

    /// <summary>
    /// DialogEditFormula öffnet den Formeleditor von combit CRM.
    /// </summary>
    /// <param name="windowTitle">Der Titel des Dialogs.</param>
    /// <param name="formula">Der Inhalt des Formelfelds.</param>
    /// <param name="useRealData">Falls diese Option gesetzt wird, hat der Formeleditor direkten Zugriff auf die Sachbearbeiter-Datenbank um die Formel zu erstellen bzw. zu testen. Falls nicht gesetzt, stehen lediglich Dummy-Werte zur Verfügung um den Editor zu betreiben. Die zweitere Option ist empfehlenswert, wenn der URL-Operand in der Formel verwendet wird, da dann für die Formelentwicklung kein Internetzugriff gebraucht wird.</param>
    /// <param name="allowedResultType">Ergebnistyp der Formel (text, numeric, logical, none).</param>
    /// <param name="parentHandle">Das Windows-Handle des Parent-Fensters (kann auch 0 sein).</param>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResultExt<string>> DialogEditFormula(string windowTitle, string formula, bool useRealData = false, FormulaResultType allowedResultType = default, int parentHandle = 0)
    {
        // With no type given, the ids of Text and Numeric are added so that both kinds are
        // allowed. This relies on those two ids combining by addition. A type that is passed is
        // sent as its id alone.
        int allowedResult = allowedResultType?.id ?? (FormulaResultType.Text.id + FormulaResultType.Numeric.id);
        string returnValue = InvokeFunction<string>(windowTitle, formula, useRealData, allowedResult, parentHandle);
        // "$CANCEL$" is a sentinel string from the host, not a formula. It must match the whole
        // return value, ignoring case under the current culture. It maps to a cancelled result
        // with an empty value.
        if (string.Equals(returnValue, "$CANCEL$", StringComparison.CurrentCultureIgnoreCase))
        {
            return new CRMDialogResultExt<string>(true, string.Empty);
        }
        else if (returnValue.StartsWith("$ERROR$", StringComparison.CurrentCultureIgnoreCase))
        {
            // The host's message is the text after the seven-character "$ERROR$" prefix, trimmed.
            // For example, "$ERROR$ missing bracket" gives "missing bracket". The result is marked
            // not cancelled and carries an empty value.
            return new CRMDialogResultExt<string>(false, returnValue.Substring("$ERROR$".Length).Trim(), string.Empty);
        }

        // Any other return value is the edited formula itself. It is returned as not cancelled,
        // and an empty string passes through as an empty formula.
        return new CRMDialogResultExt<string>(false, returnValue);
    }

    /// <summary>
    /// DialogFilterAssistant öffnet den "Filterassistent" von combit CRM.
    /// </summary>
    /// <param name="windowTitle">Der Titel des Dialogs.</param>
    /// <param name="filterStatementFile">Pfad zur Datei, wo der Filter gespeichert werden soll oder in der bereits ein gestatteter Filter steht.</param>
    /// <param name="disableAskString">True, falls die Abfrage der Filterbezeichnung beim Sichern deaktiviert sein soll.</param>
    /// <param name="parentHandle">Das Windows-Handle des Parent-Fensters (kann auch 0 sein).</param>
    /// <returns>Der neue Filter oder leer falls der Dialog abgebrochen wurde.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResultExt<string>> DialogFilterAssistant(string windowTitle, string filterStatementFile, bool disableAskString = false, int parentHandle = 0)
    {
        string returnValue = InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString, parentHandle);
        if (string.Equals(returnValue, "$CANCEL$", StringComparison.CurrentCultureIgnoreCase))
        {
            // A cancelled dialog gives an empty filter with the cancelled flag set, so callers
            // should test the flag, not the string.
            return new CRMDialogResultExt<string>(true, string.Empty);
        }
        else if (returnValue.StartsWith("$ERROR$", StringComparison.CurrentCultureIgnoreCase))
        {
            // Unlike DialogEditFormula, the text after "$ERROR$" is dropped here. The caller
            // always gets the same fixed message and an empty value.
            return new CRMDialogResultExt<string>(false, "Es ist ein Fehler aufgetreten", string.Empty);
        }

        return new CRMDialogResultExt<string>(false, returnValue);
    }

    /// <summary>
    /// DialogFilterGeneral öffnet den "Allgemeinen Filter (SQL)" von combit CRM.
    /// </summary>
    /// <param name="windowTitle">Der Titel des Dialogs.</param>
    /// <param name="filterStatementFile">Pfad zur Datei, wo der Filter gespeichert werden soll oder in der bereits ein gestatteter Filter steht.</param>
    /// <param name="disableAskString">True, falls die Abfrage der Filterbezeichnung beim Sichern deaktiviert sein soll.</param>
    /// <param name="parentHandle">Das Windows-Handle des Parent-Fensters (kann auch 0 sein).</param>
    /// <returns>Der neue Filter oder ein leerer String falls der Dialog abgebrochen wurde.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResultExt<string>> DialogFilterGeneral(string windowTitle, string filterStatementFile, bool disableAskString = false, int parentHandle = 0)
    {
        string returnValue = InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString, parentHandle);
        if (string.Equals(returnValue, "$CANCEL$", StringComparison.CurrentCultureIgnoreCase))
        {
            return new CRMDialogResultExt<string>(true, string.Empty);
        }
        else if (returnValue.StartsWith("$ERROR$", StringComparison.CurrentCultureIgnoreCase))
        {
            // As in DialogFilterAssistant, the host's error text is replaced by a fixed message.
            return new CRMDialogResultExt<string>(false, "Es ist ein Fehler aufgetreten", string.Empty);
        }

        return new CRMDialogResultExt<string>(false, returnValue);
    }

    /// <summary>
    /// DialogFilterSQLQuery öffnet den "SQL-Query" von combit CRM.
    /// </summary>
    /// <param name="windowTitle">Der Titel des Dialogs.</param>
    /// <param name="filterStatementFile">Pfad zur Datei, wo der Filter gespeichert werden soll oder in der bereits ein gestatteter Filter steht.</param>
    /// <param name="disableAskString">True, falls die Abfrage der Filterbezeichnung beim Sichern deaktiviert sein soll.</param>
    /// <param name="parentHandle">Das Windows-Handle des Parent-Fensters (kann auch 0 sein).</param>
    /// <returns>Der neue Filter oder ein leerer String falls der Dialog abgebrochen wurde.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<CRMDialogResultExt<string>> DialogFilterSQLQuery(string windowTitle, string filterStatementFile, bool disableAskString = false, int parentHandle = 0)
    {
        string returnValue = InvokeFunction<string>(windowTitle, filterStatementFile, disableAskString, parentHandle);
        if (string.Equals(returnValue, "$CANCEL$", StringComparison.CurrentCultureIgnoreCase))
        {
            return new CRMDialogResultExt<string>(true, string.Empty);
        }
        else if (returnValue.StartsWith("$ERROR$", StringComparison.CurrentCultureIgnoreCase))
        {
            // As in DialogFilterAssistant, the host's error text is replaced by a fixed message.
            return new CRMDialogResultExt<string>(false, "Es ist ein Fehler aufgetreten", string.Empty);
        }

        return new CRMDialogResultExt<string>(false, returnValue);
    }

    /// <summary>
    /// DialogSelectRecord startet den Datensatzselektionsdialog. Je nach Selektion bzw. Abbruch der Dialogs erhalten Sie einen Datensatz der Tabelle, der das RecordSet-Objekt zugrundeliegt, bzw. das leere Objekt zurück.
    /// </summary>
    /// <param name="windowTitle">Der Titel des Dialogs.</param>
    /// <param name="allowUserDefinedSortOrder">True erlaubt im Datensatzselektionsdialog das nachträgliche Ändern der Sortierung.</param>
    /// <param name="parentHandle">Das Windows-Handle des Parent-Fensters (kann auch 0 sein).</param>
    /// <returns>Ein Record-Objekt das den selektierten Datensatz bzw. ein unzugewiesenes Record-Objekt, falls der Dialog mit Abbruch beendet wurde.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, false, "Das zurückgegebene Record-Objekt wird als Referenz zurückgegeben, ein nachträgliche Aufruf von z.B. MoveNext kann das zurückgegebene Record-Objekt aktiv verändern.\nDiese Methode steht nicht zur Verfügung wenn das RecordSet per forwardOnly(`true`) erzeugt wurde.\nAb dieser Version sollte als Basis dieser Methode ein RecordSet mit der SortOrder 1 zugrundeliegen.")]
    public async Task<Record> DialogSelectRecord(string windowTitle, bool allowUserDefinedSortOrder = false, int parentHandle = 0)
    {
        // The result is not checked for cancellation here. A cancelled dialog still yields a
        // Record object, which is unassigned. From 12.0 on it may follow the cursor, so a later
        // MoveNext can change what it shows.
        return InvokeFunctionGetInstance<Record>(windowTitle, allowUserDefinedSortOrder, parentHandle);
    }

    /// <summary>
    /// DialogSelectRecordMultiple startet den Datensatzselektionsdialog. Je nach Selektion bzw. Abbruch der Dialogs erhalten Sie einen Datensatz der Tabelle, der das RecordSet-Objekt zugrundeliegt, bzw. das leere Objekt zurück.
    /// </summary>
    /// <param name="windowTitle">Der Titel des Dialogs.</param>
    /// <param name="allowUserDefinedSortOrder">True erlaubt im Datensatzselektionsdialog das nachträgliche Ändern der Sortierung.</param>
    /// <param name="parentHandle">Das Windows-Handle des Parent-Fensters (kann auch 0 sein).</param>
    /// <returns>Ein neues RecordSet- Objekt falls der Dialog erfolgreich geladen wurde, ansonsten das aktuelle RecordSet.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, false, "Diese Methode steht nicht zur Verfügung wenn das RecordSet per forwardOnly(`true`) erzeugt wurde.\nAb dieser Version sollte als Basis dieser Methode ein RecordSet mit der SortOrder 1 zugrundeliegen.")]

    public async Task<RecordSet> DialogSelectRecordMultiple(string windowTitle, bool allowUserDefinedSortOrder = false, int parentHandle = 0)
    {
        // On cancel or failure the host returns the current RecordSet rather than a new one.
        // Callers cannot tell these cases apart by type.
        return InvokeFunctionGetInstance<RecordSet>(windowTitle, allowUserDefinedSortOrder, parentHandle);
    }

    /// <summary>
    /// ExecuteInstantReportByName gibt Sofortreports auf dem definierten Ausgabemedium aus.
    /// </summary>
    /// <param name="name">Die Bezeichnung des Sofortreports der gedruckt werden soll.</param>
    /// <returns>True falls der Report erfolgreich ausgegeben wurde. Ansonsten false, wenn z.B. der Sofortreport mit dem entsprechenden Namen nicht definiert wurde.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> ExecuteInstantReportByName(string name)
    {
        return InvokeFunction<bool>(name);
    }

    /// <summary>
    /// Mit dieser Funktion ist es möglich einen oder alle Datensätze eines RecordSet-Objekts in Dateien zu exportieren bzw. die Datensätze auf Datenträger zu sichern.
    /// </summary>
    /// <param name="format">Das Format der zu exportierenden Datei. Eine Liste möglicher Exportformate finden Sie im combit CRM-Handbuch.</param>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> Export(string format)
    {
        return InvokeFunction<bool>(format);
    }

    /// <summary>
    /// FindRecordByDupeCheckCriteria sucht nach einer Dublette für den Datensatz der Tabelle, die RecordSet zugrunde liegt.
    /// </summary>
    /// <param name="recordId">Die Datensatzkennung des aktuellen Datensatzes.</param>
    /// <param name="fieldContent1">Max. acht Strings mit Dublettensuchkriterien, eine Dublette wird dabei in dem Recordset gesucht, dass das aktuelle Query um die Dublettensuchstrings erweitert.</param>
    /// <param name="fieldContent2">Max. acht Strings mit Dublettensuchkriterien, eine Dublette wird dabei in dem Recordset gesucht, dass das aktuelle Query um die Dublettensuchstrings erweitert.</param>
    /// <param name="fieldContent3">Max. acht Strings mit Dublettensuchkriterien, eine Dublette wird dabei in dem Recordset gesucht, dass das aktuelle Query um die Dublettensuchstrings erweitert.</param>
    /// <param name="fieldContent4">Max. acht Strings mit Dublettensuchkriterien, eine Dublette wird dabei in dem Recordset gesucht, dass das aktuelle Query um die Dublettensuchstrings erweitert.</param>
    /// <param name="fieldContent5">Max. acht Strings mit Dublettensuchkriterien, eine Dublette wird dabei in dem Recordset gesucht, dass das aktuelle Query um die Dublettensuchstrings erweitert.</param>
    /// <param name="fieldContent6">Max. acht Strings mit Dublettensuchkriterien, eine Dublette wird dabei in dem Recordset gesucht, dass das aktuelle Query um die Dublettensuchstrings erweitert.</param>
    /// <param name="fieldContent7">Max. acht Strings mit Dublettensuchkriterien, eine Dublette wird dabei in dem Recordset gesucht, dass das aktuelle Query um die Dublettensuchstrings erweitert.</param>
    /// <param name="fieldContent8">Max. acht Strings mit Dublettensuchkriterien, eine Dublette wird dabei in dem Recordset gesucht, dass das aktuelle Query um die Dublettensuchstrings erweitert.</param>
    /// <param name="useCurrentQuery">True falls der Filter auf das aktuelle Query angewendet werden soll.</param>
    /// <returns>True falls Dublette gefunden wurde.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> FindRecordByDupeCheckCriteria(string recordId, string fieldContent1, string fieldContent2 = null, string fieldContent3 = null, string fieldContent4 = null, string fieldContent5 = null, string fieldContent6 = null, string fieldContent7 = null, string fieldContent8 = null, bool useCurrentQuery = false)
    {
        // All eight criteria slots are always sent, with unused ones as null, because the host
        // takes a fixed list of positional arguments. useCurrentQuery must stay in the tenth
        // position.
        return InvokeFunction<bool>(recordId, fieldContent1, fieldContent2, fieldContent3, fieldContent4, fieldContent5, fieldContent6, fieldContent7, fieldContent8, useCurrentQuery);
    }

    /// <summary>
    /// FindRecordByEmail sucht nach einem Datensatz der E-Mail-Adresse.
    /// </summary>
    /// <param name="email">Die zu suchende E-Mail-Adresse.</param>
    /// <param name="reduceEmail">True falls Suchanfrage ohne "Domain-Erweiterungen" erfolgen soll, z.B. der "com"-Teil der E-Mail-Adresse.</param>
    /// <param name="useCurrentQuery">True falls der Filter auf das aktuelle Query angewendet werden soll.</param>
    /// <returns>True falls der Datensatzzeiger positioniert wurde, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> FindRecordByEmail(string email, bool reduceEmail, bool useCurrentQuery = false)
    {
        return InvokeFunction<bool>(email, reduceEmail, useCurrentQuery);
    }

    /// <summary>
    /// FindRecordByPhoneNumber sucht nach einem Datensatz der Telefonnummer.
    /// </summary>
    /// <param name="phoneNumber">Die zu suchende Telefonnummer.</param>
    /// <param name="reducePhoneNumber">True falls Suchanfrage ohne "Ländervorwahl" erfolgen soll, falls eine Ländervorwahl erkannt wird. Das Äquivalent zur Länder- bzw. Ortsvorwahl wird ggf. durch ein Prozentzeichen % ersetzt.</param>
    /// <param name="useCurrentQuery">True falls der Filter auf das aktuelle Query angewendet werden soll.</param>
    /// <returns>True falls der Datensatzzeiger positioniert wurde, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> FindRecordByPhoneNumber(string phoneNumber, bool reducePhoneNumber, bool useCurrentQuery = false)
    {
        return InvokeFunction<bool>(phoneNumber, reducePhoneNumber, useCurrentQuery);
    }

    /// <summary>
    /// Mit dieser Funktion ist es möglich einen Datensatz oder Datensätze in ein RecordSet-Objekt zu importieren. Falls in Beziehung stehende FremdTabellen zu importieren sind, so ist   BulkInsert/Import/* dafür einzustellen  
    /// </summary>
    /// <param name="format">Das Format der zu importierenden Datei. Eine Liste möglicher Importformate finden Sie im combit CRM-Handbuch.</param>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> Import(string format)
    {
        return InvokeFunction<bool>(format);
    }

    /// <summary>
    /// MoveFirst setzt den Datensatzzeiger auf den ersten Datensatz im aktuellen RecordSet.
    /// </summary>
    /// <returns>True, falls der Datensatzzeiger positioniert werden konnte, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> MoveFirst()
    {
        // All Move methods share the one cursor that CurrentRecord, the enumerator and the dialogs
        // also use.
        return InvokeFunctionNoParam<bool>();
    }

    /// <summary>
    /// MoveLast setzt den Datensatzzeiger im RecordSet auf den letzten Datensatz.
    /// </summary>
    /// <returns>True, falls der Datensatzzeiger positioniert werden konnte, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, false, "Diese Methode steht nicht zur Verfügung wenn das RecordSet per forwardOnly(`true`) erzeugt wurde.")]
    public async Task<bool> MoveLast()
    {
        // From 12.0 on, this is not available on a forward-only RecordSet, per the CRM12Version
        // note.
        return InvokeFunctionNoParam<bool>();
    }

    /// <summary>
    /// MoveNext setzt den Datensatzzeiger vom aktuellen RecordSet auf den nachfolgenden Datensatz.
    /// </summary>
    /// <returns>True, falls der Datensatzzeiger positioniert werden konnte, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> MoveNext()
    {
        // False means the cursor could not move, for example past the last record. The enumerator
        // relies on this to stop.
        return InvokeFunctionNoParam<bool>();
    }

    /// <summary>
    /// MovePrevious setzt den Datensatzzeiger vom aktuellen RecordSet auf den vorhergehenden Datensatz.
    /// </summary>
    /// <returns>True, falls der Datensatzzeiger positioniert werden konnte, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, false, "Diese Methode steht nicht zur Verfügung wenn das RecordSet per forwardOnly(`true`) erzeugt wurde.")]
    public async Task<bool> MovePrevious()
    {
        // From 12.0 on, this is not available on a forward-only RecordSet, per the CRM12Version
        // note.
        return InvokeFunctionNoParam<bool>();
    }

    /// <summary>
    /// NewRecord liefert ein Record-Objekt für den Zugriff auf einen neuen Datensatz im aktuellen RecordSet. Dieser Member entspricht dem Versand boAppend in den CRMSEQ- bzw. CRMLINK-Funktionen. NewRecord bewegt jedoch - im Unterschied zur  CRMLINK-Funktion - den Datensatzzeiger nicht auf den neuen Datensatz. Wenn Sie nach dem Zuweisungsprozess auf den neuen Datensatz zeigen wollen, muss der Programmierer das RecordSet-Objekt explizit mit MoveLast auf den letzten Datensatz setzen.
    /// </summary>
    /// <returns>Ein neues Record-Objekt.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<Record> NewRecord()
    {
        // The cursor is not moved to the new record. Call MoveLast to reach it.
        return InvokeFunctionNoParamGetInstance<Record>();
    }

    /// <summary>
    /// PrintCard erstellt eine Karteikarte. Fortschrittsbalken hinzugefügt bei combit CRM ACD 2008 und combit CRM Extended.
    /// <para>Der Docking-Dialog kann für benutzerdefinierte Zwecke, wie Statistiken, erweitert werden.</para>
    /// </summary>
    /// <param name="media">Das gewünschte Ausgabemedium.</param>
    /// <param name="fileName">Der Dateiname, entweder Layout- oder Ausgabedateiname ohne Erweiterung und ohne Pfad, je nach Wert des Parameters media. Wurde media der Wert OutputMediumFile zugewiesen, so ist dies der Ausgabedateiname, ansonsten der Layoutdateiname. Ist der abgelegte Pfad für die Vorlagen der CFD-Datei bzw. der angegebene Exportpfad ungültig, so gilt das Benutzerverzeichnis für "CRM_DATA". Der Slash "/" ist für eine hierarchische Organisation unter Unterverzeichnisse des Benutzerverzeichnisses "CRM_DATA" zulässig. Die Administration von Vorlagen ist als optionale Abhängigkeit realisiert. Falls das Programm einen solchen Mechanismus unterstützt und eine Vorlagenbezeichnung aufgrund dessen nicht als Dateiname, sondern intern aufgelöst wird, wird für jede Karteikarte jeder Datensatz einzeln adressiert.</param>
    /// <param name="silent">Es werden keine Dialoge zur Ausgabe von Karteikarten angezeigt, falls der Wert auf true gesetzt wird.</param>
    /// <param name="range">Falls der Wert von range true ist, werden die Karteikarten nur dann gedruckt, falls mehrere zur Auswahl stehen. Ansonsten, d.h. Wert von range ist false, werden die Karteikarten auf dem definierten Ausgabemedium in jedem Fall ausgeführt.</param>
    /// <param name="outputFileName">Ausgabedateiname der Karteikarte. Je nach Wert des Parameters media, das immer der Wert OutputMediumFile zugewiesen wird, entsteht jeweils eine eigene Karteikarte. Ist der angegebene Pfad für die Vorlagen untergeordnet, so wird das Benutzerverzeichnis verwendet.</param>
    /// <param name="useModalPreviewWindow">Anzeige einer modalen Vorschau der Karteikarte in Entwurfsqualität. Wenn dieser Parameter nicht auf false gesetzt wird, kann ebenfalls mit theApp.PrintPreviewFastText eine Vorschau in Entwurfsqualität gefordert werden.</param>
    /// <param name="exportOptions">Exportoptionen zur Erzeugung des Ausgabemediums. Durch Verwendung der Funktion kann systemweit Einfluss auf den Erstellungsprozess der Exportdatei genommen werden. Wenn diese Funktion nicht aufgerufen wird, werden die im Vorlagenarchiv oder von der letzten Benutzung verwendeten Optionen verwendet.</param>
    /// <returns>True falls alle Karteikarten erfolgreich ausgegeben wurden. Ansonsten, falls z.B. eine Karteikarte nicht definiert wurde, false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> PrintCard(PrintOutputMedia media, string fileName, bool silent, bool range, string outputFileName = "", bool useModalPreviewWindow = true, string exportOptions = "")
    {
        // The media key and the export options travel in one argument as "<key>:<options>". Blank
        // or whitespace-only options are dropped, so only the bare key is sent. The options are
        // never passed as a separate argument.
        string outputMedia = media.key;
        if (!string.IsNullOrWhiteSpace(exportOptions))
        {
            outputMedia += $":{exportOptions}";
        }
        // Argument order must match the host's method. The composed media string goes first and
        // the preview flag last.
        return InvokeFunction<bool>(outputMedia, fileName, silent, range, outputFileName, useModalPreviewWindow);
    }

    /// <summary>
    /// PrintLabel erstellt ein Etikett. Fortschrittsbalken hinzugefügt bei combit CRM ACD 2008 und combit CRM Extended.
    /// </summary>
    /// <param name="media">Das gewünschte Ausgabemedium.</param>
    /// <param name="fileName">Der Dateiname, entweder Layout- oder Ausgabedateiname ohne Erweiterung und ohne Pfad, je nach Wert des Parameters media. Wurde media der Wert OutputMediumFile zugewiesen, so ist dies der Ausgabedateiname, ansonsten der Layoutdateiname. Ist der abgelegte Pfad für die Vorlagen der CFD-Datei bzw. der angegebene Exportpfad ungültig, so gilt das Benutzerverzeichnis für "CRM_DATA". Der Slash "/" ist für eine hierarchische Organisation unter Unterverzeichnisse des Benutzerverzeichnisses "CRM_DATA" zulässig. Die Administration von Vorlagen ist als optionale Abhängigkeit realisiert. Falls das Programm einen solchen Mechanismus unterstützt und eine Vorlagenbezeichnung aufgrund dessen nicht als Dateiname, sondern intern aufgelöst wird, wird für jede Karteikarte jeder Datensatz einzeln adressiert.</param>
    /// <param name="silent">Es werden keine Dialoge zur Ausgabe von Etiketten angezeigt, falls der Wert auf true gesetzt wird.</param>
    /// <param name="range">Falls der Wert von range true ist, werden die Etiketten nur dann gedruckt, falls mehrere zur Auswahl stehen. Ansonsten, d.h. Wert von range ist false, werden die Etiketten auf dem definierten Ausgabemedium in jedem Fall ausgeführt.</param>
    /// <param name="outputFileName">Ausgabedateiname der Karteikarte. Je nach Wert des Parameters media, das immer der Wert OutputMediumFile zugewiesen wird, entsteht jeweils eine eigene Karteikarte. Ist der angegebene Pfad für die Vorlagen untergeordnet, so wird das Benutzerverzeichnis verwendet.</param>
    /// <param name="useModalPreviewWindow">Anzeige einer modalen Vorschau des Etiketts in Entwurfsqualität. Wenn dieser Parameter nicht auf false gesetzt wird, kann ebenfalls mit theApp.PrintPreviewFastText eine Vorschau in Entwurfsqualität gefordert werden.</param>
    /// <param name="exportOptions">Exportoptionen zur Erzeugung des Ausgabemediums. Durch Verwendung der Funktion kann systemweit Einfluss auf den Erstellungsprozess der Exportdatei genommen werden. Wenn diese Funktion nicht aufgerufen wird, werden die im Vorlagenarchiv oder von der letzten Benutzung verwendeten Optionen verwendet.</param>
    /// <returns>True falls alle Etiketten erfolgreich ausgegeben wurden. Ansonsten, falls z.B. ein Etikett nicht definiert wurde, false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> PrintLabel(PrintOutputMedia media, string fileName, bool silent, bool range, string outputFileName = "", bool useModalPreviewWindow = true, string exportOptions = "")
    {
        // Composed the same way as in PrintCard: the key alone, or the key followed by ":" and the
        // options when they are not blank.
        string outputMedia = media.key;
        if (!string.IsNullOrWhiteSpace(exportOptions))
        {
            outputMedia += $":{exportOptions}";
        }
        return InvokeFunction<bool>(outputMedia, fileName, silent, range, outputFileName, useModalPreviewWindow);
    }

    /// <summary>
    /// PrintReport erstellt einen Serienbrief. Fortschrittsbalken hinzugefügt bei combit CRM ACD 2008 und combit CRM Extended.
    /// </summary>
    /// <param name="media">Das gewünschte Ausgabemedium.</param>
    /// <param name="fileName">Der Dateiname, entweder Layout- oder Ausgabedateiname ohne Erweiterung und ohne Pfad, je nach Wert des Parameters media. Wurde media der Wert OutputMediumFile zugewiesen, so ist dies der Ausgabedateiname, ansonsten der Layoutdateiname. Ist der abgelegte Pfad für die Vorlagen der CFD-Datei bzw. der angegebene Exportpfad ungültig, so gilt das Benutzerverzeichnis für "CRM_DATA". Der Slash "/" ist für eine hierarchische Organisation unter Unterverzeichnisse des Benutzerverzeichnisses "CRM_DATA" zulässig. Die Administration von Vorlagen ist als optionale Abhängigkeit realisiert. Falls das Programm einen solchen Mechanismus unterstützt und eine Vorlagenbezeichnung aufgrund dessen nicht als Dateiname, sondern intern aufgelöst wird, wird für jede Karteikarte jeder Datensatz einzeln adressiert.</param>
    /// <param name="silent">Es werden keine Dialoge zur Ausgabe von Serienbriefen angezeigt, falls der Wert auf true gesetzt wird.</param>
    /// <param name="range">Falls der Wert von range true ist, werden die Serienbriefe nur dann gedruckt, falls mehrere zur Auswahl stehen. Ansonsten, d.h. Wert von range ist false, werden die Serienbriefe auf dem definierten Ausgabemedium in jedem Fall ausgeführt.</param>
    /// <param name="outputFileName">Ausgabedateiname der Karteikarte. Je nach Wert des Parameters media, das immer der Wert OutputMediumFile zugewiesen wird, entsteht jeweils eine eigene Karteikarte. Ist der angegebene Pfad für die Vorlagen untergeordnet, so wird das Benutzerverzeichnis verwendet.</param>
    /// <param name="useModalPreviewWindow">Anzeige einer modalen Vorschau des Briefs in Entwurfsqualität. Wenn dieser Parameter nicht auf false gesetzt wird, kann ebenfalls mit theApp.PrintPreviewFastText eine Vorschau in Entwurfsqualität gefordert werden.</param>
    /// <param name="exportOptions">Exportoptionen zur Erzeugung des Ausgabemediums. Durch Verwendung der Funktion kann systemweit Einfluss auf den Erstellungsprozess der Exportdatei genommen werden. Wenn diese Funktion nicht aufgerufen wird, werden die im Vorlagenarchiv oder von der letzten Benutzung verwendeten Optionen verwendet.</param>
    /// <returns>True falls alle Serienbriefe erfolgreich ausgegeben wurden. Ansonsten, falls z.B. ein Serienbrief nicht definiert wurde, false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> PrintReport(PrintOutputMedia media, string fileName, bool silent, bool range, string outputFileName = "", bool useModalPreviewWindow = true, string exportOptions = "")
    {
        // Composed the same way as in PrintCard: the key alone, or the key followed by ":" and the
        // options when they are not blank.
        string outputMedia = media.key;
        if (!string.IsNullOrWhiteSpace(exportOptions))
        {
            outputMedia += $":{exportOptions}";
        }
        return InvokeFunction<bool>(outputMedia, fileName, silent, range, outputFileName, useModalPreviewWindow);
    }

    /// <summary>
    /// RecCountWithoutGeoCoordinates zählt die Datensätze, die sich aktuell im RecordSet-Objekt befinden, also primär vom eingestellten Filter bzw. den darin enthaltenen Datensätzen abhängen.
    /// </summary>
    /// <param name="aliasName">Optional die mit SetFilterByGeo verwendete Alias-Bezeichnung, die dem Adress-Alias-Namen SYS_GEO_ORIGINAL_ADDRESS entspricht bzw. der Alias-Bezeichnung der ersten Adressen-Verknüpfung des Datensatzsilos.</param>
    /// <returns>Die Anzahl der ungeocodierten Datensätze.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<int> RecCountWithoutGeoCoordinates(string aliasName)
    {
        return InvokeFunction<int>(aliasName);
    }

    /// <summary>
    /// Die Methode RelationalAppend ermöglicht die Definition von designierten FremdDatensätzen. RelationalAppend entspricht innerhalb von CRMSEQ bzw. CRMLINK dem Versand boAppendwRelitem und erlaubt so komfortablere Suchen und Beziehungszuweisungen als über die Eigenschaften der Record-Klasse möglich.
    /// <para>Die Konfiguration bzw. Festlegung der Tabelle für den aktuellen Datensatz, für die die Member wiederum zur Anwendung kommen, geschieht mit der Methode RelationalAppend. Nachdem die gewünschte Anzahl an Beziehungen definiert bzw. designiert wurde, kann mit theApp.RecordSet. NewRecord der neue Datensatz geöffnet und zuletzt die Tabelle bzw. die Beziehungen positioniert werden.</para>
    /// </summary>
    /// <param name="name">Der Name der Relation. Sie entspricht der Alias-Bezeichnung beispielsweise in den MultiEditors oder den KOI-Klauseln.</param>
    /// <returns>True bei erfolgreicher Zuweisung.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> RelationalAppend(string name)
    {
        return InvokeFunction<bool>(name);
    }

    /// <summary>
    /// Die Methode RelationalAppendDirect ermöglicht die Definition von designierten FremdDatensätzen. RelationalAppendDirect entspricht innerhalb von CRMSEQ bzw. zur Laufzeit mit CRMLINK dem Versand boAppendwRelitem.
    /// <para>Die Konfiguration bzw. Festlegung der Tabelle für den aktuellen Datensatz, für die die Member wiederum zur Anwendung kommen, geschieht mit der Methode RelationalAppendDirect. Nachdem die gewünschte Anzahl an Beziehungen definiert bzw. designiert wurde, kann mit theApp.RecordSet. NewRecord der neue Datensatz geöffnet und zuletzt die Tabelle bzw. die Beziehungen positioniert werden.</para>
    /// </summary>
    /// <param name="relation">Die verwendete Relation.</param>
    /// <param name="parameter">Ausgabe des Methodenerfolgs bzw. der Rückgabe.</param>
    /// <returns>True bei erfolgreicher Zuweisung.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> RelationalAppendDirect(Relation relation, string parameter)
    {
        // The host receives the raw COM object held by the Relation wrapper, not the wrapper
        // itself. A relation not derived from COMInstanceObjectBase fails the cast with
        // InvalidCastException. A null relation fails when COMInstance is read.
        return InvokeFunction<bool>(((COMInstanceObjectBase)relation).COMInstance, parameter);
    }

    /// <summary>
    /// SendBulkMail erzeugt Bulk-E-Mail Nachrichten auf Basis des definierten Serienbriefs.
    /// </summary>
    /// <param name="templatePath">Pfad zum zu verwendeten Serienbrief (incl. Dateiname).</param>
    /// <param name="errorTagFilePath">Pfad zur Datei in welche fehlerhafte Prüfsummen des Serienbriefs geschrieben werden (incl. Dateiname).</param>
    /// <param name="silent">true falls Dialoge während der Ausgabe unterdrückt werden sollen.</param>
    /// <param name="mailsSentTagFilePath">Pfad zur Datei in welche die versendeten E-Mails als TAG-Datei geschrieben werden (incl. Dateiname).</param>
    /// <param name="files">Liste von Dateien welche an die E-Mails angehängt werden.</param>
    /// <param name="showDialog">true falls ein Dialog mit dem weiteren Ablauf der Bearbeitung angezeigt werden soll.</param>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, false, "Diese Methode steht nicht zur Verfügung wenn das RecordSet per forwardOnly(`true`) erzeugt wurde.")]
    public async Task<bool> SendBulkMail(string templatePath, string errorTagFilePath, bool silent = false, string mailsSentTagFilePath = "", [SDKParam(typeof(string[]))] IList files = null, bool showDialog = false)
    {
        // The host takes attachments as one string separated by ";". For example, "a.pdf" and
        // "b.txt" become "a.pdf;b.txt". A null list is sent as null, while an empty list becomes
        // an empty string. A semicolon inside a path cannot be told apart from the separator.
        string fileList = files == null ? null : string.Join(";", files.ToArray<string>());
        return InvokeFunction<bool>(templatePath, errorTagFilePath, silent, mailsSentTagFilePath, fileList, showDialog);
    }

    /// <summary>
    /// SendMailDialog startet den Dialog "E-Mail Versand" um eine E-Mail zu versenden.
    /// </summary>
    /// <param name="emailAddress">Empfänger.</param>
    /// <param name="subject">Betreff.</param>
    /// <param name="content">Nachrichtentext.</param>
    /// <param name="files">Anzuhängende Datei(en).</param>
    /// <returns>True, falls der Versand erfolgreich ausgelöst wurde oder der Dialog mit Abbruch beendet wurde, ansonsten false.</returns>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SendMailDialog(string emailAddress, string subject, string content, [SDKParam(typeof(string[]))] IList files = null)
    {
        // Same attachment joining as in SendBulkMail: a null list gives null, otherwise the paths
        // are joined with ";".
        string fileList = files == null ? null : string.Join(";", files.ToArray<string>());
        return InvokeFunction<bool>(emailAddress, subject, content, fileList);
    }

    /// <summary>
    /// SendMailDialog startet den Dialog "E-Mail Versand" um eine E-Mail zu versenden.
    /// </summary>
    /// <param name="subject">Betreff.</param>
    /// <param name="content">Nachrichtentext.</param>
    /// <param name="toEmailAddresses">Empfänger.</param>
    /// <param name="ccEmailAddresses">Empfänger als CC.</param>
    /// <param name="bccEmailAddresses">Empfänger als BCC.</param>
    /// <param name="files">Anzuhängende Datei(en).</param>
    /// <returns>True, falls der Versand erfolgreich ausgelöst wurde oder der Dialog mit Abbruch beendet wurde, ansonsten false.</returns>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(4, true)]
    public async Task<bool> SendMailDialog(string subject, string content, [SDKParam(typeof(string[]))] IList toEmailAddresses = null, [SDKParam(typeof(string[]))] IList ccEmailAddresses = null, [SDKParam(typeof(string[]))] IList bccEmailAddresses = null, [SDKParam(typeof(string[]))] IList files = null)
    {
        // The version check comes before any argument is built, matching the CRM12Version(4, true)
        // attribute on this overload. The older overload above has no such check.
        this.InternalVersion.GuardMethod(12, 4);
        string fileList = files == null ? null : string.Join(";", files.ToArray<string>());
        var emailAddressBuilder = new StringBuilder();
        // To, CC and BCC addresses are written into one string, always in that order. Each group
        // is marked with its prefix "TO:", "CC:" or "BCC:"; the separators between addresses are
        // up to MailAddressHelper.
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, toEmailAddresses.ToArray<string>(), "TO:");
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, ccEmailAddresses.ToArray<string>(), "CC:");
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, bccEmailAddresses.ToArray<string>(), "BCC:");

        // The combined address string takes the first argument slot, the same slot where the older
        // overload sends a single plain address.
        return InvokeFunction<bool>(emailAddressBuilder.ToString(), subject, content, fileList);
    }

    /// <summary>
    /// SendMAPIMail versendet die übergebene E-Mail per MAPI.
    /// </summary>
    /// <param name="subject">Betreff.</param>
    /// <param name="content">Nachrichtentext.</param>
    /// <param name="toEmailAddresses">Optionale Empfänger.</param>
    /// <param name="ccEmailAddresses">Optionale Empfänger als CC.</param>
    /// <param name="bccEmailAddresses">Optionale Empfänger als BCC.</param>
    /// <param name="files">Optionale Anzuhängende Datei(en).</param>
    /// <param name="showDialog">true falls der Versand-Dialog angezeigt werden soll.</param>
    /// <returns>True, falls der Versand erfolgreich ausgelöst wurde oder der Dialog mit Abbruch beendet wurde, ansonsten false.</returns>
    [Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SendMAPIMail(string subject, string content, [SDKParam(typeof(string[]))] IList toEmailAddresses = null, [SDKParam(typeof(string[]))] IList ccEmailAddresses = null, [SDKParam(typeof(string[]))] IList bccEmailAddresses = null, [SDKParam(typeof(string[]))] IList files = null, bool showDialog = true)
    {
        // Built like the SendMailDialog overload for 12.4: joined attachments plus one prefixed
        // address string. This method has no version check, and its dialog is shown by default.
        string fileList = files == null ? null : string.Join(";", files.ToArray<string>());
        var emailAddressBuilder = new StringBuilder();
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, toEmailAddresses.ToArray<string>(), "TO:");
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, ccEmailAddresses.ToArray<string>(), "CC:");
        MailAddressHelper.AddMailAddressesToStringBuilder(emailAddressBuilder, bccEmailAddresses.ToArray<string>(), "BCC:");

        // showDialog is the fifth argument, after the attachment list. Keep this order in step
        // with the host's method.
        return InvokeFunction<bool>(emailAddressBuilder.ToString(), subject, content, fileList, showDialog);
    }

    /// <summary>
    /// SetFilter definiert ein Datensatzsilo mit einem bestimmte Datensätze festlegenden Filter. Wenn der Wert useCurrentQuery true ist, wird der aktuelle Filter auf den neuen Filterstring angewendet.
    /// </summary>
    /// <param name="filter">Aufbau des Parameters filter:  
    /// &lt;ALIAS&gt;.&lt;BASE_FIELD&gt;&lt;COMPARE&gt;&lt;CONTENT&gt;|&lt;ALIAS&gt;.&lt;BASE_FIELD&gt;&lt;COMPARE&gt;&lt;CONTENT&gt;…  
    /// ALIAS ist die Alias-Bezeichnung der Tabelle innerhalb des Datensatzsilos, wobei main für die Haupttabelle steht. Die anderen Aliasbezeichnungen können auf der Workband-Seite "Beziehungen" definiert werden. BASE_FIELD ist die Feldbezeichnung der Tabelle bzw. des Alias. COMPARE kann einer der folgenden Operatoren sein: =, -=, ->, &lt;-, &gt; oder &lt; . CONTENT ist der Suchwert. Es sind Abfragen auf mehreren Tabellen bzw. mehreren Spalten möglich, die durch „|“ verknüpft werden. Sollen Suchkriterien innerhalb eines einzelnen Parameters UND-verknüpft werden, so ist der Delimiter „ &amp;&amp; “ zu verwenden.  
    ///  
    /// Wird innerhalb von filter als Feldbezeichnung das Zeichen ::, gefolgt von einem gültigem Dynaset-Feld, angegeben, so referenziert der Wert von CONTENT direkt auf den Wert einer Dynaset-Spalte.  
    /// Hinweis: MultiSELECT-Felder werden analog ihren korrespondierenden Feldern abgefragt.  
    /// Damit wurde sichergestellt, dass die alte 'Filterfunktion von CRM' abwärtskompatibel bleibt.
    /// </param>
    /// <param name="useCurrentQuery">true falls der Filter auf das aktuelle Query angewendet werden soll.</param>
    /// <returns>True, falls der Filter gesetzt werden konnte.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SetFilter(string filter, bool useCurrentQuery = false)
    {
        return InvokeFunction<bool>(filter, useCurrentQuery);
    }

    /// <summary>
    /// SetFilterByGeo definiert ein Datensatzsilo mit einem bestimmte Datensätze festlegenden Geo-Filter. Wenn der Wert useCurrentQuery true ist, wird der aktuelle Filter auf den neuen Filterstring angewendet.
    /// </summary>
    /// <param name="filterType">Nach welchem geografischen Kriterium der Datensatzsilo aufgebaut wird.</param>
    /// <param name="filterOperation">Definiert den logischen Operator für die Verknüpfung mit eventuellen vorhergehenden Filteranweisungen.</param>
    /// <param name="notGeocodedRecordAction">Legt die Aktion fest für Datensätze ohne Geokoordinaten.</param>
    /// <param name="multipleResultAction">Legt die Aktion fest, wenn mehrere Ergebnisse per Distanzkriterium gefunden werden.</param>
    /// <param name="aliasName">Alias-Bezeichnung der Datensatzsilotabelle, wobei main für die Haupttabelle (Datenbanktyp Campaign) steht. Die anderen Aliasbezeichnungen können auf der Workband-Seite "Beziehungen" definiert werden.</param>
    /// <param name="address">Die Adresse oder Straße mit Hausnummer zur Geocodierung bzw. Distanzfilterung.</param>
    /// <param name="distance">Falls als filterType der Wert FilterRecordIdenticalOrInDistanceOf definiert wurde, ist die Ortung des Filters zusätzlich zur Aufnahme in den Datensatzsilo auszuweiten, also die Distanz. Ansonsten muss der Wert 0 eingestellt werden.</param>
    /// <param name="useCurrentQuery">True falls der Filter auf das aktuelle Query angewendet werden soll.</param>
    /// <returns>True falls der Filter gesetzt werden konnte.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SetFilterByGeo(GeoFilterType filterType, GeoFilterOperation filterOperation, NotGeocodedRecordAction notGeocodedRecordAction, GeoMultipleResultAction multipleResultAction, string aliasName, string address, int distance, bool useCurrentQuery = false)
    {
        // The four enumeration-like arguments are sent by their id, and a null one throws before
        // the call. Per the parameter notes, distance must be 0 unless the distance filter type is
        // used. It is passed through unchecked.
        return InvokeFunction<bool>(filterType.id, filterOperation.id, notGeocodedRecordAction.id, multipleResultAction.id, aliasName, address, distance, useCurrentQuery);
    }

    /// <summary>
    /// SetFilterByName definiert ein Datensatzsilo mit einem bestimmte Datensätze festlegenden, gespeicherten Filter.
    /// </summary>
    /// <param name="name">Die Bezeichnung des Query.</param>
    /// <param name="useCurrentQuery">True falls der Filter auf das aktuelle Query angewendet werden soll.</param>
    /// <returns>True falls der Filter gesetzt werden konnte.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SetFilterByName(string name, bool useCurrentQuery = false)
    {
        return InvokeFunction<bool>(name, useCurrentQuery);
    }

    /// <summary>
    /// SetFilterByPrimaryKey definiert ein Datensatzsilo mit, das bestimmte Datensätze nach Primärschlüsseln festlegt.
    /// </summary>
    /// <param name="primaryKeyContent">Primärschlüssel.</param>
    /// <returns>True falls der Filter gesetzt werden konnte, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SetFilterByPrimaryKey(string primaryKeyContent)
    {
        return InvokeFunction<bool>(primaryKeyContent);
    }

    /// <summary>
    /// SetFilterDirectSQL definiert ein Datensatzsilo mit, das bestimmte Datensätze mit einem SQL festlegt.
    /// </summary>
    /// <param name="sqlQuery">Der SQL-Ausdruck.</param>
    /// <param name="useCurrentQuery">True falls der Filter auf das aktuelle Query angewendet werden soll.</param>
    /// <returns>True falls der Filter gesetzt werden konnte, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> SetFilterDirectSQL(string sqlQuery, bool useCurrentQuery = false)
    {
        return InvokeFunction<bool>(sqlQuery, useCurrentQuery);
    }

    /// <summary>
    /// SetFilterDynamic definiert ein Datensatzsilo mit einem bestimmte Datensätze festlegenden Filter, abhängig vom gewählten RecordSetFilterType. Wenn der Wert useCurrentQuery true ist, wird der aktuelle Filter auf den neuen Filterstring angewendet.
    /// </summary>
    /// <param name="type">Typ des Datensatzsiloprozesses.</param>
    /// <param name="filter">Aufbau des Parameters filter, abhängig von dem verwendeten CRMSQKind/RecordSetFilterType.  
    /// Bei dem CRMSQKind/RecordSetFilterType SetFilter ist der Aufbau:  
    /// &lt;ALIAS&gt;.&lt;BASE_FIELD&gt;&lt;COMPARE&gt;&lt;CONTENT&gt;|&lt;ALIAS&gt;.&lt;BASE_FIELD&gt;&lt;COMPARE&gt;&lt;CONTENT&gt;…  
    /// ALIAS ist die Alias-Bezeichnung der Tabelle innerhalb des Datensatzsilos, wobei main für die Haupttabelle steht. Die anderen Aliasbezeichnungen können auf der Workband-Seite "Beziehungen" definiert werden. BASE_FIELD ist die Feldbezeichnung der Tabelle bzw. des Alias. COMPARE kann einer der folgenden Operatoren sein: =, -=, ->, &lt;-, &gt; oder &lt; . CONTENT ist der Suchwert. Es sind Abfragen auf mehreren Tabellen bzw. mehreren Spalten möglich, die durch „|“ verknüpft werden. Sollen Suchkriterien innerhalb eines einzelnen Parameters UND-verknüpft werden, so ist der Delimiter „ &amp;&amp; “ zu verwenden.
    /// <para>Wird innerhalb von filter als Feldbezeichnung das Zeichen ::, gefolgt von einem gültigem Dynaset-Feld, angegeben, so referenziert der Wert von CONTENT direkt auf den Wert einer Dynaset-Spalte. Hinweis: MultiSELECT-Felder werden analog ihren korrespondierenden Feldern abgefragt. Damit wurde sichergestellt, dass die alte 'Filterfunktion von CRM' abwärtskompatibel bleibt.</para>
    /// <para>Bei dem CRMSQKind/RecordSetFilterType SetFilterByPrimaryKey ist der Aufbau: &lt;PRIMARY KEY CONTENT&gt;, z.B. SetFilterByPrimaryKey("Mustermann#1#B5B5E5D58415C47AFC0CE36FC04F5ED3"); wählt alle Haupttabellen-Datensätze aus, die zum Kunden Mustermann, mit der Datensatzkennung 1 und in der Benutzergruppe B5B5E5D58415C47AFC0CE36FC04F5ED3 gehören.</para>
    /// <para>Bei dem CRMSQKind/RecordSetFilterType SetFilterByName ist der Aufbau: &lt;Bezeichnung der Datenbank&gt;, z.B. SetFilterByName("DummiesBase"); wählt alle Haupttabellen-Datensätze aus, die in der lokalen Benutzergruppendatenbank die Bezeichnung 'SampleBase' haben.</para>
    /// <para>Bei dem CRMSQKind/RecordSetFilterType SetFilterDirectSQL ist der Aufbau: &lt;SQL-Ausdruck&gt; der gesamte Filterrumpf, z.B. SetFilterDirectSQL("SELECT ARTICLE FROM ART");, wählt alle Haupttabellen-Datensätze von der angegebenen 'ART'-Artikeltabelle aus.</para>
    /// </param>
    /// <param name="useCurrentQuery">True falls der Filter auf das aktuelle Query angewendet werden soll.</param>
    /// <returns>True falls der Filter gesetzt werden konnte, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    [CRM12Version(0, false, "Verhaltensänderung. Die Sortierung wird ab dieser Version direkt im SQL ausgeführt und löst keine erneute Datenbankabfrage mehr aus.")]
    public async Task<bool> SetFilterDynamic(RecordSetFilterType type, string filter, bool useCurrentQuery = false)
    {
        // Dispatch compares key values, not object identity, so any RecordSetFilterType instance
        // with a matching key is routed correctly. A null type throws NullReferenceException here.
        if (type.key == RecordSetFilterType.SetFilter.key)
        {
            // The awaited methods finish synchronously, so this await adds no thread switch. Their
            // exceptions surface through this method's Task.
            return await this.SetFilter(filter, useCurrentQuery);
        }
        else if(type.key == RecordSetFilterType.SetFilterByPrimaryKey.key)
        {
            // useCurrentQuery is dropped on this branch, because SetFilterByPrimaryKey always
            // filters without the current query.
            return await this.SetFilterByPrimaryKey(filter);
        }
        else if (type.key == RecordSetFilterType.SetFilterByName.key)
        {
            return await this.SetFilterByName(filter, useCurrentQuery);
        }
        else if (type.key == RecordSetFilterType.SetFilterDirectSQL.key)
        {
            return await this.SetFilterDirectSQL(filter, useCurrentQuery);
        }

        // Only the four filter types above are supported. Any other key is rejected and no COM
        // call is made.
        throw new ArgumentOutOfRangeException(nameof(type));
    }

    /// <summary>
    /// Mit dieser Methode können die geöffnete Datenbank (RecordSet-Objekt) und eine Synchronisationsdatei (Parameter format) synchronisiert werden.
    /// </summary>
    /// <param name="format">Das Format der zu synchronisierende Datei.</param>
    /// <returns>True falls der Export erfolgreich durchgeführt wurde, ansonsten false.</returns>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async Task<bool> Synchronize(string format)
    {
        return InvokeFunction<bool>(format);
    }

    /// <summary>
    /// Enumeration shares this RecordSet's single cursor. It always starts at the first record,
    /// whatever the cursor position was before. Any MoveFirst, MoveNext, MoveLast or MovePrevious
    /// called inside an await foreach shifts which record comes next, and may skip or repeat
    /// records.
    /// </summary>
    [System.Obsolete("Dieses SDK steht in Zukunft nicht mehr zur Verfügung und wurde durch combitCRM.SDK.WindowsClient bzw. combitCRM.SDK.Extended ersetzt")]
    public async IAsyncEnumerator<Record> GetAsyncEnumerator(CancellationToken cancellationToken = new CancellationToken())
    {
        // An empty set, or a host that cannot position the cursor, yields nothing. No rewind
        // follows.
        if (await this.MoveFirst())
        {
            // Cancellation is checked only before each record is read. It ends the sequence
            // quietly and does not throw OperationCanceledException, so the caller cannot tell a
            // cancelled pass from a complete one. The rewind below still runs.
            while (!cancellationToken.IsCancellationRequested)
            {
                // Each pass fetches a fresh Record for the cursor's current position. The cursor
                // moves at the next MoveNext, so read what is needed from the record before asking
                // for the next one.
                Record current = await this.CurrentRecord;
                // Execution pauses here until the consumer asks for the next item, so the cursor
                // stays on this record while the consumer works with it. MoveNext runs only when
                // the next item is requested.
                yield return current;

                // False from the host means there is no record past the current one. The loop then
                // ends normally.
                if (!await this.MoveNext())
                {
                    break;
                }
            }

            // Rewinds to the first record after a full pass or after cancellation, which is the
            // position a freshly opened RecordSet starts in. This line is not reached when the
            // consumer leaves the loop early, because disposing the iterator runs no code after a
            // yield. In that case the cursor stays on the last yielded record.
            await this.MoveFirst();
        }
    }
}
