/*
 * Builds the field list of a view in two passes: a schema table gives each column's name, sizes,
 * flags, provider type and .NET type in row order, then a column detail table adds default value,
 * nullability and character set to fields with matching names. Defaults are unwrapped from the
 * brackets and quotes that SQL Server stores around them. FillFieldListFromDataTable has to run
 * first, since the second pass only updates fields already in FldList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calvalor.ADO
{
    /// <summary>
    /// Gibt Informationen über den verwendeten ViewConfig, auf dem das RecordSet basiert wieder.
    /// </summary>
    public class ADOViewConfig
    {
        /// <summary>
        /// Anzahl der Felder im View
        /// </summary>
        public long FldCount { get; internal set; }

        /// <summary>
        /// Liste mit den Informationen zu den Feldern im View
        /// </summary>
        public List<ADOField> FldList { get; internal set; } = new List<ADOField>();

        /// <summary>
        /// Primärschlüsselfeld im View
        /// </summary>
        public ADOField PrimaryKeyFld { get; internal set; }

        public string Server { get; internal set; }

        public string Database { get; internal set; }

        public string Schema { get; internal set; }

        public string Table { get; internal set; }

        /// <summary>
        /// Enthält den Location-String des Views
        /// </summary>
        public string Location { get; internal set; }

        internal void FillFieldListFromDataTable(System.Data.DataTable schemaTable)
        {
            // Numbers the fields from 0 in schema row order and becomes their RowID.
            long c = 0;
            if (schemaTable != null)
            {
                foreach (System.Data.DataRow dr in schemaTable.Rows)
                {
                    ADOField fld = new ADOField();
                    fld.Name = dr[schemaTable.Columns["ColumnName"]]?.ToString();
                    // A DBNull cell turns into an empty string, which long.Parse rejects with a
                    // FormatException; that ends the method, leaving the fields added so far in
                    // FldList.
                    fld.Len = long.Parse(dr[schemaTable.Columns["ColumnSize"]]?.ToString()); // Länge des Feldes
                    fld.NumericPrecision = long.Parse(dr[schemaTable.Columns["NumericPrecision"]]?.ToString()); // Gesamtlänge des Feldes
                    fld.NumericScale = long.Parse(dr[schemaTable.Columns["NumericScale"]]?.ToString()); // Anzahl der Nachkommastellen bei Gleitkommazahlen
                    // The flag cells are unboxed straight to bool, so a DBNull cell throws
                    // InvalidCastException.
                    fld.ReadOnly = (bool)dr[schemaTable.Columns["IsReadOnly"]]; // schreibgeschützt ?
                    fld.IsIdentity = (bool)dr[schemaTable.Columns["IsIdentity"]]; // Autowert ?
                    fld.IsAutoIncrement = (bool)dr[schemaTable.Columns["IsAutoIncrement"]]; // Autoinkrement ?
                    fld.TypePhys = long.Parse(dr[schemaTable.Columns["ProviderType"]]?.ToString());
                    // Holds the full name of the column's .NET type, such as System.Int32, which
                    // ADORecordSet compares against typeof(Guid), typeof(int) and typeof(long)
                    // full names when creating a record.
                    fld.DataType = dr[schemaTable.Columns["DataType"]]?.ToString();
                    try
                    {
                        // Type.GetType returns null for a name it cannot find; the catch covers
                        // names it rejects with an exception, also leaving Type null.
                        fld.Type = Type.GetType(fld.DataType);
                    }
                    catch (Exception)
                    {
                    }
                    fld.RowID = c;
                    FldList.Add(fld);
                    c = c + 1;
                }

                // Set only after the loop, so it is updated only when every schema row was read.
                this.FldCount = schemaTable.Rows.Count;
            }
        }

        /// <summary>
        /// Rows are matched to fields by exact, case-sensitive name; rows without a matching field
        /// are skipped, and a repeated name updates the same field again.
        /// </summary>
        internal void AddColumnDetailsFromDataTable(System.Data.DataTable columnDetailTable)
        {
            if (columnDetailTable != null)
            {
                foreach (System.Data.DataRow columnDetailsRow in columnDetailTable.Rows)
                {
                    var columnName = columnDetailsRow["COLUMN_NAME"]?.ToString();
                    var dataBaseColumnDefault = columnDetailsRow["COLUMN_DEFAULT"]?.ToString();
                    var dataBaseCharacterSet = columnDetailsRow["CHARACTER_SET_NAME"]?.ToString();
                    // Only the exact text YES counts as nullable; any other value gives false.
                    var columnIsNullable = columnDetailsRow["IS_NULLABLE"]?.ToString() == "YES";
                    
                    ADOField targetField = FldList.FirstOrDefault(c => c.Name == columnName);
                    if (targetField != null)
                    {
                        targetField.CharacterSet = dataBaseCharacterSet;
                        // Blank defaults become null, so the unwrapping below runs only for a real
                        // default.
                        targetField.DefaultValue = string.IsNullOrWhiteSpace(dataBaseColumnDefault) == true ? null : dataBaseColumnDefault;
                        if(targetField.DefaultValue is object)
                        {
                            // Strips the wrapping SQL Server adds to defaults: "(N'abc')" and "('abc')"
                            // become "abc" and "((0))" becomes "0"; as many brackets are removed at
                            // the end as at the start, so "(getdate())" becomes "getdate()".
                            int brackets = 0;
                            while (targetField.DefaultValue.StartsWith("("))
                            {
                                targetField.DefaultValue = targetField.DefaultValue.Substring(1);
                                brackets++;
                            }
                            // The N prefix of a Unicode literal is matched in either case and
                            // removed together with its quote.
                            if (targetField.DefaultValue.ToLower().StartsWith("n'"))
                            {
                                targetField.DefaultValue = targetField.DefaultValue.Substring(2);
                            }
                            else if (targetField.DefaultValue.StartsWith("'"))
                            {
                                targetField.DefaultValue = targetField.DefaultValue.Substring(1);
                            }
                            // Cuts the closing quote together with one bracket, so the bracket
                            // count drops by one; a text that is only the quote and bracket is
                            // left as it is.
                            if (targetField.DefaultValue.EndsWith("')") && targetField.DefaultValue.Length>2)
                            {
                                targetField.DefaultValue = targetField.DefaultValue.Substring(0, targetField.DefaultValue.Length - 2);
                                brackets--;
                            }
                            // brackets-- tests before it decrements, so at most the counted number
                            // of closing brackets is removed, and removal stops early at a text
                            // not ending in a bracket or only one character long.
                            while (brackets-- > 0 && targetField.DefaultValue.EndsWith(")") && targetField.DefaultValue.Length > 1)
                            {
                                targetField.DefaultValue = targetField.DefaultValue.Substring(0, targetField.DefaultValue.Length - 1);
                            }
                        }
                        targetField.IsNullable = columnIsNullable;
                    }
                }
            }
        }
    }
}
