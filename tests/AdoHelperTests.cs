/*
 * Runs ADOHelperTS with its record-set, record and view-config wrappers against the database of
 * the shared SqlServerFixture: connecting, commands with parameters, scalars, moving through rows,
 * several result sets, edits saved through the table schema, transactions with savepoints, the
 * database list, the error state and the row selection dialog. Most tests start from People, which
 * drops and recreates a table of their own with three rows, so no test depends on what another
 * left behind. The dialog test acts as the user through a WinForms timer that fires while the
 * modal form's message loop is running.
 */
using System.Windows.Forms;
using Calvalor.ADO;
using Calvalor.ADO.Core;
using calvalor.SDK.ADO;
using calvalor.SDK.ADO.Classes;
using calvalor.SDK.ADO.Commands;
using calvalor.SDK.ADO.Enums;
using calvalor.SDK.Shared;
using calvalor.SDK.Shared.Enums;

namespace Calvalor.Tests
{
    /// <summary>
    /// xUnit hands every class in the "sql" collection the fixture passed to the constructor and
    /// runs those classes one after another, so the tables made here are not touched in parallel.
    /// </summary>
    [Collection("sql")]
    public class AdoHelperTests
    {
        private readonly SqlServerFixture sql;

        public AdoHelperTests(SqlServerFixture sql) => this.sql = sql;

        /// <summary>A fresh table with an identity key and three rows.</summary>
        private ADOHelperTS People(string table)
        {
            // Dropping first makes the table start with exactly the IDs 1, 2 and 3 even after an
            // earlier run; later checks such as ID 4 for a new row and ID 2 for the second row
            // rely on that.
            ADOHelperTS helper = sql.Helper();
            helper.executeCommandRaw($"DROP TABLE IF EXISTS [{table}]");
            helper.executeCommandRaw($"CREATE TABLE [{table}] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [Name] NVARCHAR(50) NOT NULL DEFAULT 'nobody', " +
                                     "[Amount] DECIMAL(10,2), [Born] DATETIME, [Active] BIT DEFAULT 1, [Data] VARBINARY(100))");
            // The third row leaves Amount, Born, Active and Data NULL; Active stays NULL rather
            // than taking its default 1 because the column is named in the insert, and the first
            // row's Data holds the two bytes 1 and 2 read back later.
            helper.executeCommandRaw($"INSERT INTO [{table}] ([Name], [Amount], [Born], [Active], [Data]) VALUES " +
                                     "('Ada', 12.5, '1815-12-10 00:00:00', 1, x'0102'), ('Bob', 3, '1990-01-02 03:04:05', 0, NULL), ('Cy', NULL, NULL, NULL, NULL)");
            return helper;
        }

        [Fact]
        public void ConnectsFromPartsAndFromAConnectionString()
        {
            // The builder must split the connection string into server with port, catalog, login,
            // password, a WindowsLogin of false from Integrated Security=False, and the timeout 5.
            ADOConnectionBuilderTS fromString = ADOConnectionBuilderTS.fromConnectionString(
                $"Application Name=Tests;Data Source=127.0.0.1,{sql.Port};Initial Catalog=Tests;User ID=sa;Password=secret;Integrated Security=False;Connect Timeout=5");
            Assert.Equal(($"127.0.0.1,{sql.Port}", "Tests", "sa", "secret", false, 5),
                (fromString.Instance.Server, fromString.Instance.Database, fromString.Instance.Username, fromString.Instance.Password, fromString.Instance.WindowsLogin, fromString.Instance.Timeout));

            var helper = new ADOHelperTS(fromString);
            helper.testConnection();
            // The server version is read inside a transaction and again after its rollback and
            // must start with "16." both times.
            Assert.True(helper.Instance.BeginTransaction());
            Assert.StartsWith("16.", helper.serverVersion);
            Assert.Equal("Tests", helper.databaseName);
            // The string of the opened connection is expected no longer to carry the password.
            Assert.DoesNotContain("secret", helper.Instance.Connection.ConnectionString);
            Assert.True(helper.Instance.RollbackTransaction());
            Assert.StartsWith("16.", helper.serverVersion);

            // createNewInstance yields a separate inner ADOHelper that must connect on its own;
            // the last call checks that a fresh helper from the fixture still connects.
            ADOHelperTS copy = helper.createNewInstance();
            Assert.NotSame(helper.Instance, copy.Instance);
            copy.testConnection();
            sql.Helper().testConnection();
        }

        [Fact]
        public async Task RunsACommandWithParameters()
        {
            ADOHelperTS helper = People("Parameters");
            // The update hits the two rows whose name differs from @name, so each run reports 2
            // affected rows.
            var command = new ADOSqlCommandTS("UPDATE [Parameters] SET [Amount] = @amount WHERE [Name] <> @name", CommandType.text, 30);
            command.parameters.add(new ADOSqlParameterTS("@amount", SqlDbType.@decimal, 7m));
            command.parameters.addWithValue("@name", SqlDbType.nVarChar, "Ada");

            // The same command with its parameters runs twice, sync and then async; both set
            // Amount to 7 on two rows, so their sum is 14.
            Assert.Equal(2, helper.executeCommandRaw(command));
            Assert.Equal(2, await helper.executeCommandRawAsync(command));
            Assert.Equal(14m, helper.executeScalar<decimal>("SELECT SUM([Amount]) FROM [Parameters] WHERE [Name] <> 'Ada'"));
            // The string overload also returns the affected row count, here the one deleted row.
            Assert.Equal(1, await helper.executeCommandRawAsync("DELETE FROM [Parameters] WHERE [Name] = 'Cy'"));
        }

        [Fact]
        public async Task ReadsScalarsTypedAndFormatted()
        {
            ADOHelperTS helper = People("Scalars");
            var command = new ADOSqlCommandTS("SELECT [Amount] FROM [Scalars] WHERE [Name] = @name");
            command.parameters.addWithValue("@name", SqlDbType.nVarChar, "Ada");

            Assert.Equal(12.5m, helper.executeScalar<decimal>(command));
            Assert.Equal(12.5m, await helper.executeScalarAsync<decimal>(command));
            // With a format the decimal 12.5 is returned as text shaped by "0.000", giving
            // "12.500".
            Assert.Equal("12.500", helper.executeScalar<string>(command, "0.000"));
            Assert.Equal(3, helper.executeScalar<int>("SELECT COUNT(*) FROM [Scalars]"));
            Assert.Equal(3d, helper.executeScalar<double>("SELECT COUNT(*) FROM [Scalars]"));
            // The CLType overloads pick the result type from a key object instead of a generic
            // argument; the untyped result must equal the boxed int 3.
            Assert.Equal(3, helper.executeScalar(CLType.number, "SELECT COUNT(*) FROM [Scalars]"));
            Assert.Equal("Bob", helper.executeScalar(CLType.@string, "SELECT [Name] FROM [Scalars] WHERE [ID] = 2"));
            Assert.Equal(3, await helper.executeScalarAsync(CLType.number, "SELECT COUNT(*) FROM [Scalars]"));
            // Without a format, CLType.@string turns the decimal 12.5 into "12.50".
            Assert.Equal("12.50", await helper.executeScalarAsync(CLType.@string, command));
            // GetFromKey hands back the very CLType instance whose key it is given.
            Assert.Same(CLType.date, CLType.GetFromKey(CLType.date.key));
        }

        [Fact]
        public async Task ReadsRowsAndMovesThroughThem()
        {
            ADOHelperTS helper = People("Rows");
            // The set knows its row count up front and its cursor can move backward as well as
            // forward.
            ADORecordSetTS records = helper.getRecordSet("SELECT * FROM [Rows] ORDER BY [ID]");

            Assert.Equal(3, records.recCount);
            Assert.True(records.moveLast());
            Assert.Equal("Cy", records.currentRecord.getContentsByName("Name"));
            // moveNext on the last row returns false and leaves the cursor there, so movePrevious
            // reaches the second row.
            Assert.False(records.moveNext());
            Assert.True(records.movePrevious());
            Assert.Equal("Bob", records.currentRecord.getContentsByName("Name"));
            Assert.True(records.moveFirst());
            // Enumerating the set follows its current order: after Sort on the inner set the same
            // enumeration comes back reversed.
            Assert.Equal(new[] { "Ada", "Bob", "Cy" }, records.Select(r => r.getContentsByName("Name")));
            records.Instance.Sort("Name DESC");
            Assert.Equal(new[] { "Cy", "Bob", "Ada" }, records.Select(r => r.getContentsByName("Name")));
            // The value with a newline is changed in memory only; the export then writes a header,
            // just the listed columns in that order, the rows in sorted order, quotes around the
            // value with the newline and no separator after the last row.
            records.currentRecord.setContentsByName("Name", "Cy\nJr");
            string csv = Path.GetTempFileName();
            Assert.True(records.Instance.ExportToCSV(csv, "\r\n", ",", new List<string> { "ID", "Name" }));
            Assert.Equal("ID,Name\r\n3,\"Cy\nJr\"\r\n2,Bob\r\n1,Ada", File.ReadAllText(csv));

            // Values come back typed by column: DECIMAL as decimal, DATETIME as DateTime and BIT
            // as bool.
            ADORecordTS first = await helper.getFirstRecordAsync("SELECT * FROM [Rows] ORDER BY [ID]");
            Assert.Equal(12.5m, first.getContentsValueByName<decimal>("Amount"));
            Assert.Equal(new DateTime(1815, 12, 10), first.getContentsValueByName<DateTime>("Born"));
            Assert.True(first.getContentsValueByName<bool>("Active"));
            Assert.Equal("Ada", first.getContentsValueByName(CLType.@string, "Name"));
            Assert.Equal("12.50", first.getStringContentsValueByName("Amount", "0.00"));
            // The byte array is read from the inner ADORecord, reached through RecordAccess below.
            Assert.Equal(new byte[] { 1, 2 }, first.Instance().GetContentsValueByName<byte[]>("Data"));
            // The try variants report failure instead of throwing, both for text that is no number
            // and for a column that does not exist.
            TryResult<int> tried = first.tryGetContentsValueByName<int>("Name");
            Assert.False(tried.isSuccessful);
            Assert.False(first.tryGetContentsValueByName<string>("Missing").isSuccessful);
            Assert.True(first.tryGetStringContentsValueByName("Name").isSuccessful);
            first.dispose();

            // A query without rows gives null rather than an empty record.
            Assert.Null(helper.getFirstRecord("SELECT * FROM [Rows] WHERE 1 = 0"));
            Assert.Equal(3, (await helper.getRecordSetAsync("SELECT * FROM [Rows]")).recCount);
        }

        [Fact]
        public async Task ReadsSeveralResultSets()
        {
            ADOHelperTS helper = People("Sets");
            // Two statements in one batch give two sets in order: three names, then a single count
            // row.
            string twoQueries = "SELECT [Name] FROM [Sets]; SELECT COUNT(*) AS [Count] FROM [Sets]";

            Assert.Equal(new long[] { 3, 1 }, helper.getRecordSetCollection(twoQueries).Select(set => set.recCount));
            Assert.Equal(new long[] { 3, 1 }, (await helper.getRecordSetCollectionAsync(twoQueries)).Select(set => set.recCount));
        }

        [Fact]
        public async Task EditsRowsThroughTheSchema()
        {
            ADOHelperTS helper = People("Edits");
            // Opened with false as second argument, the set is expected to carry the primary key
            // name, field list and view config of the table, which save and delete use.
            ADORecordSetTS records = helper.getRecordSet("SELECT * FROM [Edits]", false);

            Assert.Equal("ID", records.primaryKeyFldName);
            // The key is still found when a WHERE clause follows the table on a new line.
            Assert.Equal("ID", helper.getRecordSet("SELECT * FROM [Edits]\nWHERE [ID] > 0", false).primaryKeyFldName);
            Assert.Equal(new object[] { "ID", "Name", "Amount", "Born", "Active", "Data" }, (object[])records.fieldList);
            ADOViewConfigTS config = records.viewConfig;
            Assert.Equal(6, config.fldCount);
            ADOFieldTS name = config.fldList.Single(f => f.name == "Name");
            // The view config reports the length 50, NOT NULL and the default 'nobody' of Name,
            // and the BIT default as the text "1".
            Assert.Equal((50L, false, "nobody"), (name.len, name.isNullable, name.defaultValue));
            Assert.Equal("1", config.fldList.Single(f => f.name == "Active").defaultValue);
            Assert.True(config.primaryKeyFld.isIdentity);

            // On the identity-keyed table the new record gets no ID from the test; after save it
            // holds the generated 4, the next value after the three seeded rows.
            ADORecordTS added = records.newRecord();
            added.setContentsByName("Name", "Dee");
            Assert.True(added.save());
            Assert.Equal(4, added.getContentsValueByName<int>("ID"));

            // Each fetch opens its own set, so a record is saved or deleted on its own.
            ADORecordTS bob = helper.getRecordSet("SELECT * FROM [Edits] WHERE [Name] = 'Bob'", false).currentRecord;
            bob.setContentsByName("Amount", 99m);
            Assert.True(await bob.saveAsync());
            Assert.Equal(99m, helper.executeScalar<decimal>("SELECT [Amount] FROM [Edits] WHERE [Name] = 'Bob'"));

            Assert.True(helper.getRecordSet("SELECT * FROM [Edits] WHERE [Name] = 'Cy'", false).currentRecord.delete());
            // gone and the deleted record come from two separate queries for the same row; once
            // the row is deleted, save on gone returns false rather than throwing.
            ADORecordTS gone = helper.getRecordSet("SELECT * FROM [Edits] WHERE [Name] = 'Ada'", false).currentRecord;
            Assert.True(await helper.getRecordSet("SELECT * FROM [Edits] WHERE [Name] = 'Ada'", false).currentRecord.deleteAsync());
            gone.setContentsByName("Amount", 1m);
            Assert.False(gone.save());
            // Left are the edited second row and the added one; the first and third rows are gone.
            Assert.Equal(new[] { "Bob", "Dee" }, helper.getRecordSet("SELECT [Name] FROM [Edits] ORDER BY [Name]").Select(r => r.getContentsByName("Name")));
        }

        [Fact]
        public void InsertsWithAGivenKey()
        {
            // The GUID key column has no default and is no identity, yet save must fill it with a
            // non-empty Guid that the record and the table agree on.
            ADOHelperTS helper = sql.Helper();
            helper.executeCommandRaw("DROP TABLE IF EXISTS [Keys]");
            helper.executeCommandRaw("CREATE TABLE [Keys] ([Key] UNIQUEIDENTIFIER PRIMARY KEY NOT NULL, [Text] NVARCHAR(20), [Rate] DECIMAL(18,6))");
            ADORecordSetTS records = helper.getRecordSet("SELECT * FROM [Keys]", false);

            ADORecordTS added = records.newRecord();
            added.setContentsByName("Text", "given");
            added.setContentsByName("Rate", 0.123456m);
            Assert.True(added.save());

            Guid key = added.getContentsValueByName<Guid>("Key");
            Assert.NotEqual(Guid.Empty, key);
            var command = new ADOSqlCommandTS("SELECT [Text] FROM [Keys] WHERE [Key] = @key");
            command.parameters.addWithValue("@key", SqlDbType.uniqueidentifier, key);
            Assert.Equal("given", helper.executeScalar<string>(command));
            // DECIMAL(18,6) keeps all six decimals of 0.123456.
            Assert.Equal(0.123456m, helper.executeScalar<decimal>("SELECT [Rate] FROM [Keys]"));
            Assert.Equal(key, (Guid)helper.getFirstRecord("SELECT * FROM [Keys]").getContentsValueByName<ADOCombitGuid>("Key"));

            helper.executeCommandRaw("DROP TABLE IF EXISTS [Numbers]");
            helper.executeCommandRaw("CREATE TABLE [Numbers] ([No] INT PRIMARY KEY NOT NULL, [Text] NVARCHAR(20))");
            // NewRecord on the inner set also takes an anonymous object whose property names match
            // the columns, so the key 7 is saved as given.
            Assert.True(new ADORecordTS(helper.getRecordSet("SELECT * FROM [Numbers]", false).Instance.NewRecord(new { No = 7, Text = "seven" })).save());
            Assert.Equal("seven", helper.executeScalar<string>("SELECT [Text] FROM [Numbers] WHERE [No] = 7"));
        }

        [Fact]
        public async Task CommitsAndRollsBackTransactions()
        {
            // The inner ADOHelper is used to reach savepoints and the transaction count.
            ADOHelper helper = People("Transactions").Instance;

            Assert.True(helper.BeginTransaction());
            Assert.Equal(1, helper.GetTransactionCount());
            helper.ExecuteCommandRaw("DELETE FROM [Transactions] WHERE [Name] = 'Ada'");
            // Rolling back to the named savepoint undoes only the second delete and leaves the
            // transaction open, so the commit keeps the first delete and 2 rows remain.
            Assert.True(helper.SaveTransaction("afterAda"));
            helper.ExecuteCommandRaw("DELETE FROM [Transactions] WHERE [Name] = 'Bob'");
            Assert.True(helper.RollbackTransaction("afterAda"));
            Assert.True(helper.CommitTransaction());
            Assert.Equal(0, helper.GetTransactionCount());
            Assert.Equal(2, helper.ExecuteScalar<int>("SELECT COUNT(*) FROM [Transactions]"));
            // The batch runs in a transaction of its own; its failing second statement makes it
            // return -1 and undoes the first delete, so the count stays 2.
            Assert.Equal(-1, helper.ExecuteCommandRawTransaction("DELETE FROM [Transactions]; SELEKT nothing"));
            Assert.Equal(2, helper.ExecuteScalar<int>("SELECT COUNT(*) FROM [Transactions]"));

            Assert.True(await helper.BeginTransactionAsync());
            Assert.Equal(1, await helper.GetTransactionCountAsync());
            helper.ExecuteCommandRaw("DELETE FROM [Transactions]");
            // The rollback restores the whole table; the next transaction deletes one row and
            // commits, leaving 1.
            Assert.True(await helper.RollbackTransactionAsync());
            Assert.True(await helper.BeginTransactionAsync());
            helper.ExecuteCommandRaw("DELETE FROM [Transactions] WHERE [Name] = 'Bob'");
            Assert.True(await helper.CommitTransactionAsync());
            Assert.Equal(1, helper.ExecuteScalar<int>("SELECT COUNT(*) FROM [Transactions]"));
        }

        [Fact]
        public async Task ListsTheDatabases()
        {
            // The second database is opened first; the list must then hold it and the test
            // database but not master.
            sql.Helper("Second").testConnection();
            ADOHelper helper = sql.Helper().Instance;

            Assert.Contains("Second", helper.LoadDatabases());
            Assert.Contains("Tests", await helper.LoadDatabasesAsync());
            Assert.DoesNotContain("master", helper.LoadDatabases());
        }

        [Fact]
        public void ABadStatementSetsTheLastErrorUntilTheNextGoodCall()
        {
            ADOHelperTS helper = sql.Helper();
            var logged = new List<string>();
            // Collects each logged message so the test can see the error was logged as well.
            helper.Instance.OnLogging += (_, e) => logged.Add(e.Message);

            // A failing statement returns -1 and fills lastError with its text and a non-zero
            // code.
            Assert.Equal(-1, helper.executeCommandRaw("SELEKT nothing"));
            Assert.True(helper.hasError);
            Assert.Contains("syntax error", helper.lastError.errorText);
            Assert.NotEqual(0, helper.lastError.errorCode);
            Assert.Contains(logged, message => message.Contains("syntax error"));

            // With ADOSqlExceptionOutput on, errorTextFormatted must begin with "Nachricht " and
            // hold the server's message, while the failing query returns null instead of throwing.
            helper.Instance.Options.ADOSqlExceptionOutput = true;
            Assert.Null(helper.getRecordSet("SELECT * FROM [NoSuchTable]"));
            Assert.StartsWith("Nachricht ", helper.lastError.errorTextFormatted);
            Assert.Contains("no such table", helper.lastError.errorTextFormatted);

            // A successful call clears hasError, so the error state describes the last call only.
            Assert.Equal(1, helper.executeScalar<int>("SELECT 1"));
            Assert.False(helper.hasError);

            // A connection that fails within the one-second timeout is reported the same way, as
            // null and hasError, not as an exception.
            var unreachable = new ADOHelperTS(ADOConnectionBuilderTS.fromConnectionString("Data Source=127.0.0.1,1;User ID=sa;Password=secret;Connect Timeout=1"));
            Assert.Null(unreachable.getRecordSet("SELECT 1"));
            Assert.True(unreachable.hasError);
        }
        [Fact]
        public void PicksRowsInTheSelectionDialog()
        {
            ADORecordSetTS records = People("Dialog").getRecordSet("SELECT * FROM [Dialog] ORDER BY [ID]");

            // Selecting grid row 1 returns the record of the second row.
            ADORecordTS picked = WithDialog(dialog => Choose(dialog, 1), () => records.dialogSelectRecord("Pick one"));
            Assert.Equal("Bob", picked.getContentsByName("Name"));

            ADORecordSetTS several = WithDialog(dialog => Choose(dialog, 0, 2), () => records.dialogSelectRecordMultiple("Pick some"));
            Assert.Equal(new[] { "Ada", "Cy" }, several.Select(r => r.getContentsByName("Name")));

            // Cancel gives null for a single pick, while accepting with nothing selected in
            // multiple mode gives an empty set that can still be sorted.
            Assert.Null(WithDialog(dialog => ((Button)dialog.CancelButton).PerformClick(), () => records.dialogSelectRecord("Cancel")));

            ADORecordSetTS none = WithDialog(dialog => Choose(dialog), () => records.dialogSelectRecordMultiple("Pick none"));
            none.Instance.Sort("Name");
            Assert.Equal(0, none.recCount);
        }

        /// <summary>
        /// Clears the grid's own selection first so only the given rows count, then clicks the
        /// accept button, which closes the dialog and lets show return.
        /// </summary>
        private static void Choose(ADORecordSelectDialog dialog, params int[] rows)
        {
            Assert.Equal(3, dialog.Grid.Rows.Count);
            dialog.Grid.ClearSelection();
            foreach (int row in rows)
            {
                dialog.Grid.Rows[row].Selected = true;
            }
            ((Button)dialog.AcceptButton).PerformClick();
        }

        /// <summary>Acts as the user once the dialog is shown.</summary>
        private static T WithDialog<T>(Action<ADORecordSelectDialog> user, Func<T> show)
        {
            // show blocks in the modal dialog's message loop, where the timer keeps ticking every
            // 50 ms; the tick stops the timer before acting so the user action runs once, and
            // using disposes the timer after show returns.
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (_, _) =>
            {
                if (Application.OpenForms.OfType<ADORecordSelectDialog>().FirstOrDefault(f => f.Visible) is { } dialog)
                {
                    timer.Stop();
                    user(dialog);
                }
            };
            timer.Start();
            return show();
        }
    }

    /// <summary>
    /// Reads ADORecordTS's private field "instance" by reflection; if that field is renamed,
    /// GetField returns null and the call throws NullReferenceException.
    /// </summary>
    internal static class RecordAccess
    {
        internal static ADORecord Instance(this ADORecordTS record) =>
            (ADORecord)typeof(ADORecordTS).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(record);
    }
}
