/*
 * Holds the text, type, timeout and parameters of a SQL Server command, and builds a fresh
 * SqlCommand from them each time one is needed. Parameter values are either set directly or bound
 * through delegates in the collection's FunctionAssignment. ApplyObject evaluates those delegates
 * against a given object before execution. GetQueryStringForDebug renders the command as one
 * readable statement, with current parameter values inlined as SQL literals by
 * GetParameterValueForSQL.
 */
using Calvalor.ADO.Exceptions;
using Calvalor.ADO.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Calvalor.ADO
{
    public sealed class ADOSqlCommand
    {
        /// <summary>
        /// Last command built by GetSqlCommand, kept so it can be disposed when the next one is
        /// built.
        /// </summary>
        private SqlCommand? sqlCommand;

        public string? CommandText
        {
            get; set;
        }

        public CommandType CommandType
        {
            get; set;
        }

        /// <summary>
        /// -1 means no own timeout, and GetSqlCommand falls back to the connection's
        /// ConnectionTimeout. For example, -1 with a connection timeout of 15 gives 15, while 60
        /// gives 60.
        /// </summary>
        public int CommandTimeout
        {
            get; set;
        } = -1;

        public ADOSqlParameterCollection Parameters { get; } = new ADOSqlParameterCollection();

        #region Konstruktoren

        public ADOSqlCommand()
        {
        }

        public ADOSqlCommand(string cmdText) : this()
        {
            CommandText = cmdText;
        }

        public ADOSqlCommand(string cmdText, int commandTimeout) : this(cmdText)
        {
            CommandTimeout = commandTimeout;
        }

        public ADOSqlCommand(string cmdText, CommandType commandType) : this(cmdText)
        {
            CommandType = commandType;
        }

        public ADOSqlCommand(string cmdText, CommandType commandType, int commandTimeout) : this(cmdText, commandType)
        {
            CommandTimeout = commandTimeout;
        }

        #endregion Konstruktoren

        #region Objekt mappen

        /// <summary>
        /// Mappt die Werte der Funktionen auf die Parameter
        /// </summary>
        public void ApplyObject<T>(T obj)
        {

            if (Parameters.FunctionAssignment == null)
                return;

            Type? type = typeof(T);

            // When T is object, for example because the caller passed an untyped variable, the
            // runtime type of obj is used for matching instead, which needs a non-null obj. For
            // any other T a null obj is allowed.
            if (type == typeof(object))
            {
                if (obj == null)
                {
                    throw new ArgumentNullException(nameof(obj), message: "Es wurde kein Typ für ApplyObject angegeben und der Parameter ist null.");
                }
                type = obj.GetType();
            }

            foreach (var funcPair in Parameters.FunctionAssignment)
            {
                try
                {
                    // Functions are stored as object, so Method and Invoke are reached by
                    // reflection instead of by casting to a specific Func<T, TResult>.
                    object? func = funcPair.Value;

                    if (func == null)
                        continue;

                    var funcType = func.GetType();

                    var property = funcType.GetProperty("Method");
                    if (property == null)
                    {
                        throw new InvalidOperationException($"Der Typ '{funcType.Name}' unterstützt die Eigenschaft 'Method' nicht.");
                    }

                    if (property.GetValue(func) is not MethodInfo methodInfo)
                    {
                        throw new InvalidOperationException($"Die Eigenschaft 'Method' des Typ '{funcType.Name}' konnte nicht ausgelesen werden.");
                    }

                    // A function is applied only when its first parameter type equals the resolved
                    // type exactly, so one collection can carry bindings for several source types.
                    // A binding declared for a base class or interface is skipped for a derived T.
                    var firstParameterType = methodInfo.GetParameters().FirstOrDefault()?.ParameterType;

                    if (firstParameterType != type)
                        continue;

                    object? result = null;
                    // With a null obj the function is not invoked, and the parameter is given a
                    // null result.
                    if (obj != null)
                    {
                        var invokeMethod = funcType.GetMethod("Invoke");
                        if (invokeMethod == null)
                        {
                            throw new InvalidOperationException($"Der Typ '{funcType.Name}' unterstützt die Methode 'Invoke' nicht.");
                        }
                        result = invokeMethod.Invoke(func, new object[] { obj });
                    }
                    // The indexer matches the key to parameter names ignoring case and throws when
                    // none matches; that exception is wrapped below like any other.
                    Parameters[funcPair.Key].NullableValue(result);

                }
                catch (Exception ex)
                {
                    // Every failure, including the InvalidOperationExceptions above, is rethrown
                    // with the parameter key, so the first failing binding ends the loop.
                    throw new ApplyObjectFailedException(funcPair.Key, $"Der Parameter '{funcPair.Key}' konnte nicht angewendet werden. {ex.Message}", ex);
                }
            }
        }

        #endregion Objekt mappen

        public override string ToString()
        {
            return CommandText!;
        }

        // Muss für jede Ausführung neu aufgerufen werden
        internal SqlCommand GetSqlCommand(SqlConnection connection, SqlTransaction? transaction = null)
        {
            // A SqlParameter can belong to only one SqlParameterCollection, so the old command's
            // collection is emptied to let the same parameter objects join the new command.
            if (sqlCommand != null)
            {
                sqlCommand.Parameters.Clear();
                sqlCommand.Dispose();
            }

            sqlCommand = new SqlCommand(CommandText, connection);
            sqlCommand.Transaction = transaction;
            sqlCommand.CommandType = CommandType;
            if (CommandTimeout != -1)
            {
                sqlCommand.CommandTimeout = CommandTimeout;
            }
            else
            {
                sqlCommand.CommandTimeout = connection.ConnectionTimeout;
            }

            if (Parameters.Count > 0)
            {
                // The collection's own SqlParameter instances are handed over, not copies, so
                // later value changes on Parameters show on the built command.
                sqlCommand.Parameters.AddRange(Parameters.ToArray());
            }

            return sqlCommand;
        }

        [Obsolete("Diese Methode soll nicht in einer Produktivumgebung ausgeführt werden und dient nur zu Debugzwecken", false)]
        public string? GetQueryStringForDebug()
        {
            if (string.IsNullOrWhiteSpace(CommandText))
            {
                return null;
            }

            if (Parameters == null)
            {
                return CommandText;
            }

            var cmdText = CommandText;
            switch (CommandType)
            {
                case CommandType.StoredProcedure:
                    {
                        // Rendered as EXECUTE with named arguments, e.g. EXECUTE dbo.GetUser @id =
                        // 5, @name = 'Ann'.
                        var spName = cmdText;
                        var parameterList = new List<string>();
                        foreach (var para in Parameters)
                        {
                            parameterList.Add($"{para.ParameterName} = {GetParameterValueForSQL(para)}");
                        }
                        cmdText = $"EXECUTE {spName} {string.Join(", ", parameterList)}";
                        break;
                    }
                case CommandType.TableDirect:
                    throw new NotSupportedException("Die Funktion wird bisher nicht unterstützt");
                case CommandType.Text:
                default:
                    {
                        // Names are replaced in descending order so that a longer name sharing a
                        // prefix goes first. With @id and @id2, @id2 sorts higher and is replaced
                        // first; otherwise replacing @id would rewrite the start of @id2 and leave
                        // a stray 2. Replace works on plain text, so the name is also replaced
                        // wherever it appears inside literals.
                        foreach (var para in Parameters.OrderByDescending(p => p.ParameterName))
                        {
                            string paraValue = GetParameterValueForSQL(para);
                            cmdText = cmdText.Replace(para.ParameterName, paraValue);
                        }
                        break;
                    }
            }
            return cmdText;
        }

        private string GetParameterValueForSQL(SqlParameter sqlParameter)
        {
            if (sqlParameter == null)
            {
                return null!;
            }
            // Null and DBNull both print as the unquoted SQL keyword null.
            if (sqlParameter.Value == null || sqlParameter.Value == DBNull.Value)
            {
                return "null";
            }

            // Byte arrays are handled before the type switch and become a hex literal, e.g. {
            // 0x01, 0xAB } gives 0x01AB.
            if (sqlParameter.Value is byte[] bytes)
            {
                return "0x" + BitConverter.ToString(bytes).Replace("-", "");
            }

            switch (sqlParameter.SqlDbType)
            {
                case System.Data.SqlDbType.Char:
                case System.Data.SqlDbType.NChar:
                case System.Data.SqlDbType.NText:
                case System.Data.SqlDbType.NVarChar:
                case System.Data.SqlDbType.Text:
                case System.Data.SqlDbType.VarChar:
                case System.Data.SqlDbType.Xml:
                case System.Data.SqlDbType.Time:
                    {
                        // Text types and Time are quoted with embedded single quotes doubled, e.g.
                        // O'Brien becomes 'O''Brien'.
                        return "'" + sqlParameter.Value.ToString()?.Replace("'", "''") + "'";
                    }
                case System.Data.SqlDbType.UniqueIdentifier:
                    {
                        return $"'{Convert.ChangeType(sqlParameter.Value, typeof(Guid))}'";
                    }
                case System.Data.SqlDbType.Date:
                    {
                        // Date values use the unseparated yyyyMMdd form, and the DateTime types
                        // below add HH:mm:ss. Each goes through Convert.ToDateTime, so the value
                        // must be convertible to DateTime.
                        return "'" + Convert.ToDateTime(sqlParameter.Value).ToString("yyyyMMdd").Replace("'", "''") + "'";
                    }
                case System.Data.SqlDbType.DateTime:
                case System.Data.SqlDbType.SmallDateTime:
                    {
                        return "'" + Convert.ToDateTime(sqlParameter.Value).ToString("yyyyMMdd HH:mm:ss").Replace("'", "''") + "'";
                    }
                case System.Data.SqlDbType.DateTime2:
                    {
                        return "'" + Convert.ToDateTime(sqlParameter.Value).ToString("yyyyMMdd HH:mm:ss").Replace("'", "''") + "'";
                    }
                case System.Data.SqlDbType.DateTimeOffset:
                    {
                        return "'" + Convert.ToDateTime(sqlParameter.Value).ToString("yyyyMMdd HH:mm:ss:ffff").Replace("'", "''") + "'";
                    }
                case System.Data.SqlDbType.Bit:
                    {
                        return Convert.ToBoolean(sqlParameter.Value) ? "1" : "0";
                    }
                case System.Data.SqlDbType.Decimal:
                case System.Data.SqlDbType.Float:
                case System.Data.SqlDbType.Money:
                case System.Data.SqlDbType.Real:
                case System.Data.SqlDbType.SmallMoney:
                    {
                        // The invariant culture keeps the decimal separator a dot, so 1234,5 under
                        // a German culture still prints 1234.5. Float or Real values outside
                        // decimal's range make the conversion throw.
                        return Convert.ToDecimal(sqlParameter.Value).ToString(CultureInfo.InvariantCulture).Replace("'", "''");
                    }
                case System.Data.SqlDbType.BigInt:
                case System.Data.SqlDbType.Binary:
                case System.Data.SqlDbType.Image:
                case System.Data.SqlDbType.Int:
                case System.Data.SqlDbType.SmallInt:
                case System.Data.SqlDbType.Timestamp:
                case System.Data.SqlDbType.TinyInt:
                case System.Data.SqlDbType.VarBinary:
                default:
                    {
                        // Everything else, integers included, uses the value's own ToString
                        // without quotes.
                        return sqlParameter.Value.ToString()?.Replace("'", "''")!;
                    }
            }
        }
    }
}
