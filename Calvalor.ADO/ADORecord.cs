using System;
using System.Threading.Tasks;
using Calvalor.ADO.Core;
using Calvalor.ADO.Core.Classes.Helper;

namespace Calvalor.ADO
{
    /// <summary>
    /// Kapselt einen einzelnen Datensatz aus einem ADORecordSet Objekt
    /// </summary>
    public class ADORecord : IDisposable
    {
        /// <summary>
        /// Reassigned from RecordSet.CurrentRecord in every accessor, so this record always acts on
        /// the row under the cursor, not the row it was built with.
        /// </summary>
        private System.Data.DataRow row;
        internal ADORecordSet RecordSet;
        /// <summary>
        /// True when a new row has an int or bigint key left for the database to fill; passed on to
        /// the save call.
        /// </summary>
        private bool primaryKeyNotSet = false;

        internal ADORecord(System.Data.DataRow row, ADORecordSet recordSet, bool primaryKeyNotSet = false)
        {
            this.row = row;
            RecordSet = recordSet;
            this.primaryKeyNotSet = primaryKeyNotSet;
            
            // Building a record moves the cursor of the record set to its row, so later reads
            // through CurrentRecord resolve to this row.
            var index = recordSet.InternalDataTable.Rows.IndexOf(row);

            if (index != recordSet.CurrentIndex)
            {
                recordSet.CurrentIndex = index;
            }
        }

        /// <summary>
        /// Liefert den Inhalt eines Felds, identifiziert über den Feldnamen, als String
        /// </summary>
        /// <param name="fieldName">Name des Feldes, dass den gewünschten Inhalt enthält</param>
        public string GetContentsByName(string fieldName)
        {
            row = RecordSet.CurrentRecord.row;
            try
            {
                // Null, DBNull and whitespace-only values all come back as an empty string.
                return (string.IsNullOrWhiteSpace(row[fieldName]?.ToString()) == true ? "" : row[fieldName].ToString());
            }
            catch (Exception e)
            {
                // On an unknown field or any other failure the error is stored and an empty string
                // is returned instead of throwing.
                RecordSet?.SetLastError(e);
            }
            return string.Empty;
        }

        /// <summary>
        /// Liefert den Inhalt eines Felds, identifiziert über dessen Namen, als Objekt zurück. Der von der Datenbank zurückgelieferte Wert wird so zurückgeben, wie er vorliegt. 
        /// </summary>
        /// <param name="fieldName">Name des gewünschten Feldes</param>
        /// <returns>NULL im Fehlerfall, ansonsten das Feld als Object. Ist der Feldwert `NULL` in der Datenbank ist auch der Rückgabewert `null`</returns>
        public object GetContentsValueByName(string fieldName)
        {
            row = RecordSet.CurrentRecord.row;

            try
            {
                // DBNull is turned into a plain null so callers need no DBNull checks.
                return row[fieldName] == DBNull.Value ? null : row[fieldName];
            }
            catch (Exception e)
            {
                RecordSet?.SetLastError(e);
            }
            return null;
        }

        internal object GetContentsValueByName(string fieldName, Type targetType, string format = "")
        {
            row = RecordSet.CurrentRecord.row;

            // A failed read is stored and rethrown, so the conversion below never runs on it.
            object value = null;
            try
            {
                value = row[fieldName] == DBNull.Value ? null : row[fieldName];
            }
            catch (Exception e)
            {
                RecordSet?.SetLastError(e);
                throw;
            }

            // Conversion errors are not caught here and reach the public wrappers, which store
            // them as last error.
            return TypeConvertHelper.ConvertToType(value, targetType, format);
        }

        [Obsolete]
        public T GetContentsValueByName<T>(string fieldName, string format = "")
        {
            // The format argument is dropped; this overload behaves exactly like the one without a
            // format.
            return GetContentsValueByName<T>(fieldName);
        }

        /// <param name="fieldName">
        ///             <para>Der Name des Feldes, dass ausgelesen werden soll.</para>
        /// </param>
        /// <returns>
        ///             <para>Im Erfolgsfall wird der entsprechende Wert als T zurückgegeben. Im Fehlerfall wird <see langword="default" />(T) zurückgeliefert und der Fehler über das zugehörige ADORecordSet als letzter Fehler abgelegt.</para>
        /// </returns>
        public T GetContentsValueByName<T>(string fieldName)
        {
            try
            {
                // A null value cast to a value type throws, so a DBNull field read as int returns
                // default(T) and records the error.
                return (T)GetContentsValueByName(fieldName, typeof(T));
            }
            catch (Exception e)
            {
                RecordSet?.SetLastError(e);
            }
            return default(T);
        }

        public bool TryGetContentsValueByName<T>(string fieldName, out T value)
        {
            try
            {
                // Returns false and default(T) on any read or conversion failure; the error is
                // also stored as last error.
                value = (T)GetContentsValueByName(fieldName, typeof(T));
                return true;
            }
            catch (Exception e)
            {
                RecordSet?.SetLastError(e);
            }

            value = default(T);
            return false;
        }

        public string GetStringContentsValueByName(string fieldName, string format = "")
        {
            try
            {
                return (string)GetContentsValueByName(fieldName, typeof(string), format);
            }
            catch (Exception e)
            {
                RecordSet?.SetLastError(e);
            }
            return null;
        }

        public bool TryGetStringContentsValueByName(string fieldName, out string value, string format = "")
        {
            try
            {
                value = (string)GetContentsValueByName(fieldName, typeof(string), format);
                return true;
            }
            catch (Exception e)
            {
                RecordSet?.SetLastError(e);
            }
            value = null;
            return false;
        }



        /// <summary>
        /// Setzt den Inhalt eine Feldes
        /// </summary>
        /// <param name="fieldName">Name des zu befüllenden Feldes</param>
        /// <param name="value">Wert für das Feld. `null` wird als DBNull gespeichert.</param>
        public bool SetContentsByName(string fieldName, object value)
        {
            row = RecordSet.CurrentRecord.row;

            try
            {
                switch (value)
                {
                    case ADOCombitGuid combit:
                        // ADOCombitGuid values are stored through their own database form rather
                        // than as the object itself.
                        row[fieldName] = combit?.ToRecordDBValue() ?? DBNull.Value;
                        break;
                    default:
                        // Null is stored as DBNull; a value the column type cannot take throws and
                        // returns false.
                        row[fieldName] = value ?? DBNull.Value;
                        break;
                }
                return true;
            }
            catch (Exception e)
            {
                RecordSet?.SetLastError(e);
                return false;
            }
        }

        public async Task<bool> SaveAsync() => await SaveAsync(System.Threading.CancellationToken.None);

        /// <summary>
        /// Speichert die Veränderungen des Datensatzes in die Datenbank
        /// </summary>
        public async Task<bool> SaveAsync(System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                row = RecordSet.CurrentRecord.row;

                // The save is handed to the helper together with the flag telling whether the key
                // is still to be set by the database.
                return await RecordSet.Helper.SaveDataRowAsync(RecordSet.ViewConfig, row, primaryKeyNotSet, cancellationToken);
            }
            catch (Exception e)
            {
                RecordSet.SetLastError(e);
            }

            return false;
        }

        /// <summary>
        /// Speichert die Veränderungen des Datensatzes in die Datenbank
        /// </summary>
        public bool Save()
        {
            try
            {
                row = RecordSet.CurrentRecord.row;

                return RecordSet.Helper.SaveDataRow(RecordSet.ViewConfig, row, primaryKeyNotSet);
            }
            catch (Exception e)
            {
                RecordSet.SetLastError(e);
            }

            return false;

        }

        public async Task<bool> DeleteAsync() => await DeleteAsync(System.Threading.CancellationToken.None);

        /// <summary>
        /// Löscht den Datensatz in der Datenbank
        /// </summary>
        /// <returns>Bei Erfolg `true`. Bei einem Fehler `false`.</returns>
        public async Task<bool> DeleteAsync(System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                row = RecordSet.CurrentRecord.row;

                // Delete only marks the row; the save call afterwards sends the deletion to the
                // database.
                row.Delete();

                return await RecordSet.Helper.SaveDataRowAsync(RecordSet.ViewConfig, row, primaryKeyNotSet, cancellationToken);
            }
            catch (Exception e)
            {
                RecordSet.SetLastError(e);
            }

            return false;
        }

        /// <summary>
        /// Löscht den Datensatz in der Datenbank
        /// </summary>
        /// <returns>Bei Erfolg `true`. Bei einem Fehler `false`.</returns>
        public bool Delete()
        {
            try
            {
                row = RecordSet.CurrentRecord.row;
                row.Delete();

                return RecordSet.Helper.SaveDataRow(RecordSet.ViewConfig, row, primaryKeyNotSet);
            }
            catch (Exception e)
            {
                RecordSet.SetLastError(e);
            }

            return false;
        }

        /// <summary>
        /// Holds no resources of its own; the DataTable belongs to the record set.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
