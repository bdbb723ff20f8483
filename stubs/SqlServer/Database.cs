// Stand-in for SQL Server: statements run in SQLite, one file per database.
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// The SQLite side of a session: the current database file, its transaction, and the few T-SQL
/// forms that the data-access library emits and SQLite does not know.
/// </summary>
internal sealed class Database : IDisposable
{
    private static readonly Regex FmtOnly = new(@"SET\s+FMTONLY\s+(ON|OFF)\s*;?", RegexOptions.IgnoreCase);
    private static readonly Regex Use = new(@"^use\s+\[?([^\]\s;]+)\]?$", RegexOptions.IgnoreCase);
    private static readonly Regex OutputInsert = new(
        @"^\s*Declare\s+(@\w+)\s+Table\s*\([^)]*\)\s*(Insert\s+Into\s+.*?\))\s*OUTPUT\s+\[INSERTED\]\.(\[[^\]]+\])\s+INTO\s+\1\s*\(\[ID\]\)\s*(VALUES\s*\(.*\))\s*Select\s+\[ID\]\s+from\s+\1\s*$",
        RegexOptions.IgnoreCase | RegexOptions.Singleline);

    private readonly string folder;
    private SqliteConnection connection;
    private string name;
    private string loginName;
    private long transactionId;

    public Database(string folder) => this.folder = folder;

    private bool InTransaction => transactionId != 0;

    public void Open(string databaseName, TokenWriter output)
    {
        string old = name ?? "";
        connection?.Dispose();
        connection = new SqliteConnection($"Data Source={Path.Combine(folder, databaseName + ".db")}");
        connection.Open();
        // Unlike SQL Server's sys.databases, this one lives in an in-memory attached schema with
        // just name and state columns, and FillDatabases refills it from the folder's .db files.
        Run("PRAGMA journal_mode=WAL; PRAGMA busy_timeout=5000; ATTACH ':memory:' AS sys; CREATE TABLE sys.databases (name TEXT, state INT);");
        name = databaseName;
        loginName ??= databaseName;
        output.EnvChange(1, TokenWriter.BVarChar(databaseName, old));
    }

    /// <summary>A pooled connection taken again: its transaction ends and its first database comes back.</summary>
    public void Reset(TokenWriter output)
    {
        // SQL Server's connection reset also drops temporary tables and restores session settings,
        // but here an open transaction is rolled back and the login database reopened, and nothing
        // else is reset.
        if (InTransaction)
        {
            Rollback("", output);
        }
        if (name != loginName)
        {
            Open(loginName, output);
        }
        output.EnvChange(18, new byte[] { 0, 0 });
    }

    public void Begin(TokenWriter output)
    {
        Run("BEGIN");
        // The transaction descriptor is the UTC tick count taken at BEGIN, not an id assigned by a
        // server.
        transactionId = DateTime.UtcNow.Ticks;
        output.EnvChange(8, Descriptor(true));
    }

    public void Commit(TokenWriter output)
    {
        Run("COMMIT");
        output.EnvChange(9, Descriptor(false));
        transactionId = 0;
    }

    public void Rollback(string savePoint, TokenWriter output)
    {
        if (!string.IsNullOrEmpty(savePoint))
        {
            Run($"ROLLBACK TO [{savePoint}]");
            return;
        }
        Run("ROLLBACK");
        output.EnvChange(10, Descriptor(false));
        transactionId = 0;
    }

    public void Save(string savePoint) => Run($"SAVEPOINT [{savePoint}]");

    private byte[] Descriptor(bool asNew)
    {
        var value = new byte[10];
        value[asNew ? 0 : 1] = 8;
        BitConverter.GetBytes(transactionId).CopyTo(value, asNew ? 1 : 2);
        return value;
    }

    private void Run(string sql)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }

    /// <summary>Runs a batch statement by statement; the first failing statement ends it with an error.</summary>
    public void Execute(string sql, Dictionary<string, object> parameters, TokenWriter output, bool inProc)
    {
        if (Environment.GetEnvironmentVariable("SQLSTANDIN_LOG") == "1")
        {
            Console.Error.WriteLine($"[{name}] {sql} {string.Join(", ", parameters.Select(p => $"{p.Key}={p.Value}"))}");
        }
        // In SQL Server, SET FMTONLY ON acts only from where it appears, but here one ON anywhere
        // in the batch makes every statement schema-only, even one placed before it.
        bool schemaOnly = FmtOnly.Matches(sql).Any(m => m.Groups[1].Value.Equals("ON", StringComparison.OrdinalIgnoreCase));
        List<string> statements = Split(FmtOnly.Replace(sql, ";"));
        byte doneToken = inProc ? TokenWriter.DoneInProc : TokenWriter.DoneToken;
        for (int i = 0; i < statements.Count; i++)
        {
            ushort more = (ushort)(i < statements.Count - 1 || inProc ? 0x01 : 0x00);
            try
            {
                RunStatement(statements[i], parameters, schemaOnly, output, more, doneToken);
            }
            catch (Exception ex) when (ex is SqliteException or FormatException or InvalidCastException or NotSupportedException or InvalidOperationException)
            {
                if (Environment.GetEnvironmentVariable("SQLSTANDIN_LOG") == "1") Console.Error.WriteLine("  -> " + ex.Message);
                // Any of the listed failures ends the whole batch, whereas SQL Server goes on
                // after most statement-level errors; the error number is 50000 plus the SQLite
                // error code, not a SQL Server error number.
                output.Error(ex is SqliteException sqlite ? 50000 + sqlite.SqliteErrorCode : 50000, ex.Message);
                output.Done((ushort)(0x02 | (inProc ? 0x01 : 0)), 0, 0, doneToken);
                return;
            }
        }
        if (statements.Count == 0 && !inProc)
        {
            output.Done(0, 0, 0);
        }
    }

    private void RunStatement(string statement, Dictionary<string, object> parameters, bool schemaOnly, TokenWriter output, ushort more, byte doneToken)
    {
        Match use = Use.Match(statement);
        if (use.Success)
        {
            Open(use.Groups[1].Value, output);
            output.Done(more, 0, 0, doneToken);
            return;
        }

        statement = OutputInsert.Replace(statement, "$2 $4 RETURNING $3 AS [ID]");
        // Transactions do not nest here, so @@TRANCOUNT is always read as 1 or 0, never the
        // nesting depth SQL Server counts.
        statement = Regex.Replace(statement, "@@TRANCOUNT", InTransaction ? "1" : "0", RegexOptions.IgnoreCase);
        if (statement.Contains("databases", StringComparison.OrdinalIgnoreCase))
        {
            FillDatabases();
        }
        if (statement.Contains("sp_columns_managed", StringComparison.OrdinalIgnoreCase))
        {
            statement = ColumnsStatement(parameters);
        }

        using var command = connection.CreateCommand();
        command.CommandText = statement;
        foreach (var (parameterName, value) in parameters)
        {
            if (statement.Contains(parameterName, StringComparison.OrdinalIgnoreCase))
            {
                command.Parameters.AddWithValue(parameterName, value ?? DBNull.Value);
            }
        }

        if (schemaOnly && !statement.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
        {
            output.Done(more, 0, 0, doneToken);
            return;
        }
        using SqliteDataReader reader = command.ExecuteReader();
        if (reader.FieldCount == 0)
        {
            output.Done((ushort)(more | 0x10), 0, Math.Max(reader.RecordsAffected, 0), doneToken);
            return;
        }

        var rows = new List<object[]>();
        while (!schemaOnly && reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        List<Column> columns = Describe(reader, rows);
        output.ColumnMetadata(columns);
        foreach (object[] row in rows)
        {
            output.Row(columns, row.Select((value, i) => ToColumnValue(columns[i], value)).ToArray());
        }
        output.Done((ushort)(more | 0x10), 0xC1, rows.Count, doneToken);
    }

    /// <summary>The columns of sp_pkeys: one row per primary-key column of the table.</summary>
    public void PrimaryKeys(Dictionary<string, object> parameters, TokenWriter output)
    {
        using var command = connection.CreateCommand();
        // PK_NAME is made up as PK_ plus the table name rather than the real constraint name SQL
        // Server returns, and TABLE_QUALIFIER is the name of the current database file.
        command.CommandText = "SELECT @db AS TABLE_QUALIFIER, @owner AS TABLE_OWNER, @table AS TABLE_NAME, name AS COLUMN_NAME, pk AS KEY_SEQ, 'PK_' || @table AS PK_NAME FROM pragma_table_info(@table) WHERE pk > 0 ORDER BY pk";
        command.Parameters.AddWithValue("@db", name);
        command.Parameters.AddWithValue("@owner", parameters.GetValueOrDefault("@table_owner") ?? "dbo");
        command.Parameters.AddWithValue("@table", parameters.GetValueOrDefault("@table_name") ?? "");
        using SqliteDataReader reader = command.ExecuteReader();
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        var columns = Enumerable.Range(0, reader.FieldCount)
            .Select(i => new Column(reader.GetName(i), i == 4 ? Column.Int : Column.NVarChar, i == 4 ? 2 : 256, 0, 1)).ToList();
        output.ColumnMetadata(columns);
        foreach (object[] row in rows)
        {
            output.Row(columns, row);
        }
        output.Done(0x11, 0xC1, rows.Count, TokenWriter.DoneInProc);
    }

    private void FillDatabases()
    {
        var names = Directory.GetFiles(folder, "*.db").Select(Path.GetFileNameWithoutExtension).ToList();
        using var command = connection.CreateCommand();
        command.CommandText = "DELETE FROM sys.databases;" + string.Concat(names.Select((_, i) => $"INSERT INTO sys.databases VALUES (@n{i}, 0);"));
        for (int i = 0; i < names.Count; i++)
        {
            command.Parameters.AddWithValue($"@n{i}", names[i]);
        }
        command.ExecuteNonQuery();
    }

    /// <summary>The client's "Columns" schema query (sp_columns_managed), answered from the table's SQLite column list.</summary>
    private static string ColumnsStatement(Dictionary<string, object> parameters)
    {
        if (!parameters.ContainsKey("@Owner")) parameters["@Owner"] = null;
        if (!parameters.ContainsKey("@Column")) parameters["@Column"] = null;
        // DATA_TYPE is SQLite's declared type in lower case with its length, so nvarchar(50) stays
        // nvarchar(50) where SQL Server gives nvarchar, and every char or text column, varchar
        // included, is given UNICODE.
        return "SELECT @Catalog AS TABLE_CATALOG, coalesce(@Owner, 'dbo') AS TABLE_SCHEMA, @Table AS TABLE_NAME, name AS COLUMN_NAME, cid + 1 AS ORDINAL_POSITION, " +
               "CASE WHEN dflt_value IS NULL THEN NULL WHEN dflt_value LIKE '''%' THEN '(' || dflt_value || ')' ELSE '((' || dflt_value || '))' END AS COLUMN_DEFAULT, " +
               "CASE WHEN [notnull] = 1 OR pk > 0 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, lower(type) AS DATA_TYPE, " +
               "CASE WHEN upper(type) LIKE '%CHAR%' OR upper(type) LIKE '%TEXT%' THEN 'UNICODE' ELSE NULL END AS CHARACTER_SET_NAME " +
               "FROM pragma_table_info(@Table) WHERE @Column IS NULL OR name = @Column ORDER BY cid";
    }

    /// <summary>Splits a batch at semicolons outside strings, brackets and comments.</summary>
    private static List<string> Split(string sql)
    {
        var statements = new List<string>();
        var current = new StringBuilder();
        char? quote = null;
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (quote != null)
            {
                if (c == quote) quote = null;
            }
            else if (c is '\'' or '"') quote = c;
            else if (c == '[') quote = ']';
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i < sql.Length && sql[i] != '\n') i++;
                continue;
            }
            else if (c == ';')
            {
                statements.Add(current.ToString());
                current.Clear();
                continue;
            }
            current.Append(c);
        }
        statements.Add(current.ToString());
        return statements.Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
    }

    /// <summary>TDS types from the declared column types, else from the values the column holds.</summary>
    private List<Column> Describe(SqliteDataReader reader, List<object[]> rows)
    {
        DataTable schema = reader.GetSchemaTable();
        var columns = new List<Column>();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            DataRow info = schema.Rows[i];
            bool identity = info["IsAutoIncrement"] is true;
            ushort flags = (ushort)((info["AllowDBNull"] is false ? 0 : 1) | (identity ? 0x10 : 0x08));
            string declared = info["BaseColumnName"] is string baseColumn && info["BaseTableName"] is string baseTable
                ? DeclaredType(baseTable, baseColumn)
                : "";
            object sample = rows.Select(row => row[i]).FirstOrDefault(value => value is not DBNull);
            int longest = rows.Select(row => row[i] is string s ? s.Length : row[i] is byte[] b ? b.Length : 0).DefaultIfEmpty().Max();
            Match size = Regex.Match(declared, @"\((\d+)(?:\s*,\s*(\d+))?\)");
            int length = size.Success ? int.Parse(size.Groups[1].Value) : 0;
            byte scale = size.Success && size.Groups[2].Success ? byte.Parse(size.Groups[2].Value) : (byte)0;
            string columnName = reader.GetName(i);
            // Text columns always reach the client as NVARCHAR, so a declared varchar(50) is
            // described as nvarchar of 100 bytes; a column with no declared type takes its type
            // from its first non-null value, an integer giving an 8-byte int.
            columns.Add(declared switch
            {
                var d when d.Contains("UNIQUEIDENTIFIER") => new Column(columnName, Column.Guid, 16, 0, flags),
                var d when d.Contains("BIGINT") => new Column(columnName, Column.Int, 8, 0, flags),
                var d when d.Contains("SMALLINT") => new Column(columnName, Column.Int, 2, 0, flags),
                var d when d.Contains("TINYINT") => new Column(columnName, Column.Int, 1, 0, flags),
                var d when d.Contains("BIT") => new Column(columnName, Column.Bit, 1, 0, flags),
                var d when d.Contains("INT") => new Column(columnName, Column.Int, 4, 0, flags),
                var d when d.Contains("DEC") || d.Contains("NUMERIC") => new Column(columnName, Column.Decimal, 17, scale, flags),
                var d when d.Contains("MONEY") => new Column(columnName, Column.Decimal, 17, 4, flags),
                var d when d.Contains("FLOAT") || d.Contains("REAL") || d.Contains("DOUBLE") => new Column(columnName, Column.Float, 8, 0, flags),
                var d when d.Contains("DATETIME") => new Column(columnName, Column.DateTime, 8, 0, flags),
                "DATE" => new Column(columnName, Column.Date, 3, 0, flags),
                var d when d.Contains("BINARY") || d.Contains("IMAGE") || d.Contains("BLOB") =>
                    new Column(columnName, Column.VarBinary, length is > 0 and <= 8000 ? length : longest > 8000 || d.Contains("MAX") ? 0xFFFF : 8000, 0, flags),
                "" when sample is long => new Column(columnName, Column.Int, 8, 0, flags),
                "" when sample is double => new Column(columnName, Column.Float, 8, 0, flags),
                "" when sample is byte[] => new Column(columnName, Column.VarBinary, longest > 8000 ? 0xFFFF : 8000, 0, flags),
                _ => new Column(columnName, Column.NVarChar, length is > 0 and <= 4000 ? length * 2 : longest > 4000 || declared.Contains("MAX") ? 0xFFFF : 8000, 0, flags),
            });
        }
        return columns;
    }

    /// <summary>The column type as the table declares it, with its length, precision and scale.</summary>
    private string DeclaredType(string table, string column)
    {
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT type FROM pragma_table_info(@table) WHERE name = @column";
        command.Parameters.AddWithValue("@table", table);
        command.Parameters.AddWithValue("@column", column);
        return (command.ExecuteScalar() as string ?? "").ToUpperInvariant();
    }

    private static object ToColumnValue(Column column, object value)
    {
        if (value is DBNull)
        {
            return value;
        }
        return column.Type switch
        {
            Column.Guid => value is byte[] bytes ? new Guid(bytes) : Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture)),
            Column.DateTime or Column.Date => value is string text ? ParseDate(text) : Convert.ToDateTime(value, CultureInfo.InvariantCulture),
            Column.Decimal => Convert.ToDecimal(value, CultureInfo.InvariantCulture),
            Column.VarBinary when value is string text => Encoding.UTF8.GetBytes(text),
            _ => value,
        };
    }

    private static DateTime ParseDate(string text) =>
        DateTime.TryParseExact(text, new[] { "yyyyMMdd HH:mm:ss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime exact)
            ? exact
            : DateTime.Parse(text, CultureInfo.InvariantCulture);

    public void Dispose()
    {
        connection?.Dispose();
    }
}
