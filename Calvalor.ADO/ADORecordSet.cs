using Calvalor.ADO.Core.Classes.Helper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Calvalor.ADO
{
    /// <summary>
    /// Kapselt den Inhalt des SQL Recordsets
    /// </summary>
    public class ADORecordSet : IEnumerable<ADORecord>, IDisposable
    {
        /// <summary>
        /// Null until rows are loaded, so every member here guards against a missing table.
        /// </summary>
        internal System.Data.DataTable InternalDataTable { get; set; }
        internal Core.ADOHelper Helper { get; set; }
        public ADOViewConfig ViewConfig 
        { 
            get
            {
                // Reading the view config may trigger a schema load through the helper.
                LoadSchemeIfNeeded();
                return this.viewConfig; 
            }
            internal set
            {
                this.viewConfig = value;
            }

        }

        private ADOViewConfig viewConfig = null;

        /// <summary>
        /// Gibt an, ob im RecordSet neue Datensätze angelegt werden dürfen
        /// </summary>
        internal bool CanAddRows { get; set; } = true;

        /// <summary>
        /// Index of the cursor into InternalDataTable.Rows; creating any ADORecord can move it.
        /// </summary>
        internal int CurrentIndex = 0;
        
        /// <summary>
        /// Gibt eine Information, ob das Schema bereits geladen wurde
        /// </summary>
        public bool SchemeLoaded { get; internal set; } = false;

        /// <summary>
        /// Gibt eine Information, ob das Schema geladen werden kann
        /// </summary>
        public bool SchemeLoadable { get; } = true;

        private readonly ADOSqlCommand sqlCommand;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse
        /// </summary>
        /// <param name="helper">Instanz des ADOHelper</param>
        /// <param name="sqlCommand">Aktueller SQL-Befehl</param>
        internal ADORecordSet(Core.ADOHelper helper, ADOSqlCommand sqlCommand)
        {
            this.Helper = helper;
            this.sqlCommand = sqlCommand;
            if(this.sqlCommand == null)
            {
                // Without a command there is nothing to read the schema from, so lazy schema
                // loading is turned off.
                SchemeLoadable = false;
            }
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der ADORecordSet-Klasse mit einer vorhandenen Helper-Instanz und einer Liste von Datenzeilen.
        /// </summary>
        /// <param name="helper">Eine Instanz des ADOHelper, die für die Datenbankinteraktion verwendet wird.</param>
        /// <param name="sqlCommand">Das SQL-Befehlsobjekt, das die Abfrage definiert.</param>
        /// <param name="dataRowList">Eine Liste von Datenzeilen, die initial in das ADORecordSet geladen werden.</param>
        /// <remarks>Dieser Konstruktor ruft den Konstruktor mit den Parametern `helper` und `sqlCommand` auf und lädt dann die übergebenen Datenzeilen in das ADORecordSet.</remarks>
        internal ADORecordSet(Core.ADOHelper helper, ADOSqlCommand sqlCommand, List<System.Data.DataRow> dataRowList) : this(helper, sqlCommand)
        {
            // With no rows the table stays null and the record set acts as empty.
            if (dataRowList == null || dataRowList.Count == 0)
                return;
            

            InternalDataTable = new System.Data.DataTable();

            var firstRow = dataRowList.ElementAtOrDefault(0);

            if (firstRow?.Table!=null)
            {
                foreach (System.Data.DataColumn col in firstRow.Table.Columns)
                {
                    // Only name and type are copied; keys, constraints and defaults of the source
                    // table are not.
                    InternalDataTable.Columns.Add(col.ColumnName, col.DataType);
                }
            }
            
            foreach (var row in dataRowList)
            {
                // Values are copied through ItemArray, so the new rows are detached from the
                // source rows and their row states.
                InternalDataTable.Rows.Add(row.ItemArray);
            }
        }

        /// <summary>
        /// Ermittelt die Anzahl der im RecordSet vorliegenden Datensätze
        /// </summary>
        public long RecCount
        {
            get
            {
                return InternalDataTable?.Rows?.Count ?? 0;
            }
        }

        /// <summary>
        /// Ermittelt den Primärschlüsselfeldnamen. Wird nach dem Öffnen sofort gesetzt
        /// </summary>
        [Obsolete("Durch PrimaryKeyFldName ersetzt",false)]
        public string PimaryKeyFldName { get { return PrimaryKeyFldName; } }

        /// <summary>
        /// Ermittelt den Primärschlüsselfeldnamen. Wird nach dem Öffnen sofort gesetzt
        /// </summary>
        public string PrimaryKeyFldName 
        {
            get
            {
                LoadSchemeIfNeeded();
                // Only the first column of a composite primary key is returned; null when no key
                // is defined.
                return (InternalDataTable?.PrimaryKey)?.ElementAtOrDefault(0)?.ColumnName;
            }
        }

        /// <summary>
        /// Liefert die Namen der Spalten, die im RecordSet enthalten sind.
        /// </summary>
        public List<string> FieldList
        {
            get
            {
                if (InternalDataTable == null || InternalDataTable.Columns.Count == 0)
                {
                    return new List<string>();
                }

                var fields = new List<string>(InternalDataTable.Columns.Count);

                foreach (System.Data.DataColumn col in InternalDataTable.Columns)
                {
                    fields.Add(col.ColumnName);
                }

                return fields;
            }
        }

        /// <summary>
        /// Gibt eine Kopie des Internen DataTables zurück
        /// </summary>
        public System.Data.DataTable DataTable
        {
            get
            {
                // A copy, so changes made to the returned table never reach this record set.
                return InternalDataTable?.Copy();
            }
        }

        /// <summary>
        /// Gibt den Datensatz zurück, auf dem der Zeiger des ADORecordSets positioniert ist. 
        /// </summary>
        public ADORecord CurrentRecord
        {
            get
            {
                // A new wrapper on each read; null when the cursor is past the end or there is no
                // table.
                return (InternalDataTable?.Rows.Count > CurrentIndex ? new ADORecord(InternalDataTable.Rows[CurrentIndex], this) : null);
            }
        }

        private void LoadSchemeIfNeeded()
        {
            if (SchemeLoadable && !SchemeLoaded)
            {
                // The helper is expected to set SchemeLoaded; until it does, every guarded access
                // calls it again.
                Helper.GetRecordSetSchema(this, InternalDataTable, sqlCommand);
            }

        }

        /// <summary>
        /// Erstellt einen neuen leeren Datensatz im ADORecordSet und liefert diesen an den Aufrufer zurück
        /// </summary>
        /// <returns>Im Fehlerfall `null`</returns>
        public ADORecord NewRecord() => CreateNewRecord(null);

        /// <summary>
        /// Erstellt einen neuen leeren Datensatz im ADORecordSet und befüllt den Datensatz mit den Werten des übergebenen Objektes. Die Eigenschaften müssen dem Typ entsprechen oder mittels Custom Attribute `ADOFldAssignmentAttribute` entsprechend angelegt werden. Zudem sollte ein geschütztes Feld in der Datenbank zum zugrunde liegenden Objekt bzw. der Eigenschaft existieren.
        /// </summary>
        /// <param name="recordBase">Das Objekt (Typ), dessen Eigenschaften auf den neuen Record übertragen werden</param>
        /// <returns>Im Fehlerfall `null`</returns>
        public ADORecord NewRecord(object recordBase) => CreateNewRecord(recordBase);


        /// <summary>
        /// Order matters: the schema must be loaded before ViewConfig and the key field can be
        /// checked.
        /// </summary>
        private ADORecord CreateNewRecord(object recordBase = null)
        {
            LoadSchemeIfNeeded();
            bool primaryKeyNotSet = false;

            if (!CanAddRows)
            {
                throw new InvalidOperationException("Das erstellen neuer Datensätze ist in diesem RecordSet nicht erlaubt!");
            }

            if(ViewConfig==null)
            {
                throw new InvalidOperationException("Das ViewConfig Objekt wurde nicht gefunden. Bitte stellen Sie sicher, dass das Schema geladen wurde!");
            }

            var row = InternalDataTable.NewRow();

            if(ViewConfig.PrimaryKeyFld==null)
            {
                throw new ArgumentException("Record Objekt konnte nicht erzeugt werden. Es wurde kein Primärschlüssel gefunden.");
            }

            // A Guid key gets a fresh value here; an int or bigint key is left for the database
            // and flagged as not set.
            if (ViewConfig.PrimaryKeyFld.DataType == typeof(Guid).FullName)
                row[ViewConfig.PrimaryKeyFld.Name] = System.Guid.NewGuid();
            else if (ViewConfig.PrimaryKeyFld.DataType == typeof(int).FullName || ViewConfig.PrimaryKeyFld.DataType == typeof(long).FullName)
            {
                primaryKeyNotSet = true;
            }
            else
            {
                throw new ArgumentException("Record Objekt konnte nicht erzeugt werden. Es werden aktuell nur Primärschlüssel von Typ Uniqueidentifier, Int, BigInt unterstüzt.");
            }

            if(recordBase!=null)
            {
                // Object values are filled in before the row is added to the table.
                FillRecordSetWithObject(row, recordBase, ref primaryKeyNotSet);
            }

            InternalDataTable.Rows.Add(row);

            // The cursor moves to the new row so CurrentRecord returns it.
            CurrentIndex = InternalDataTable.Rows.Count - 1;

            return new ADORecord(row, this, primaryKeyNotSet);
        }

        private void FillRecordSetWithObject(System.Data.DataRow row, object recordBase, ref bool primaryKeyNotSet)
        {
            foreach (var prop in recordBase.GetType().GetProperties())
            {
                // Properties marked with ADOIgnoreAttribute are never written to the row.
                if (prop.GetCustomAttribute<ADOIgnoreAttribute>() != null)
                {
                    continue;
                }

                var fieldName = prop.Name;
                // Plain property names must match the field name exactly; only an attribute name
                // uses the comparer from the options.
                StringComparer comparer = StringComparer.Ordinal;

                var attr = prop.GetCustomAttribute<ADOFldAssignmentAttribute>();
                if (string.IsNullOrWhiteSpace(attr?.FldName) == false) // Unter Umständen weiteren Namen zum Mappen benutzen
                {
                    fieldName = attr.FldName;
                    comparer = Helper.Options.ADOFldAssignmentStringComparer;
                }

                var field = ViewConfig.FldList.Find(c => comparer.Equals(c.Name, fieldName));

                // Properties without a matching field and read-only fields are skipped silently.
                if (field == null)
                {
                    continue;
                }
                if (field.ReadOnly)
                {
                    continue;
                }

                // Ggf. autogenerierte ID füllen / Primärschlüssel ist AutoIncrement und der Wert ist 0
                if (ViewConfig.PrimaryKeyFld == field)
                {
                    if (ViewConfig.PrimaryKeyFld.Type == typeof(Guid))
                    {
                        var propValue = prop.GetValue(recordBase);
                        // A null, empty or unparsable Guid in the object keeps the Guid already
                        // generated for the new row.
                        if (propValue == null || propValue as Guid? == System.Guid.Empty || (propValue as string != null && Guid.TryParse(propValue as string, out _) == false))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (field.IsAutoIncrement)
                        {
                            continue;
                        }
                        else
                        {
                            // The object supplies the key, so the flag of CreateNewRecord is cleared.
                            primaryKeyNotSet = false;
                        }
                    }
                }
                // The value is written under fieldName, which for mapped properties is the
                // attribute name, not necessarily the schema spelling.
                row[fieldName] = prop.GetValue(recordBase) ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Verschiebt die Datensatzposition auf den ersten Datensatz im RecordSet. Gibt `true` zurück, wenn das RecordSet wenigstens einen Datensatz enthält.
        /// </summary>
        public bool MoveFirst()
        {
            if (InternalDataTable == null || InternalDataTable.Rows.Count == 0)
            {
                return false;
            }

            CurrentIndex = 0;

            return true;
        }

        /// <summary>
        /// Verschiebt die Datensatzposition auf den letzten Datensatz im RecordSet. Gibt `true` zurück, wenn das RecordSet wenigstens einen Datensatz enthält.
        /// </summary>
        public bool MoveLast()
        {
            if (InternalDataTable == null || InternalDataTable.Rows.Count == 0)
            {
                return false;
            }

            CurrentIndex = InternalDataTable.Rows.Count - 1;

            return true;
        }

        /// <summary>
        /// Verschiebt die Datensatzposition auf den nächsten Datensatz im RecordSet. Gibt `true` zurück, Der nächste Datensatz existiert. 
        /// </summary>
        public bool MoveNext()
        {
            if (InternalDataTable == null || InternalDataTable.Rows.Count == 0)
            {
                return false;
            }

            // At the last row the cursor stays in place and false is returned.
            if (CurrentIndex + 1 > InternalDataTable.Rows.Count - 1)
            {
                return false;
            }

            CurrentIndex++;

            return true;
        }

        /// <summary>
        /// Verschiebt die Datensatzposition auf den vorherigen Datensatz im RecordSet. Gibt `true` zurück, Der vorherige Datensatz existiert. 
        /// </summary>
        public bool MovePrevious()
        {
            if (InternalDataTable == null || InternalDataTable.Rows.Count == 0)
            {
                return false;
            }
            if (CurrentIndex - 1 < 0)
            {
                return false;
            }

            CurrentIndex--;

            return true;
        }

        /// <summary>
        /// Zeigt die Datensätze in einem Auswahldialog; liefert den gewählten Datensatz oder null bei Abbruch.
        /// </summary>
        public ADORecord DialogSelectRecord(string windowTitle)
        {
            var rows = ShowSelectDialog(windowTitle, false);
            return rows?.Count > 0 ? new ADORecord(rows[0], this) : null;
        }

        /// <summary>
        /// Zeigt die Datensätze in einem Auswahldialog; liefert die gewählten Datensätze oder null bei Abbruch.
        /// </summary>
        public ADORecordSet DialogSelectRecordMultiple(string windowTitle)
        {
            var rows = ShowSelectDialog(windowTitle, true);
            return rows == null ? null : new ADORecordSet(Helper, sqlCommand, rows);
        }

        private List<System.Data.DataRow> ShowSelectDialog(string windowTitle, bool multiSelect)
        {
            using var dialog = new ADORecordSelectDialog(windowTitle, InternalDataTable, multiSelect);
            return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedRows : null;
        }

        /// <summary>
        /// Sortiert das RecordSet anhand der Column-Informationen, die im Sort-String enthalten sind (Send the DataView a sort string using the Sort property. This should consist of one or more column names followed by ASC (ascending) or DESC (descending) to specify the sort order as shown in the following examples:). Beispiele: CompanyName, SupplierID DESC, City DESC;
        /// </summary>
        public void Sort(string sortString)
        {
            if (InternalDataTable == null)
            {
                return;
            }
            // The rows are copied in the order of the sorted view with their states, so the
            // cursor and enumeration walk them sorted.
            InternalDataTable.DefaultView.Sort = sortString;
            var sortedTable = InternalDataTable.Clone();
            foreach (System.Data.DataRowView rowView in InternalDataTable.DefaultView)
            {
                sortedTable.ImportRow(rowView.Row);
            }
            InternalDataTable = sortedTable;
        }


        /// <summary>
        /// Exportiert die Datensätze des RecordSets in eine CSV-Datei. Das bedeutet, dass ein klarer Text im angegebenen Pfad bzw. Datei abgelegt wird. 
        /// </summary>
        /// <param name="filePath">Pfad, in dem die exportierte Datei gespeichert wird</param>
        /// <param name="lineSeparator">Zeichen am Ende eines Datensatzes</param>
        /// <param name="fieldSeparator">Trennzeichen zwischen zwei Feldern. Das Trennzeichen wird immer mit exportiert, auch für leere Felder.</param>
        /// <param name="fieldList">Liste der Felder, die in die CSV ausgegeben werden sollen. Die Feldnamen finden sich in der ersten Zeile wieder.</param>
        /// <returns>
        ///             <para>Im Fehlerfall wird <c>false</c> zurückgegeben und das Exception-Objekt als letzter Fehler im ADOHelper der ADORecordSet-Instanz abgelegt. Bei Erfolg <c>true</c>.</para>
        /// </returns>
        public bool ExportToCSV(string filePath, string lineSeparator = "\r\n", string fieldSeparator = ",", List<string> fieldList = null)
        {
            try
            {
                // Clears the previous error so a stored error after a failed export belongs to
                // this call.
                Helper.ClearLastError();
                if (string.IsNullOrEmpty(fieldSeparator))
                {
                    fieldSeparator = ",";
                }
                if (string.IsNullOrEmpty(lineSeparator))
                {
                    // An empty line separator falls back to the system newline.
                    lineSeparator = Environment.NewLine;
                }

                if (fieldList == null)
                {
                    fieldList = FieldList;
                }

                var escapedFieldList = new List<string>();
                foreach (var field in fieldList)
                {
                    // Header names pass through the same escaping as values, with the double quote
                    // as text delimiter.
                    escapedFieldList.Add(EscapeTextForCSV(field, lineSeparator, fieldSeparator, "\""));
                }

                var headRow = string.Join(fieldSeparator, escapedFieldList);

                var outputRowList = new List<string>() { headRow };
                // Enumerating moves the cursor of this record set and returns it to the first row
                // at the end.
                foreach (var record in this)
                {
                    var fieldValueList = new List<string>();
                    foreach (var fieldName in fieldList)
                    {
                        var strValue = record.GetContentsByName(fieldName);
                        strValue = EscapeTextForCSV(strValue, lineSeparator, fieldSeparator, "\"");

                        fieldValueList.Add(strValue);
                    }
                    var outputRow = string.Join(fieldSeparator, fieldValueList);
                    outputRowList.Add(outputRow);
                }
                // FileMode.Create overwrites an existing file; all rows are built in memory before
                // the file is opened.
                using (System.IO.FileStream fileStream = System.IO.File.Open(filePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
                {
                    using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream))
                    {
                        // No line separator follows the last row.
                        streamWriter.Write(string.Join(lineSeparator, outputRowList));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                SetLastError(ex);
                return false;
            }
        }

        internal void SetLastError(Exception ex)
        {
            Helper.Log(Core.Enums.ADOLogLevel.Error, ex.Message, ex);
            Helper.SetLastError(ex);
        }

        /// <summary>
        /// Doubles each delimiter, then quotes the text when it holds the separator, line end or
        /// delimiter or a line break; a"b becomes "a""b". Empty text is returned unchanged.
        /// </summary>
        private string EscapeTextForCSV(string text, string lineSeparator, string fieldSeparator, string textDelimiter)
        {
            if (string.IsNullOrEmpty(text) == false)
            {
                // Text-Begrenzer innerhalb der Felder mit TD ersetzen
                text = text.Replace(textDelimiter, $"{textDelimiter}{textDelimiter}");

                // Text in Anführungszeichen setzen, wenn das Trennzeichen, der Text-Begrenzer oder Zeilenende im Text vorkommt
                if (text.Contains(fieldSeparator) || text.Contains(lineSeparator) || text.Contains(textDelimiter) || text.Contains("\n") || text.Contains("\r"))
                {
                    text = ($"{textDelimiter}{text}{textDelimiter}");
                }
            }

            return text;
        }

        public void Dispose()
        {
            InternalDataTable?.Dispose();
        }

        public IEnumerator<ADORecord> GetEnumerator()
        {
            // Starts at the first row and leaves the cursor on the first row after a full pass;
            // breaking out early leaves it where it stopped.
            if(MoveFirst())
            {
                do
                {
                    yield return CurrentRecord;
                } while (MoveNext());
                MoveFirst();
            }
            else
            {
                yield break;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
