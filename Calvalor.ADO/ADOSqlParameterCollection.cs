using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;

namespace Calvalor.ADO
{
    /// <summary>
    /// Keeps SqlParameters together with optional value delegates, keyed by parameter name.
    /// Removing or clearing parameters drops the matching delegates.
    /// </summary>
    public class ADOSqlParameterCollection : Collection<SqlParameter>
    {
        /// <summary>
        /// Maps a parameter name to a Func&lt;T, TResult&gt; stored as object. Keys use the exact
        /// name and are case-sensitive. The string indexer, by contrast, ignores case.
        /// </summary>
        internal Dictionary<string, object?> FunctionAssignment;

        public ADOSqlParameterCollection()
        {
            FunctionAssignment = new Dictionary<string, object?>();
        }

        /// <summary>
        /// Ruft den Parameter mit dem angegebenen Namen ab
        /// </summary>
        /// <param name="parameterName">Der Parametername.</param>
        /// <returns>Gibt einen Parameter <see cref="T:System.Data.SqlClient.SqlParameter" /> mit dem angegebenen Namen zurück.</returns>
        /// <exception cref="IndexOutOfRangeException"></exception>
        public SqlParameter this[string parameterName]
        {
            get
            {
                // Name lookup ignores case. If two parameters differ only in case, the first one
                // added wins.
                SqlParameter? parameter = Items.FirstOrDefault(x => x.ParameterName?.Equals(parameterName, StringComparison.InvariantCultureIgnoreCase) ?? false);
                if (parameter == null)
                {
                    // Throws instead of returning null, so ApplyObject fails loudly for a delegate
                    // whose parameter has gone.
                    throw new IndexOutOfRangeException($"SqlParameter mit ParameterName '{parameterName}' ist nicht in SqlParameterCollection enthalten.");
                }
                return parameter;
            }
        }

        /// <summary>
        /// Adds to Items directly, bypassing InsertItem. Null elements are not filtered.
        /// </summary>
        internal void AddRange(SqlParameter[] parameters)
        {
            if (parameters == null)
                return;

            foreach (var para in parameters)
            {
                Items.Add(para);
            }
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter Add(string parameterName, System.Data.SqlDbType sqlDbType)
        {
            SqlParameter parameter = new SqlParameter(parameterName, sqlDbType);
            Items.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ sowie Wert hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="value">Der an den Parameter zu übergebende Wert.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithValue(string parameterName, System.Data.SqlDbType sqlDbType, object value)
        {
            SqlParameter parameter = Add(parameterName, sqlDbType);
            parameter.Value = value;
            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ sowie Wert hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="value">Der an den Parameter zu übergebende Wert.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithNullableValue(string parameterName, System.Data.SqlDbType sqlDbType, object? value)
        {
            SqlParameter parameter = Add(parameterName, sqlDbType);
            // null becomes DBNull.Value, which SqlClient sends as SQL NULL. A null Value would
            // mean the parameter has no value.
            parameter.Value = value ?? DBNull.Value;

            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ sowie Wert hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="expression">Der an den Parameter zu übergebende Wert.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithBindableValue<T, TResult>(string parameterName, System.Data.SqlDbType sqlDbType, Func<T, TResult> expression)
        {
            // The parameter starts with no value until ApplyObject runs for a matching object
            // type.
            SqlParameter parameter = Add(parameterName, sqlDbType);
            AddFunction(parameterName, expression);

            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL - Typ und Größe hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="size">Die Größe, die für die Parameter Wert verwendet wird.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter Add(string parameterName, System.Data.SqlDbType sqlDbType, int size)
        {
            SqlParameter parameter = new SqlParameter(parameterName, sqlDbType, size);
            Items.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ sowie Wert und Größe hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="size">Die Größe, die für die Parameter Wert verwendet wird.</param>
        /// <param name="value">Der an den Parameter zu übergebende Wert.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithValue(string parameterName, System.Data.SqlDbType sqlDbType, int size, object value)
        {
            SqlParameter parameter = Add(parameterName, sqlDbType, size);
            parameter.Value = value;
            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ sowie Wert und Größe hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="size">Die Größe, die für die Parameter Wert verwendet wird.</param>
        /// <param name="value">Der an den Parameter zu übergebende Wert.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithNullableValue(string parameterName, System.Data.SqlDbType sqlDbType, int size, object? value)
        {
            SqlParameter parameter = Add(parameterName, sqlDbType, size);
            parameter.Value = value ?? DBNull.Value;

            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ sowie Wert und Größe hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="size">Die Größe, die für die Parameter Wert verwendet wird.</param>
        /// <param name="expression">Der an den Parameter zu übergebende Wert.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithBindableValue<T, TResult>(string parameterName, System.Data.SqlDbType sqlDbType, int size, Func<T, TResult> expression)
        {
            SqlParameter parameter = Add(parameterName, sqlDbType, size);
            AddFunction(parameterName, expression);

            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ, Größe und Quellspaltennamen hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="size">Die Größe, die für die Parameter Wert verwendet wird.</param>
        /// <param name="sourceColumn">Der Name der Spalte in dieser Datenzeile, aus der die Quelle für <see cref="P:System.Data.SqlClient.SqlParameter.Value" />.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter Add(string parameterName, System.Data.SqlDbType sqlDbType, int size, string sourceColumn)
        {
            SqlParameter parameter = new SqlParameter(parameterName, sqlDbType, size, sourceColumn);
            Items.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ, Größe, Wert und Quellspaltennamen hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="size">Die Größe, die für die Parameter Wert verwendet wird.</param>
        /// <param name="sourceColumn">Der Name der Spalte in dieser Datenzeile, aus der die Quelle für <see cref="P:System.Data.SqlClient.SqlParameter.Value" />.</param>
        /// <param name="value">Der aktuelle Wert des Parameters.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithValue(string parameterName, System.Data.SqlDbType sqlDbType, int size, string sourceColumn, object value)
        {
            SqlParameter parameter = Add(parameterName, sqlDbType, size, sourceColumn);
            parameter.Value = value;
            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ, Größe, Wert und Quellspaltennamen hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="size">Die Größe, die für die Parameter Wert verwendet wird.</param>
        /// <param name="sourceColumn">Der Name der Spalte in dieser Datenzeile, aus der die Quelle für <see cref="P:System.Data.SqlClient.SqlParameter.Value" />.</param>
        /// <param name="value">Der aktuelle Wert des Parameters.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithNullableValue(string parameterName, System.Data.SqlDbType sqlDbType, int size, string sourceColumn, object? value)
        {
            SqlParameter parameter = Add(parameterName, sqlDbType, size, sourceColumn);
            parameter.Value = value ?? DBNull.Value;

            return parameter;
        }

        /// <summary>
        /// Fügt einen Parameter mit dem angegebenen Parameter- und SQL-Typ, Größe, Wert und Quellspaltennamen hinzu.
        /// </summary>
        /// <param name="parameterName">Der Name des Parameters.</param>
        /// <param name="sqlDbType">Ein <see cref="T:System.Data.SqlDbType" />.</param>
        /// <param name="size">Die Größe, die für die Parameter Wert verwendet wird.</param>
        /// <param name="sourceColumn">Der Name der Spalte in dieser Datenzeile, aus der die Quelle für <see cref="P:System.Data.SqlClient.SqlParameter.Value" />.</param>
        /// <param name="expression">Der aktuelle Wert des Parameters.</param>
        /// <returns>Ein <see cref="T:System.Data.SqlClient.SqlParameter" />.</returns>
        public SqlParameter AddWithBindableValue<T, TResult>(string parameterName, System.Data.SqlDbType sqlDbType, int size, string sourceColumn, Func<T, TResult> expression)
        {
            SqlParameter parameter = Add(parameterName, sqlDbType, size, sourceColumn);
            AddFunction(parameterName, expression);

            return parameter;
        }

        /// <summary>
        /// A name that is null or whitespace gets no delegate. A second binding for the same name
        /// replaces the first.
        /// </summary>
        private void AddFunction<T, TResult>(string parameterName, Func<T, TResult> func)
        {
            if (string.IsNullOrWhiteSpace(parameterName))
                return;

            if (FunctionAssignment.ContainsKey(parameterName))
            {
                FunctionAssignment[parameterName] = func;
            }
            else
            {
                FunctionAssignment.Add(parameterName, func);
            }
        }

        /// <summary>
        /// Keeps the delegate map in step with the items. Stale entries would make ApplyObject fail
        /// on a missing parameter.
        /// </summary>
        protected override void ClearItems()
        {
            FunctionAssignment.Clear();
            base.ClearItems();
        }

        protected override void RemoveItem(int index)
        {
            string? parameterName = Items[index].ParameterName;
            if (!string.IsNullOrWhiteSpace(parameterName))
            {
                // Dictionary.Remove is case-sensitive here, so it only removes the delegate stored
                // under the exact name.
                FunctionAssignment.Remove(parameterName);
            }

            base.RemoveItem(index);
        }

    }
}
