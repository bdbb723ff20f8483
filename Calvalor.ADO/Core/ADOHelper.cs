/*
 * Wraps a SQL Server connection for three jobs: running commands, scalar queries and record-set
 * loads; writing single DataRow changes back as Insert, Update or Delete statements; and reading
 * table schema into ADOViewConfig. Every call gets the shared connection through the Connection
 * property, which creates and opens it on demand. Outside transaction mode, each call disposes the
 * connection again in a finally block, so every call works on a freshly opened connection.
 * BeginTransaction switches ExecutionMode to Transaction and stores the SqlTransaction in a field
 * that later commands join, and CommitTransaction or RollbackTransaction must follow to end that
 * mode and release the connection. Failures are not thrown by default: public methods reset
 * LastError, record the exception there, raise OnLogging and return null, -1, false or default,
 * unless ErrorMode is ThrowError.
 */
using Calvalor.ADO.Core.Classes;
using Calvalor.ADO.Core.Classes.Helper;
using Calvalor.ADO.Core.Enums;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Calvalor.ADO.Core;

/// <summary>
/// One instance keeps a single connection, one transaction field and one LastError, and all calls
/// on that instance share them. A call that finds the connection connecting, executing or fetching
/// waits in LoadSqlConnection and throws if it stays busy.
/// </summary>
public class ADOHelper
{
	/// <summary>
	/// Number of 200 ms waits LoadSqlConnection makes for a busy connection before it throws, so
	/// about one second in total.
	/// </summary>
	private const int retryCount = 5;
	/// <summary>
	/// Name of the table variable that GetInsertCommand declares to capture the generated key
	/// through an OUTPUT clause; it has to remain a valid T-SQL variable name starting with @.
	/// </summary>
	private const string OutputClauseValueTableName = "@ADOHelperOutputClauseValueTable";
	
	/// <summary>
	/// Source of the connection string and of the server and database defaults. It stays null after
	/// the protected constructor until LoadFromCRMInstance sets it, and OpenSqlConnection,
	/// GetViewConfigFromQueryLocation and CreateNewInstance dereference it.
	/// </summary>
	protected ADOConnectionBuilder ConnectionBuilder = null;

	/// <summary>
	/// Created lazily on first read, so the getter never returns null, even after Options has been
	/// set to null.
	/// </summary>
	public ADOOptions Options {
		get {
			if (options is null) {
				options = new ADOOptions();
			}
			return options;
		}
		set => options = value;
	}

	public event EventHandler<ADOLogEventArgs> OnLogging;

	/// <summary>
	/// The value is pushed into ConnectionBuilder when one exists. If it is set before a builder
	/// exists, it is only kept in _timeout.
	/// </summary>
	public int Timeout {
		get => _timeout;
		set {
			_timeout = value;
			if (ConnectionBuilder != null)
				ConnectionBuilder.Timeout = _timeout;
		}
	}

	public string ConfigurationPath { get; set; } = string.Empty;
	public string RegistryProductName { get; set; } = "Calvalor.ADO";

	/// <summary>
	/// ClearLastError replaces this with a new object at the start of most public calls, so callers
	/// must read it right after the call they care about.
	/// </summary>
	public ADOLastError LastError = new ADOLastError();
	private int _timeout = 15;

	/// <summary>
	/// Only BeginTransaction, BeginTransactionAsync and the CreateAndExecute helpers set
	/// Transaction, and EndTransaction resets it. While it is Transaction, the finally blocks of
	/// the execute and load methods skip disposing the connection.
	/// </summary>
	public ADOExecutionMode ExecutionMode { get; private set; } = ADOExecutionMode.Execution;
	public ADOErrorMode ErrorMode { get; set; } = ADOErrorMode.Default;

	/// <summary>
	/// True only when LastError carries non-blank text. The one-shot transaction helpers use it to
	/// choose between commit and rollback, because the internal execute methods record exceptions
	/// instead of throwing them.
	/// </summary>
	public bool HasError => LastError != null && !string.IsNullOrWhiteSpace(LastError.ErrorText);
	private ADOOptions options;

	protected SqlConnection _sqlConnection;

	/// <summary>
	/// Each read runs LoadSqlConnection, so merely reading the property can create the connection,
	/// open it, or wait and then throw if it is busy. The setter replaces the field without
	/// disposing the previous connection.
	/// </summary>
	internal SqlConnection Connection {
		get {
			_sqlConnection = LoadSqlConnection(_sqlConnection);
			return _sqlConnection;
		}
		set => _sqlConnection = value;
	}

	/// <summary>
	/// Set only by BeginTransaction and BeginTransactionAsync, and cleared by EndTransaction.
	/// Public execute and record-set methods pass it on, so their commands join the open
	/// transaction; outside one it is null and commands run without a transaction.
	/// </summary>
	private SqlTransaction transaction;


	/// <summary>
	/// These three properties read through Connection, so they open a connection if needed, and
	/// nothing here disposes it again afterwards.
	/// </summary>
	public string ServerVersion => Connection?.ServerVersion;
	public string DatabaseName => Connection?.Database;
	public string InstanceName => Connection?.DataSource;
	/// <summary>
	/// Reads the field directly, so it never opens a connection. It is null unless a SqlCredential
	/// was assigned to the connection, so credentials given only inside the connection string yield
	/// null.
	/// </summary>
	public string UserName => _sqlConnection?.Credential?.UserId;

	/// <summary>
	/// LoadSqlConnection forwards each new SqlConnection's InfoMessage here. Handlers added later
	/// still receive messages, because the forwarding lambda reads the event when it fires.
	/// </summary>
	public event SqlInfoMessageEventHandler SqlInfoMessage;

	/// <summary>
	/// Leaves ConnectionBuilder null, so a derived class must call LoadFromCRMInstance before
	/// anything opens a connection.
	/// </summary>
	protected ADOHelper()
	{
	}

	public ADOHelper(ADOConnectionBuilder connectionStringBuilder)
	{
		ConnectionBuilder = connectionStringBuilder;
	}

	protected void LoadFromCRMInstance(ADOConnectionBuilder connectionStringBuilder, string registryName,
		string configPath)
	{
		// Sets the builder and the product and path settings for instances made through the
		// protected constructor; a connection that is already open keeps its current connection
		// string.
		ConnectionBuilder = connectionStringBuilder;
		RegistryProductName = registryName;
		ConfigurationPath = configPath;
	}

	/// <summary>
	/// The new instance shares the same ConnectionBuilder object, so later changes to the builder
	/// are seen by both. Only RegistryProductName and ConfigurationPath are copied; Options,
	/// ErrorMode, the Timeout field, event handlers, the connection and any transaction start
	/// fresh.
	/// </summary>
	public ADOHelper CreateNewInstance()
	{
		ADOHelper instance = new(ConnectionBuilder) {
			RegistryProductName = RegistryProductName,
			ConfigurationPath = ConfigurationPath
		};
		return instance;
	}

	/// <summary>
	/// Works on a copy of the builder so the new ApplicationName does not leak into this instance;
	/// with a null ConnectionBuilder the Copy call throws NullReferenceException.
	/// </summary>
	public ADOHelper CreateNewInstance(string applicationName)
	{
		ADOConnectionBuilder connectionBuilder = ConnectionBuilder.Copy();
		connectionBuilder.ApplicationName = applicationName;
		ADOHelper instance = new(connectionBuilder) {
			RegistryProductName = RegistryProductName,
			ConfigurationPath = ConfigurationPath
		};
		return instance;
	}

	#region Transaction

	/// <summary>
	/// Used by the CreateAndExecute helpers, which start and end their own transaction. Without
	/// this guard, their EndTransaction call would also end a transaction opened through
	/// BeginTransaction.
	/// </summary>
	private void EnsureNoTransaction()
	{
		if (ExecutionMode == ADOExecutionMode.Transaction) {
			throw new InvalidOperationException("Diese Methode kann im Transaktionsmodus nicht ausgeführt werden");
		}
	}

	/// <summary>
	/// Both checks are needed, because the one-shot helpers set ExecutionMode to Transaction while
	/// the field stays null; their transaction lives in a local variable.
	/// </summary>
	private bool IsValidTransactionMode()
	{
		if (ExecutionMode != ADOExecutionMode.Transaction) {
			return false;
		}

		if (transaction is null) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Resets the mode first so the connection counts as ordinary again, then disposes the
	/// transaction and the connection. Clearing the field last is what lets BeginTransaction start
	/// a new transaction.
	/// </summary>
	private void EndTransaction()
	{
		ExecutionMode = ADOExecutionMode.Execution;
		transaction?.Dispose();
		Connection?.Dispose();
		transaction = null;
	}

	/// <summary>
	/// Returns false with LastError set when a transaction is already stored; that check throws
	/// inside the try, so it is reported like any other error. The transaction lives on the shared
	/// connection, which stays open until a commit or rollback.
	/// </summary>
	public bool BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted,
		string transactionName = null)
	{
		ClearLastError();
		try {
			if (transaction is not null) {
				throw new InvalidOperationException("Es existiert bereits eine Transaktion");
			}

			transaction = Connection.BeginTransaction(isolationLevel, transactionName);
			ExecutionMode = ADOExecutionMode.Transaction;
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, $"{ex.Message} [BeginTransaction Transaction {transactionName} | {isolationLevel}]",
				ex);
			SetLastError(ex);
			return false;
		}

		return true;
	}

	public async Task<bool> BeginTransactionAsync(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
	{
		return await BeginTransactionAsync(CancellationToken.None, isolationLevel);
	}

	/// <summary>
	///     Starten der Transaction 
	/// </summary>
	public async Task<bool> BeginTransactionAsync(CancellationToken cancellationToken,
		IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
	{
		// Same flow as BeginTransaction but without a transaction name. The cast is needed because
		// the async method inherited from DbConnection returns a DbTransaction.
		ClearLastError();
		try {
			if (transaction is not null) {
				throw new InvalidOperationException("Es existiert bereits eine Transaktion");
			}

			transaction =
				(SqlTransaction)await Connection.BeginTransactionAsync(isolationLevel, cancellationToken);
			ExecutionMode = ADOExecutionMode.Transaction;
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, $"{ex.Message} [BeginTransaction Transaction {isolationLevel}]", ex);
			SetLastError(ex);
			return false;
		}

		return true;
	}

	/// <summary>
	///     Abschließen der Transaction mit COMMIT
	/// </summary>
	public async Task<bool> CommitTransactionAsync()
	{
		return await CommitTransactionAsync(CancellationToken.None);
	}

	public async Task<bool> CommitTransactionAsync(CancellationToken cancellationToken)
	{
		ClearLastError();
		try {
			// When no transaction is active, nothing is committed and the method still returns
			// true. The finally runs EndTransaction on success and failure alike, so a failed
			// commit also leaves transaction mode and disposes the connection.
			if (IsValidTransactionMode()) {
				await transaction.CommitAsync(cancellationToken);
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [Commit Transaction]", ex);
			SetLastError(ex);
			return false;
		}
		finally {
			EndTransaction();
		}

		return true;
	}

	/// <summary>
	///     Abschließen der Transaction mit COMMIT
	/// </summary>
	public bool CommitTransaction()
	{
		ClearLastError();
		try {
			// Same rules as CommitTransactionAsync: nothing is done and true is returned outside a
			// transaction, and EndTransaction always runs.
			if (IsValidTransactionMode()) {
				transaction.Commit();
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [Commit Transaction]", ex);
			SetLastError(ex);
			return false;
		}
		finally {
			EndTransaction();
		}

		return true;
	}

	/// <summary>
	///     Transaktion mit Rollback abschließen
	/// </summary>
	public async Task<bool> RollbackTransactionAsync()
	{
		return await RollbackTransactionAsync(CancellationToken.None);
	}

	public async Task<bool> RollbackTransactionAsync(CancellationToken cancellationToken)
	{
		ClearLastError();
		try {
			if (IsValidTransactionMode()) {
				await transaction.RollbackAsync(cancellationToken);
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [Rollback Transaction]", ex);
			SetLastError(ex);
			return false;
		}
		finally {
			EndTransaction();
		}

		return true;
	}

	/// <summary>
	///     Transaktion mit Rollback abschließen
	/// </summary>
	public bool RollbackTransaction(string transactionName = null)
	{
		ClearLastError();
		try {
			if (IsValidTransactionMode()) {
				// A name rolls back only to that savepoint or named transaction, and the
				// transaction stays open. That is why the finally below ends transaction mode only
				// for an unnamed rollback.
				if (string.IsNullOrWhiteSpace(transactionName)) {
					transaction.Rollback();
				}
				else {
					transaction.Rollback(transactionName);
				}
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [Rollback Transaction " + transactionName + "]", ex);
			SetLastError(ex);
			return false;
		}
		finally {
			if (string.IsNullOrWhiteSpace(transactionName)) {
				EndTransaction();
			}
		}

		return true;
	}

	/// <summary>
	///     Innerhalb der Transaktion einen Savepoint setzen
	/// </summary>
	public bool SaveTransaction(string savePointName)
	{
		ClearLastError();
		try {
			if (IsValidTransactionMode()) {
				// Outside a transaction this does nothing and returns true. Passing the same name
				// to RollbackTransaction later undoes the work done after this point without
				// ending the transaction.
				transaction.Save(savePointName);
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [Save Transaction " + savePointName + "]", ex);
			SetLastError(ex);
			return false;
		}

		return true;
	}

	public async Task<int> GetTransactionCountAsync()
	{
		return await GetTransactionCountAsync(CancellationToken.None);
	}

	public async Task<int> GetTransactionCountAsync(CancellationToken cancellationToken)
	{
		ClearLastError();
		// @@TRANCOUNT is read through GetRecordSet, which attaches the transaction field. Inside a
		// transaction the query therefore runs on that transaction's connection and counts its
		// nesting.
		ADOSqlCommand sqlCommand = new("Select @@TRANCOUNT as [Trancount]");
		try {
			using ADORecordSet recordSet = await GetRecordSetAsync(sqlCommand, cancellationToken);
			return GetTransactionCount(recordSet);
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [" + sqlCommand?.ToString() + "]", ex);
			SetLastError(ex);
			// -1 marks failure, since a real count is never negative.
			return -1;
		}
	}

	public int GetTransactionCount()
	{
		ClearLastError();
		ADOSqlCommand sqlCommand = new("Select @@TRANCOUNT as [Trancount]");
		try {
			using ADORecordSet recordSet = GetRecordSet(sqlCommand);
			return GetTransactionCount(recordSet);
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [" + sqlCommand?.ToString() + "]", ex);
			SetLastError(ex);
			return -1;
		}
	}

	/// <summary>
	/// The record set is null when GetRecordSet failed, so the exception stored in LastError
	/// becomes the inner exception. Both throws are caught by the public callers and turned into
	/// -1.
	/// </summary>
	private int GetTransactionCount(ADORecordSet recordSet)
	{
		if (recordSet is null) {
			throw new Exception("RecordSet konnte nicht geladen werden", LastError?.ErrorException);
		}

		if (!recordSet.MoveFirst()) {
			throw new Exception("Es wurde kein Datensatz gefunden");
		}

		using ADORecord record = recordSet.CurrentRecord;
		return record.GetContentsValueByName<int>("Trancount");
	}

	#endregion

	/// <summary>
	///     Ausführen eines Befehls ohne Transaktion
	/// </summary>
	/// <returns>Rückgabe der Zeilen als Anzahl</returns>
	public async Task<long> ExecuteCommandRawAsync(ADOSqlCommand adoSqlCommand)
	{
		ClearLastError();
		// Passing the transaction field makes the command join a transaction started by
		// BeginTransaction; when the field is null, the command runs without a transaction.
		return await InternalExecuteCommandRawAsync(adoSqlCommand, CancellationToken.None, transaction);
	}

	public async Task<long> ExecuteCommandRawAsync(string command)
	{
		ClearLastError();
		return await InternalExecuteCommandRawAsync(new ADOSqlCommand(command), CancellationToken.None, transaction);
	}

	public async Task<long> ExecuteCommandRawAsync(ADOSqlCommand adoSqlCommand, CancellationToken cancellationToken)
	{
		ClearLastError();
		return await InternalExecuteCommandRawAsync(adoSqlCommand, cancellationToken, transaction);
	}

	public async Task<long> ExecuteCommandRawAsync(string command, CancellationToken cancellationToken)
	{
		ClearLastError();
		return await InternalExecuteCommandRawAsync(new ADOSqlCommand(command), cancellationToken, transaction);
	}

	public long ExecuteCommandRaw(ADOSqlCommand adoSqlCommand)
	{
		ClearLastError();
		return InternalExecuteCommandRaw(adoSqlCommand, transaction);
	}

	public long ExecuteCommandRaw(string command)
	{
		ClearLastError();
		return InternalExecuteCommandRaw(new ADOSqlCommand(command), transaction);
	}

	/// <summary>
	///     Ausführen eines Befehls ohne Transaktion mit einem skalaren Ergebnis als Abfrage-Ergebnis.
	/// </summary>
	/// <returns>Rückgabe der Zeilen als Anzahl 1. Zeile, 1. Spalte.</returns>
	public async Task<T> ExecuteScalarAsync<T>(ADOSqlCommand adoSqlCommand, string format = "")
	{
		// Failure returns default(T), for example 0 for int, which cannot be told apart from a
		// real 0 without checking HasError. The format string is passed on to TypeConvertHelper
		// for the conversion.
		ClearLastError();
		return await InternalExecuteScalarAsync<T>(adoSqlCommand, CancellationToken.None, transaction, format);
	}

	public async Task<T> ExecuteScalarAsync<T>(string command, string format = "")
	{
		ClearLastError();
		return await InternalExecuteScalarAsync<T>(new ADOSqlCommand(command), CancellationToken.None, transaction,
			format);
	}

	public async Task<T> ExecuteScalarAsync<T>(ADOSqlCommand adoSqlCommand, CancellationToken cancellationToken,
		string format = "")
	{
		ClearLastError();
		return await InternalExecuteScalarAsync<T>(adoSqlCommand, cancellationToken, transaction, format);
	}

	public async Task<T> ExecuteScalarAsync<T>(string command, CancellationToken cancellationToken,
		string format = "")
	{
		ClearLastError();
		return await InternalExecuteScalarAsync<T>(new ADOSqlCommand(command), cancellationToken, transaction,
			format);
	}

	public T ExecuteScalar<T>(ADOSqlCommand adoSqlCommand, string format = "")
	{
		ClearLastError();
		return InternalExecuteScalar<T>(adoSqlCommand, transaction, format);
	}

	public T ExecuteScalar<T>(string command, string format = "")
	{
		ClearLastError();
		return InternalExecuteScalar<T>(new ADOSqlCommand(command), transaction, format);
	}

	/// <summary>
	///     Ausführen eines Befehls mit Transaktion
	/// </summary>
	/// <returns>Rückgabe der Zeilen als Anzahl</returns>
	public async Task
		<long> ExecuteCommandRawTransactionAsync(ADOSqlCommand adoSqlCommand)
	{
		// Runs the command in its own transaction, which is committed or rolled back before the
		// method returns. The result is -1 when the transaction could not be used or the command
		// failed.
		ClearLastError();
		return await CreateAndExecuteCommandRawTransactionAsync(adoSqlCommand, CancellationToken.None);
	}

	public async Task<long> ExecuteCommandRawTransactionAsync(string command)
	{
		ClearLastError();
		return await CreateAndExecuteCommandRawTransactionAsync(new ADOSqlCommand(command),
			CancellationToken.None);
	}

	public async Task
		<long> ExecuteCommandRawTransactionAsync(ADOSqlCommand adoSqlCommand, CancellationToken cancellationToken)
	{
		ClearLastError();
		return await CreateAndExecuteCommandRawTransactionAsync(adoSqlCommand, cancellationToken);
	}

	public async Task<long> ExecuteCommandRawTransactionAsync(string command, CancellationToken cancellationToken)
	{
		ClearLastError();
		return await CreateAndExecuteCommandRawTransactionAsync(new ADOSqlCommand(command), cancellationToken);
	}

	public long ExecuteCommandRawTransaction(ADOSqlCommand adoSqlCommand)
	{
		ClearLastError();
		return CreateAndExecuteCommandRawTransaction(adoSqlCommand);
	}

	public long ExecuteCommandRawTransaction(string command)
	{
		ClearLastError();
		return CreateAndExecuteCommandRawTransaction(new ADOSqlCommand(command));
	}

	#region Erstellen ADO-Transaction

	/// <summary>
	///     Ausführen eines Befehls mit Transaktion
	/// </summary>
	/// <returns>Rückgabe der Zeilen als Anzahl</returns>
	private async Task<long> CreateAndExecuteCommandRawTransactionAsync(ADOSqlCommand adoSqlCommand,
		CancellationToken cancellationToken)
	{
		// EnsureNoTransaction throws inside the try, so an active BeginTransaction transaction
		// yields -1 and a LastError entry rather than an exception, unless ErrorMode is
		// ThrowError.
		try {
			EnsureNoTransaction();
			using SqlTransaction sqlTransaction = (SqlTransaction)await Connection.BeginTransactionAsync();
			try {
				// Transaction mode stops InternalExecuteCommandRawAsync from disposing the
				// connection in its finally; otherwise the connection would be gone before
				// CommitAsync or RollbackAsync run.
				ExecutionMode = ADOExecutionMode.Transaction;
				long result =
					await InternalExecuteCommandRawAsync(adoSqlCommand, cancellationToken, sqlTransaction);
				// The inner method records failures in LastError and returns -1 instead of
				// throwing. HasError, which the public caller cleared just before, is therefore
				// what selects the rollback.
				if (HasError) {
					await sqlTransaction.RollbackAsync();
					return result;
				}

				await sqlTransaction.CommitAsync();
				return result;
			}
			catch {
				// Reached when the inner call throws, for example through SetLastError under
				// ErrorMode.ThrowError; the rollback happens before the exception moves on to the
				// outer catch.
				await sqlTransaction.RollbackAsync();
				throw;
			}
			finally {
				// Runs after the commit or rollback: it restores Execution mode and disposes the
				// connection. The transaction field stays null throughout, because this
				// transaction is the local variable that the using statement disposes.
				EndTransaction();
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [" + adoSqlCommand + "]", ex);
			SetLastError(ex);
			return -1;
		}
	}


	/// <summary>
	///     Ausführen eines Befehls mit Transaktion
	/// </summary>
	/// <returns>Rückgabe der Zeilen als Anzahl</returns>
	private long CreateAndExecuteCommandRawTransaction(ADOSqlCommand adoSqlCommand)
	{
		try {
			// Same sequence as the async helper, with synchronous begin, commit and rollback
			// calls.
			EnsureNoTransaction();
			using SqlTransaction sqlTransaction = Connection.BeginTransaction();
			try {
				ExecutionMode = ADOExecutionMode.Transaction;
				long result = InternalExecuteCommandRaw(adoSqlCommand, sqlTransaction);
				if (HasError) {
					sqlTransaction.Rollback();
					return result;
				}

				sqlTransaction.Commit();
				return result;
			}
			catch {
				sqlTransaction.Rollback();
				throw;
			}
			finally {
				EndTransaction();
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message + " [" + adoSqlCommand + "]", ex);
			SetLastError(ex);
			return -1;
		}
	}

	#endregion

	#region Executions

	private SqlCommand GetExecuteCommand(ADOSqlCommand adoSqlCommand, SqlTransaction sqlTransaction)
	{
		// Every execute path checks the command with SQLCommandHelper.ContainsSqlInjection before
		// building the SqlCommand. A flagged command throws, and the caller turns that into a
		// logged -1 or default result.
		bool isInjected = SQLCommandHelper.ContainsSqlInjection(adoSqlCommand);

		if (isInjected) {
			throw new Exception("Mögliche SQL-Injektion erkannt: " + adoSqlCommand);
		}

		SqlCommand sqlCommand = adoSqlCommand.GetSqlCommand(Connection, sqlTransaction);
		sqlCommand.Connection = Connection;
		return sqlCommand;
	}

	/// <summary>
	///     Ausführen eines Befehls ohne Ergebnis
	/// </summary>
	/// <returns>Rückgabe der Zeilen als Anzahl</returns>
	private async Task<long> InternalExecuteCommandRawAsync(ADOSqlCommand adoSqlCommand,
		CancellationToken cancellationToken, SqlTransaction sqlTransaction)
	{
		// A null command is reported through Log and LastError and returns -1 without touching the
		// connection.
		if (adoSqlCommand is null) {
			string errorMessage = string.Format("Argument {0} is null", nameof(adoSqlCommand));
			Log(ADOLogLevel.Error, errorMessage);
			SetLastError(new ArgumentException(errorMessage, nameof(adoSqlCommand)));
			return -1;
		}

		long result;
		try {
			using (SqlCommand sqlCommand = GetExecuteCommand(adoSqlCommand, sqlTransaction)) {
				// ExecuteNonQuery returns the number of affected rows. It returns -1 for
				// statements that affect no rows in the DML sense or when SET NOCOUNT is on, the
				// same value this method uses for failure.
				result = await sqlCommand.ExecuteNonQueryAsync(cancellationToken);
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, $"{ex.Message} [{adoSqlCommand}]", ex);
			SetLastError(ex);
			return -1;
		}
		finally {
			// Outside transaction mode the connection is disposed after every call, and the next
			// call reopens it through Connection. In transaction mode it must stay open for the
			// remaining commands and the commit.
			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		return result;
	}

	/// <summary>
	///     Ausführen eines Befehls ohne Ergebnis
	/// </summary>
	/// <returns>Rückgabe der Zeilen als Anzahl</returns>
	private long InternalExecuteCommandRaw(ADOSqlCommand adoSqlCommand, SqlTransaction sqlTransaction)
	{
		if (adoSqlCommand is null) {
			string errorMessage = string.Format("Argument {0} is null", nameof(adoSqlCommand));
			Log(ADOLogLevel.Error, errorMessage);
			SetLastError(new ArgumentException(errorMessage, nameof(adoSqlCommand)));
			return -1;
		}

		long result;
		try {
			using SqlCommand sqlCommand = GetExecuteCommand(adoSqlCommand, sqlTransaction);
			result = sqlCommand.ExecuteNonQuery();
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, $"{ex.Message} [{adoSqlCommand}]", ex);
			SetLastError(ex);
			return -1;
		}
		finally {
			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		return result;
	}

	/// <summary>
	///     Ausführen eines Befehls mit einem skalaren Ergebnis
	/// </summary>
	/// <returns>Ergebnis der 1. Zeile, 1. Spalte</returns>
	private T InternalExecuteScalar<T>(ADOSqlCommand adoSqlCommand, SqlTransaction sqlTransaction,
		string format = "")
	{
		if (adoSqlCommand is null) {
			string errorMessage = string.Format("Argument {0} is null", nameof(adoSqlCommand));
			Log(ADOLogLevel.Error, errorMessage);
			SetLastError(new ArgumentException(errorMessage, nameof(adoSqlCommand)));
			return default;
		}

		T result;
		try {
			using SqlCommand sqlCommand = GetExecuteCommand(adoSqlCommand, sqlTransaction);
			object scalar = sqlCommand.ExecuteScalar();
			// The conversion runs inside the try, so a value that TypeConvertHelper cannot turn
			// into T is logged and returns default, just like a database error. A query with no
			// rows gives a null scalar, which is handed to the converter unchanged.
			result = TypeConvertHelper.ConvertToType<T>(scalar, format);
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, $"{ex.Message} [{adoSqlCommand}]", ex);
			SetLastError(ex);
			return default;
		}
		finally {
			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		return result;
	}

	/// <summary>
	///     Ausführen eines Befehls mit einem skalaren Ergebnis
	/// </summary>
	/// <returns>Ergebnis der 1. Zeile, 1. Spalte</returns>
	private async Task<T> InternalExecuteScalarAsync<T>(ADOSqlCommand adoSqlCommand,
		CancellationToken cancellationToken, SqlTransaction sqlTransaction, string format = "")
	{
		if (adoSqlCommand is null) {
			string errorMessage = string.Format("Argument {0} is null", nameof(adoSqlCommand));
			Log(ADOLogLevel.Error, errorMessage);
			SetLastError(new ArgumentException(errorMessage, nameof(adoSqlCommand)));
			return default;
		}

		T result;
		try {
			using SqlCommand sqlCommand = GetExecuteCommand(adoSqlCommand, sqlTransaction);
			object scalar = await sqlCommand.ExecuteScalarAsync(cancellationToken);
			result = TypeConvertHelper.ConvertToType<T>(scalar, format);
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, $"{ex.Message} [{adoSqlCommand}]", ex);
			SetLastError(ex);
			return default;
		}
		finally {
			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		return result;
	}

	#endregion

	#region SQL DataRow Update/Delete/Insert

	/// <summary>
	/// Leaves out the first primary key column; GetInsertCommand adds it separately when the caller
	/// supplies the key. Null and DBNull values are skipped too, so unset columns are left out of
	/// the Insert and the database decides their value.
	/// </summary>
	private Dictionary<DataColumn, object> GetInsertChangeList(DataRow dataRow)
	{
		Dictionary<DataColumn, object> changeList = new();

		foreach (DataColumn dataColumn in dataRow.Table.Columns) {
			if (dataColumn == dataRow.Table.PrimaryKey[0]) {
				continue;
			}

			object dataValue = dataRow[dataColumn.ColumnName, DataRowVersion.Current];
			if (dataValue is not null && dataValue != DBNull.Value) {
				changeList.Add(dataColumn, dataValue);
			}
		}

		return changeList;
	}

	/// <summary>
	/// Compares the original and current versions with Equals on the boxed values. An original 5
	/// against a current 7 lists the column with 7, while DBNull against DBNull counts as
	/// unchanged. A changed primary key column is listed like any other column.
	/// </summary>
	private Dictionary<DataColumn, object> GetUpdateChangeList(DataRow dataRow)
	{
		Dictionary<DataColumn, object> changeList = new();
		foreach (DataColumn clmn in dataRow.Table.Columns) {
			object orgVal = dataRow[clmn.ColumnName, DataRowVersion.Original];
			object newVal = dataRow[clmn.ColumnName, DataRowVersion.Current];

			if (!orgVal.Equals(newVal)) {
				changeList.Add(clmn, newVal);
			}
		}

		return changeList;
	}

	internal async Task<bool> SaveDataRowAsync(ADOViewConfig viewConfig, DataRow dataRow, bool primaryKeyNotSet,
		CancellationToken cancellationToken)
	{
		// Unchanged and Detached rows need no write and count as success.
		if (dataRow.RowState == DataRowState.Unchanged || dataRow.RowState == DataRowState.Detached) {
			return true;
		}

		// Throws rather than returning false, because inserts read PrimaryKey[0] and generated
		// keys are written into that column.
		if (dataRow.Table.PrimaryKey == null || dataRow.Table.PrimaryKey.Length == 0) {
			throw new InvalidOperationException(
				"Die unterliegende Tabelle hat keinen Primärschlüssel.\nDie Aktion kann daher nicht ausgeführt werden.");
		}

		// Deleted rows are removed by their original key value. The method returns false when no
		// row was affected, and the row's state is left as it was.
		if (dataRow.RowState == DataRowState.Deleted) {
			using SqlCommand command = GetDeleteCommand(viewConfig, dataRow);
			if (!await RunDataRowChangesAsync(command, cancellationToken)) {
				return false;
			}
		}
		else {
			DataColumn primaryKeyColumn = dataRow.Table.PrimaryKey[0];
			Dictionary<DataColumn, object> changeList;

			// With primaryKeyNotSet, the Insert returns the generated key and it is written into
			// the row; otherwise only the affected-row count is involved. The result of either
			// call is not checked here, so AcceptChanges follows in both cases.
			if (dataRow.RowState == DataRowState.Added) {
				changeList = GetInsertChangeList(dataRow);
				using SqlCommand command =
					GetInsertCommand(viewConfig, dataRow, changeList, primaryKeyNotSet);
				if (primaryKeyNotSet) {
					await RunDataRowChangesAsync(command, dataRow, primaryKeyColumn, cancellationToken);
				}
				else {
					await RunDataRowChangesAsync(command, cancellationToken);
				}
			}
			else if (dataRow.RowState == DataRowState.Modified) {
				changeList = GetUpdateChangeList(dataRow);
				// A Modified row whose values all equal their originals issues no Update, but it
				// is still accepted below.
				if (changeList?.Count > 0) {
					using SqlCommand command = GetUpdateCommand(viewConfig, dataRow, changeList);
					if (!await RunDataRowChangesAsync(command, cancellationToken)) {
						return false;
					}
				}
			}
		}

		// Marks the row Unchanged, or removes it from its table when it was Deleted, so saving the
		// same row again does nothing.
		dataRow.AcceptChanges();
		return true;
	}

	/// <summary>
	/// Same decisions as SaveDataRowAsync, made with synchronous calls.
	/// </summary>
	internal bool SaveDataRow(ADOViewConfig viewConfig, DataRow dataRow, bool primaryKeyNotSet)
	{
		if (dataRow.RowState == DataRowState.Unchanged || dataRow.RowState == DataRowState.Detached) {
			return true;
		}

		if (dataRow.Table.PrimaryKey == null || dataRow.Table.PrimaryKey.Length == 0) {
			throw new InvalidOperationException(
				"Die unterliegende Tabelle hat keinen Primärschlüssel.\nDie Aktion kann daher nicht ausgeführt werden.");
		}

		if (dataRow.RowState == DataRowState.Deleted) {
			using SqlCommand command = GetDeleteCommand(viewConfig, dataRow);
			if (!RunDataRowChanges(command)) {
				return false;
			}
		}
		else {
			DataColumn primaryKeyColumn = dataRow.Table.PrimaryKey[0];
			Dictionary<DataColumn, object> changeList;

			if (dataRow.RowState == DataRowState.Added) {
				changeList = GetInsertChangeList(dataRow);
				using SqlCommand command = GetInsertCommand(viewConfig, dataRow, changeList, primaryKeyNotSet);
				if (primaryKeyNotSet) {
					RunDataRowChanges(command, dataRow, primaryKeyColumn);
				}
				else {
					RunDataRowChanges(command);
				}
			}
			else if (dataRow.RowState == DataRowState.Modified) {
				changeList = GetUpdateChangeList(dataRow);
				if (changeList?.Count > 0) {
					using SqlCommand command = GetUpdateCommand(viewConfig, dataRow, changeList);
					if (!RunDataRowChanges(command)) {
						return false;
					}
				}
			}
		}

		dataRow.AcceptChanges();
		return true;
	}

	/// <summary>
	///     Führt ein Insert aus, welches die Identity zurückgeben soll
	/// </summary>
	private bool RunDataRowChanges(SqlCommand command, DataRow row, DataColumn primaryKeyColumn)
	{
		// Runs on the shared connection and joins the transaction from BeginTransaction when one
		// is open; the connection is not disposed afterwards here.
		command.Connection = Connection;
		command.Transaction = transaction;

		using DataTable resultSet = new();
		// The Insert script ends with Select [ID], so loading the reader fills resultSet with that
		// one-row result.
		using (SqlDataReader reader = command.ExecuteReader()) {
			resultSet.BeginLoadData();
			resultSet.Load(reader);
			resultSet.EndLoadData();
		}

		return ProcessDataRowChangeResult(resultSet, row, primaryKeyColumn);
	}

	/// <summary>
	///     Führt ein Insert-Command aus, welches die Identity zurückgeben soll
	/// </summary>
	private async Task<bool> RunDataRowChangesAsync(SqlCommand command, DataRow row,
		DataColumn primaryKeyColumn, CancellationToken cancellationToken)
	{
		command.Connection = Connection;
		command.Transaction = transaction;

		using DataTable resultSet = new();
		using (SqlDataReader reader = await command.ExecuteReaderAsync(cancellationToken)) {
			resultSet.BeginLoadData();
			resultSet.Load(reader);
			resultSet.EndLoadData();
		}

		return ProcessDataRowChangeResult(resultSet, row, primaryKeyColumn);
	}

	/// <summary>
	///     Verarbeitet das Resultat eines Datenupdates
	/// </summary>
	private bool ProcessDataRowChangeResult(DataTable resultSet, DataRow row, DataColumn primaryKeyColumn)
	{
		// Expects a column named ID, matching the select that GetInsertCommand appends. The first
		// row's ID is written into the key column, and a result with no rows returns false.
		DataRowCollection resultRows = resultSet.Rows;
		int resultRowCount = resultRows.Count;

		if (resultRowCount > 0) {
			if (primaryKeyColumn != null) {
				row[primaryKeyColumn] = resultRows[0]["ID"];
			}

			return true;
		}

		return false;
	}

	/// <summary>
	///     Führt ein UpdateCommand aus
	/// </summary>
	private async Task<bool> RunDataRowChangesAsync(SqlCommand command, CancellationToken cancellationToken)
	{
		// True when at least one row was affected; 0 means no row matched the key.
		command.Connection = Connection;
		command.Transaction = transaction;
		int returnValue = await command.ExecuteNonQueryAsync(cancellationToken);
		return returnValue > 0;
	}

	/// <summary>
	///     Führt ein UpdateCommand aus
	/// </summary>
	private bool RunDataRowChanges(SqlCommand command)
	{
		command.Connection = Connection;
		command.Transaction = transaction;
		int returnValue = command.ExecuteNonQuery();
		return returnValue > 0;
	}

	#endregion

	#region Datentabellen Aktionen

	/// <summary>
	///     Hole das Kommando (strukturiertes Query-Kommando) für das Update aus dem View
	/// </summary>
	/// <param name="viewConfig">View zum Aktualisieren</param>
	/// <param name="dataRow">DataRow</param>
	/// <param name="changeList">Änderungsliste</param>
	/// <returns>Command zum Aktualisieren</returns>
	private SqlCommand GetUpdateCommand(ADOViewConfig viewConfig, DataRow dataRow,
		Dictionary<DataColumn, object> changeList)
	{
		// For changed columns Name and Ort, Location [dbo].[Kunden] and key Id, the text becomes
		// Update [dbo].[Kunden] Set Name = @Name,Ort = @Ort where Id = @Id, with one typed
		// parameter per column plus one for the key.
		SqlCommand result = new();
		StringBuilder sqlCommand = new();
		sqlCommand.AppendFormat("Update {0} Set ", viewConfig.Location);
		foreach (KeyValuePair<DataColumn, object> keyValue in changeList) {
			// Columns unknown to the view, read-only fields, and null values for non-nullable
			// fields that have a database default are all left out of the Set list.
			ADOField adoField = viewConfig.FldList.Find(c => c.Name == keyValue.Key.ColumnName);
			if (adoField is null) {
				continue;
			}

			string columnName = adoField.Name;
			string columnNameParameter = "@" + columnName;
			object value = keyValue.Value;

			if (adoField.ReadOnly) {
				continue;
			}

			if (!string.IsNullOrWhiteSpace(adoField.DefaultValue) && (value == null || value == DBNull.Value) &&
			    !adoField.IsNullable) {
				continue;
			}

			// Here the SQL type comes from the DataColumn's .NET type, whereas GetInsertCommand
			// takes it from the view's field type.
			SqlDbType sqlType = SQLTypeHelper.GetDbType(keyValue.Key.DataType);

			sqlCommand.AppendFormat("{0} = {1},", keyValue.Key.ColumnName, columnNameParameter);

			SqlParameter parameter = new(columnNameParameter, sqlType) { Value = keyValue.Value };
			result.Parameters.Add(parameter);
		}

		// Drops the comma after the last assignment.
		sqlCommand.Remove(sqlCommand.Length - 1, 1);

		ADOField primaryField = viewConfig.PrimaryKeyFld;

		sqlCommand.AppendFormat(" where {0} = @{1}", primaryField.Name, primaryField.Name);
		result.CommandText = sqlCommand.ToString();

		SqlDbType sqlTypePrimaryField = SQLTypeHelper.GetDbType(primaryField.Type);
		SqlParameter primaryKeyParameter = new("@" + primaryField.Name, sqlTypePrimaryField) {
			Value = dataRow[primaryField.Name]
		};
		result.Parameters.Add(primaryKeyParameter);

		return result;
	}

	/// <summary>
	///     Hole das Kommando (strukturiertes Query-Kommando) für den Delete aus dem View
	/// </summary>
	/// <param name="viewConfig">View zum Löschen</param>
	/// <param name="dataRow">DataRow</param>
	/// <returns>DeleteCommand</returns>
	private SqlCommand GetDeleteCommand(ADOViewConfig viewConfig, DataRow dataRow)
	{
		SqlCommand result = new();
		StringBuilder sqlCommand = new();
		// Only the key column forms the condition, giving for example Delete from [dbo].[Kunden]
		// where Id = @Id.
		sqlCommand.AppendFormat("Delete from {0} ", viewConfig.Location);

		ADOField primaryField = viewConfig.PrimaryKeyFld;

		sqlCommand.AppendFormat(" where {0} = @{1}", primaryField.Name, primaryField.Name);
		result.CommandText = sqlCommand.ToString();

		SqlDbType sqlTypePrimaryField = SQLTypeHelper.GetDbType(primaryField.Type);
		// The Original version is required because reading the Current version of a Deleted
		// DataRow throws.
		SqlParameter primaryKeyParameter = new("@" + primaryField.Name, sqlTypePrimaryField) {
			Value = dataRow[primaryField.Name, DataRowVersion.Original]
		};
		result.Parameters.Add(primaryKeyParameter);

		return result;
	}

	/// <summary>
	///     Hole das Kommando (strukturiertes Query-Kommando) für den Insert aus dem View
	/// </summary>
	/// <param name="viewConfig">View zum Einfügen</param>
	/// <param name="dataRow">DataRow</param>
	/// <param name="changeList">Änderungsliste</param>
	/// <returns>Command zum Einfügen</returns>
	private SqlCommand GetInsertCommand(ADOViewConfig viewConfig, DataRow dataRow,
		Dictionary<DataColumn, object> changeList,
		bool primaryKeyNotSet)
	{
		SqlCommand result = new();

		ADOField primaryField = viewConfig.PrimaryKeyFld;
		SqlDbType sqlTypePrimaryField = SQLTypeHelper.GetDbType(primaryField.Type);
		List<string> fldCol = new();
		List<string> fldRow = new();

		string declare = string.Empty;
		string outputDeclare = string.Empty;
		string outputSelect = string.Empty;
		// When the caller supplies the key, it becomes the first column and the first parameter.
		// Otherwise the script captures the generated key: it declares a table variable, OUTPUT
		// INSERTED writes the key into it, and a final Select [ID] returns it as a one-row result
		// for ProcessDataRowChangeResult.
		if (!primaryKeyNotSet) {
			fldCol.Add(primaryField.Name);
			fldRow.Add("@" + primaryField.Name);
		}
		else {
			// The column type is the SqlDbType name, so an int key gives Declare
			// @ADOHelperOutputClauseValueTable Table ([ID] Int).
			declare =
				$"Declare {OutputClauseValueTableName} Table ([ID] {sqlTypePrimaryField})" + "\n";
			outputDeclare = "\n" +
			                $"OUTPUT [INSERTED].[{primaryField.Name}] INTO {OutputClauseValueTableName}([ID])" +
			                "\n";
			outputSelect =
				"\n" + $"Select [ID] from {OutputClauseValueTableName}";
		}

		// Same skip rules as GetUpdateCommand; here the column names are wrapped in brackets.
		foreach (KeyValuePair<DataColumn, object> keyValue in changeList) {
			ADOField adoField = viewConfig.FldList.Find(c => c.Name == keyValue.Key.ColumnName);
			if (adoField is null) {
				continue;
			}

			string columnName = adoField.Name;
			string columnNameParameter = "@" + columnName;
			object value = keyValue.Value;

			if (adoField.ReadOnly) {
				continue;
			}

			if (!string.IsNullOrWhiteSpace(adoField.DefaultValue) && (value == null || value == DBNull.Value) &&
			    !adoField.IsNullable) {
				continue;
			}

			SqlDbType sqlType = SQLTypeHelper.GetDbType(adoField.Type);

			fldCol.Add($"[{columnName}]");
			fldRow.Add(columnNameParameter);

			SqlParameter parameter = new(columnNameParameter, sqlType) { Value = keyValue.Value };
			result.Parameters.Add(parameter);
		}

		string fields = string.Join(", ", fldCol);
		string fieldsRow = string.Join(", ", fldRow);

		// For key Id, a generated key and one column Name, the text is the declare line, then
		// Insert Into [dbo].[Kunden] ([Name] ), the OUTPUT line, VALUES ( @Name ) and the select.
		// OUTPUT has to sit between the column list and VALUES.
		StringBuilder sqlCommand = new(declare);
		sqlCommand.AppendFormat("Insert Into {0} (", viewConfig.Location);
		sqlCommand.AppendFormat("{0} ) ", fields);
		sqlCommand.Append(outputDeclare);
		sqlCommand.AppendFormat(" VALUES ( {0} ) ", fieldsRow);
		sqlCommand.Append(outputSelect);
		result.CommandText = sqlCommand.ToString();

		// The key parameter is added last, while its column and placeholder already lead the
		// lists.
		if (!primaryKeyNotSet) {
			SqlParameter primaryKeyParameter = new("@" + primaryField.Name, sqlTypePrimaryField) {
				Value = dataRow[primaryField.Name]
			};
			result.Parameters.Add(primaryKeyParameter);
		}

		return result;
	}

	/// <summary>
	///     Tabelle aus SQL-Query ermitteln
	/// </summary>
	/// <returns>Ermittelte Tabelle</returns>
	private static string GetTableFromCommand(string command)
	{
		// The lookbehind needs from followed by exactly one whitespace character; further
		// whitespace is skipped, and the group takes characters up to a dot, space, semicolon or
		// line break. Only the first match counts, so with several from clauses the first one
		// decides.
		Regex regex = new(
			"(?<=\\bfrom\\s)(?:[ \\n\\r\\t]*)([^. ;\\n\\r]*)",
			RegexOptions.IgnoreCase | RegexOptions.Multiline
		);

		if (!regex.IsMatch(command)) {
			return null;
		}

		MatchCollection matches = regex.Matches(command);
		if (matches.Count < 1 || matches[0].Groups.Count < 2) {
			return null;
		}

		Group group = matches[0].Groups[1];
		string value = string.Empty;
		// Walks on from the group start so dotted names continue past their first part. Whitespace
		// or ; ends the walk unless the rest, trimmed, starts with a dot. Select * from
		// [dbo].[Kunden] where Id = 1 yields [dbo].[Kunden], and from Kunden; yields Kunden.
		for (int i = group.Index; i < command.Length; i++) {
			char c = command[i];
			if (!char.IsWhiteSpace(c) && c != ';') {
				value += c;
			}
			else {
				if (!command[i..].Trim().StartsWith(".")) {
					break;
				}
			}
		}

		// Null here, as with the earlier checks, means no table name could be found.
		if (string.IsNullOrWhiteSpace(value)) {
			return null;
		}

		value = value.Replace(Environment.NewLine, string.Empty);
		value = value.Replace("\t", string.Empty);
		value = value.Replace("\n", string.Empty);
		return value;
	}

	#endregion

	/// <summary>
	/// Lists online user databases: state 0 is ONLINE in sys.databases, and master, model, msdb and
	/// tempdb are excluded. Returns null when the query failed, with the reason in LastError, and
	/// an empty list when nothing matches.
	/// </summary>
	public List<string> LoadDatabases()
	{
		List<string> result = new();

		using ADORecordSet recordSet = GetRecordSet("SELECT [name] FROM [sys].[databases] where [state] = 0 and [name] not in ('master','model','msdb','tempdb')");
		if (recordSet is null) {
			return null;
		}

		if (recordSet.MoveFirst()) {
			foreach (ADORecord record in recordSet) {
				result.Add(record.GetContentsByName("name"));
			}
		}

		return result;
	}

	public async Task<List<string>> LoadDatabasesAsync()
	{
		return await LoadDatabasesAsync(CancellationToken.None);
	}

	public async Task<List<string>> LoadDatabasesAsync(CancellationToken cancellationToken)
	{
		List<string> databases = new();

		using ADORecordSet recordSet = await GetRecordSetAsync("SELECT [name] FROM [sys].[databases] where [state] = 0 and [name] not in ('master','model','msdb','tempdb')",
			cancellationToken);
		if (recordSet is null) {
			return null;
		}

		if (recordSet.MoveFirst()) {
			foreach (ADORecord record in recordSet) {
				databases.Add(record.GetContentsByName("name"));
			}
		}

		return databases;
	}

	#region RecordSets

	/// <summary>
	///     RecordSetCollection zu einem bestimmten Query erzeugen
	/// </summary>
	/// <returns>ADO RecordSet</returns>
	public ADORecordSetCollection GetRecordSetCollection(ADOSqlCommand adoSqlCommand)
	{
		// Each result set of a batch becomes its own ADORecordSet, in order, so two Select
		// statements give two record sets. Null signals failure.
		ClearLastError();

		if (adoSqlCommand is null) {
			string errorMessage = string.Format("Argument {0} is null", nameof(adoSqlCommand));
			Log(ADOLogLevel.Error, errorMessage);
			SetLastError(new ArgumentException(errorMessage, nameof(adoSqlCommand)));
			return null;
		}

		DataSet dataset = new();

		try {
			using (SqlCommand command = adoSqlCommand.GetSqlCommand(Connection, null)) {
				// The command is built without a transaction and then joined to the transaction
				// field, which is null outside a transaction.
				command.Transaction = transaction;
				using (SqlDataAdapter dataAdapter = new(command)) {
					// The injection check runs before Fill, so nothing is sent to the server when
					// it fires.
					bool isInjected = SQLCommandHelper.ContainsSqlInjection(adoSqlCommand);

					if (isInjected) {
						throw new Exception("Mögliche SQL-Injektion erkannt: " + adoSqlCommand);
					}

					dataAdapter.Fill(dataset);
				}
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message, ex);
			SetLastError(ex);
			return null;
		}
		finally {
			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		return GetRecordSetCollectionFromDataSet(dataset);
	}

	public ADORecordSetCollection GetRecordSetCollection(string command)
	{
		return GetRecordSetCollection(new ADOSqlCommand(command));
	}

	public async Task<ADORecordSetCollection> GetRecordSetCollectionAsync(ADOSqlCommand adoSqlCommand,
		CancellationToken cancellationToken)
	{
		ClearLastError();

		if (adoSqlCommand is null) {
			string errorMessage = string.Format("Argument {0} is null", nameof(adoSqlCommand));
			Log(ADOLogLevel.Error, errorMessage);
			SetLastError(new ArgumentException(errorMessage, nameof(adoSqlCommand)));
			return null;
		}

		DataSet dataset = new();

		try {
			using (SqlCommand command = adoSqlCommand.GetSqlCommand(Connection, null)) {
				command.Transaction = transaction;
				// Fill is synchronous, so it runs on a task started through Task.Factory.StartNew.
				// The token can only stop that task before it starts, not a Fill that is already
				// running.
				dataset = await Task<DataSet>.Factory.StartNew(() => {
					DataSet dataSet = new();
					using (SqlDataAdapter dataAdapter = new(command)) {
						bool isInjected = SQLCommandHelper.ContainsSqlInjection(adoSqlCommand);

						if (isInjected) {
							throw new Exception("Mögliche SQL-Injektion erkannt: " + adoSqlCommand);
						}

						dataAdapter.Fill(dataSet);
					}

					return dataSet;
				}, cancellationToken);
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message, ex);
			SetLastError(ex);
			return null;
		}
		finally {
			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		return GetRecordSetCollectionFromDataSet(dataset);
	}

	public async Task<ADORecordSetCollection> GetRecordSetCollectionAsync(string command,
		CancellationToken cancellationToken)
	{
		return await GetRecordSetCollectionAsync(new ADOSqlCommand(command), cancellationToken);
	}

	/// <summary>
	/// Hands each filled DataTable to a record set bound to this helper without a command, then
	/// disposes the DataSet. An empty DataSet yields an empty collection.
	/// </summary>
	private ADORecordSetCollection GetRecordSetCollectionFromDataSet(DataSet dataset)
	{
		List<ADORecordSet> recordSets = new();
		foreach (DataTable dataTable in dataset.Tables) {
			ADORecordSet recordSet = new(this, (ADOSqlCommand)null) {
				InternalDataTable = dataTable
			};

			recordSets.Add(recordSet);
		}

		dataset.Dispose();

		return new ADORecordSetCollection(recordSets);
	}

	/// <summary>
	///     RecordSet zu einem bestimmten Query erzeugen
	/// </summary>
	/// <returns>ADO RecordSet</returns>
	public async Task<ADORecordSet> GetRecordSetAsync(ADOSqlCommand adoSqlCommand,
		CancellationToken cancellationToken, bool ignoreSchema = true)
	{
		ClearLastError();

		if (adoSqlCommand is null) {
			string errorMessage = string.Format("Argument {0} is null", nameof(adoSqlCommand));
			Log(ADOLogLevel.Error, errorMessage);
			SetLastError(new ArgumentException(errorMessage, nameof(adoSqlCommand)));
			return null;
		}

		DataTable dataTable = new();
		ADORecordSet recordSet = new(this, adoSqlCommand);
		try {
			using (SqlCommand sqlCommand = adoSqlCommand.GetSqlCommand(Connection, null)) {
				bool isInjected = SQLCommandHelper.ContainsSqlInjection(adoSqlCommand);

				if (isInjected) {
					throw new Exception("Mögliche SQL-Injektion erkannt: " + adoSqlCommand);
				}

				sqlCommand.Transaction = transaction;
				// The reader is fully loaded into the DataTable before the finally disposes the
				// connection, so the record set stays usable with the connection closed.
				using (SqlDataReader reader = await sqlCommand.ExecuteReaderAsync(cancellationToken)) {
					dataTable.BeginLoadData();
					dataTable.Load(reader);
					dataTable.EndLoadData();
				}
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message, ex);
			SetLastError(ex);
			return null;
		}
		finally {
			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		recordSet.InternalDataTable = dataTable;
		// With ignoreSchema false, the schema lookup runs after the data load and opens the
		// connection again; if that lookup fails the method returns null, even though the data was
		// read.
		if (ignoreSchema) {
			return recordSet;
		}

		return await GetRecordSetSchemaAsync(recordSet, dataTable, adoSqlCommand);
	}

	public async Task<ADORecordSet> GetRecordSetAsync(string command, CancellationToken cancellationToken,
		bool ignoreSchema = true)
	{
		return await GetRecordSetAsync(new ADOSqlCommand(command), cancellationToken, ignoreSchema);
	}

	public async Task<ADORecordSet> GetRecordSetAsync(string command, bool ignoreSchema = true)
	{
		return await GetRecordSetAsync(new ADOSqlCommand(command), CancellationToken.None, ignoreSchema);
	}

	public async Task<ADORecordSet> GetRecordSetAsync(ADOSqlCommand adoSqlCommand, bool ignoreSchema = true)
	{
		return await GetRecordSetAsync(adoSqlCommand, CancellationToken.None, ignoreSchema);
	}

	/// <summary>
	///     RecordSet zu einem bestimmten Query erzeugen
	/// </summary>
	/// <returns>ADO RecordSet</returns>
	public ADORecordSet GetRecordSet(ADOSqlCommand adoSqlCommand, bool ignoreSchema = true)
	{
		ClearLastError();

		if (adoSqlCommand is null) {
			string errorMessage = string.Format("Argument {0} is null", nameof(adoSqlCommand));
			Log(ADOLogLevel.Error, errorMessage);
			SetLastError(new ArgumentException(errorMessage, nameof(adoSqlCommand)));
			return null;
		}

		DataTable dataTable = new();
		ADORecordSet recordSet = new(this, adoSqlCommand);

		try {
			using (SqlCommand sqlCommand = adoSqlCommand.GetSqlCommand(Connection, null)) {
				bool isInjected = SQLCommandHelper.ContainsSqlInjection(adoSqlCommand);

				if (isInjected) {
					throw new Exception("Mögliche SQL-Injektion erkannt: " + adoSqlCommand);
				}

				sqlCommand.Transaction = transaction;
				using (SqlDataReader reader = sqlCommand.ExecuteReader()) {
					dataTable.BeginLoadData();
					dataTable.Load(reader);
					dataTable.EndLoadData();
				}
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message, ex);
			SetLastError(ex);
			return null;
		}
		finally {
			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		recordSet.InternalDataTable = dataTable;
		if (ignoreSchema) {
			return recordSet;
		}

		return GetRecordSetSchema(recordSet, dataTable, adoSqlCommand);
	}

	public ADORecordSet GetRecordSet(string command, bool ignoreSchema = true)
	{
		return GetRecordSet(new ADOSqlCommand(command), ignoreSchema);
	}

	/// <summary>
	/// Returns a one-element key array holding the column named like the view's key field; that
	/// slot stays null when there is no config or no match. When the view has a key field, an
	/// auto-increment key column is made writable so ProcessDataRowChangeResult can store the
	/// generated ID, and every column accepts DBNull.
	/// </summary>
	private DataColumn[] ProcessRecordSetDataTable(ADOViewConfig config, DataTable table)
	{
		DataColumn[] keys = new DataColumn[1];
		if (config?.PrimaryKeyFld is not null) {
			foreach (DataColumn column in table.Columns) {
				if (column.ColumnName == config.PrimaryKeyFld.Name) {
					keys[0] = column;
					if (column.AutoIncrement) {
						column.ReadOnly = false;
					}
				}

				column.AllowDBNull = true;
			}
		}

		return keys;
	}

	internal async Task<ADORecordSet> GetRecordSetSchemaAsync(ADORecordSet recordSet, DataTable table,
		ADOSqlCommand adoSqlCommand)
	{
		try {
			// The table name is parsed from the command text. When no location results, no view
			// config is loaded, and the record set gets a null ViewConfig but is still marked as
			// schema-loaded.
			string tableName = GetTableFromCommand(adoSqlCommand.CommandText);
			QueryLocation queryLocation = QueryLocation.GetQueryLocationFromTableName(tableName);
			ADOViewConfig config = null;
			DataColumn[] keys = new DataColumn[1];
			if (!string.IsNullOrWhiteSpace(queryLocation.ToString())) {
				config = await GetSchemaInfoAsync(queryLocation);
				keys = ProcessRecordSetDataTable(config, table);
			}

			recordSet.ViewConfig = config;
			recordSet.SchemeLoaded = true;

			table.PrimaryKey = keys;
			table.TableName = tableName;
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message, ex);
			SetLastError(ex);
			return null;
		}


		return recordSet;
	}

	internal ADORecordSet GetRecordSetSchema(ADORecordSet recordSet, DataTable table, ADOSqlCommand adoSqlCommand)
	{
		try {
			string tableName = GetTableFromCommand(adoSqlCommand.CommandText);
			QueryLocation queryLocation = QueryLocation.GetQueryLocationFromTableName(tableName);
			ADOViewConfig config = null;
			DataColumn[] keys = new DataColumn[1];
			if (!string.IsNullOrWhiteSpace(queryLocation.ToString())) {
				config = GetSchemaInfo(queryLocation);
				keys = ProcessRecordSetDataTable(config, table);
			}

			recordSet.ViewConfig = config;
			recordSet.SchemeLoaded = true;

			table.PrimaryKey = keys;
			table.TableName = tableName;
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message, ex);
			SetLastError(ex);
			return null;
		}


		return recordSet;
	}

	#endregion

	#region SQL Escape and Formatter

	/// <summary>
	///     Erstelle eine Parameterliste für ein SQL-Execute-Call mit einer Stored-Procedure
	/// </summary>
	/// <returns>SQL String</returns>
	public string GetSqlForProcedure(string procedure, object[] parameter)
	{
		// Each argument is inlined through EscapeSQL, so procedure dbo.P with 5, "x" and null
		// gives Execute dbo.P 5,'x',null. The procedure name is appended as given.
		object[] paras = new object[parameter.Length];

		for (int i = 0; i < parameter.Length; i++) {
			paras[i] = EscapeSQL(parameter[i]);
		}

		string para = string.Join(",", paras);

		return "Execute " + procedure + " " + para;
	}

	/// <summary>
	///     Erstelle eine Parameterliste für ein SQL-Execute-Call mit einer Stored-Procedure
	/// </summary>
	/// <returns>SQL String</returns>
	public ADOSqlCommand GetSqlForProcedure(string procedure, SqlParameter[] parameters)
	{
		// Here the values travel as SqlParameters, and the command text is the bare procedure name
		// with CommandType StoredProcedure.
		ADOSqlCommand adoSqlCommand = new() {
			CommandText = procedure,
			CommandType = CommandType.StoredProcedure
		};
		adoSqlCommand.Parameters.AddRange(parameters);

		return adoSqlCommand;
	}

	/// <summary>
	///     Escapt ein einzelnes Feld
	/// </summary>
	public string EscapeSQL(object value, bool isUnicode = false)
	{
		if (value is null) {
			return "null";
		}

		// Uses a dot as decimal separator and no group separator, so 1234.5 renders as 1234.5
		// whatever the current culture.
		NumberFormatInfo info = new() {
			NumberDecimalSeparator = ".",
			NumberGroupSeparator = string.Empty,
			CurrencyDecimalSeparator = ".",
			CurrencyGroupSeparator = string.Empty,
			PercentDecimalSeparator = ".",
			PercentGroupSeparator = string.Empty
		};

		Type t = value.GetType();

		// Guid.Empty, and DateTime.MinValue below, both map to SQL null; other GUIDs are quoted.
		if (t == typeof(Guid)) {
			if ((Guid)value == Guid.Empty) {
				return "null";
			}

			return $"'{value}'";
		}

		if (t == typeof(DateTime)) {
			DateTime d = (DateTime)value;
			if (d == DateTime.MinValue) {
				return "null";
			}

			// SQL Server reads the unseparated yyyyMMdd form the same way regardless of language
			// and date format settings.
			return $"'{d:yyyyMMdd HH:mm:ss}'";
		}

		if (t == typeof(double)) {
			return ((double)value).ToString(info);
		}

		if (t == typeof(float)) {
			return ((float)value).ToString(info);
		}

		if (t == typeof(decimal)) {
			return ((decimal)value).ToString(info);
		}

		if (t == typeof(short) || t == typeof(ushort)) {
			return ((IFormattable)value).ToString(null, info);
		}

		if (t == typeof(int) || t == typeof(uint)) {
			return ((IFormattable)value).ToString(null, info);
		}

		if (t == typeof(long) || t == typeof(ulong)) {
			return ((IFormattable)value).ToString(null, info);
		}

		// Booleans become 1 or 0, the literal form of a bit value.
		if (t == typeof(bool)) {
			bool b = (bool)value;

			return $"{(b ? 1 : 0)}";
		}

		if (t == typeof(ADOCombitGuid)) {
			ADOCombitGuid guid = (ADOCombitGuid)value;
			return guid.ToString("S");
		}


		// Any value whose text is blank or whitespace-only also maps to null.
		if (string.IsNullOrWhiteSpace(value?.ToString())) {
			return "null";
		}

		// Single quotes are doubled, so it's becomes 'it''s' once the quotes are added below.
		string data = value.ToString().Replace("'", "''");
		bool isUnicodeChar = false;

		StringBuilder sb;

		if (isUnicode) {
			isUnicodeChar = true;
		}
		else {
			// ASCII counts one byte per character even for non-ASCII characters, while UTF-8 needs
			// more for them, so any difference means an N prefix: Straße gives 6 against 7 and
			// becomes N'Straße'.
			int a = System.Text.Encoding.ASCII.GetByteCount(data);
			int u = System.Text.Encoding.UTF8.GetByteCount(data);
			if (a != u) {
				isUnicodeChar = true;
			}
		}

		if (isUnicodeChar) {
			sb = new StringBuilder(data, data.Length + 3);
			sb.Insert(0, "N'");
			sb.Append("'");
		}
		else {
			sb = new StringBuilder(data, data.Length + 2);
			sb.Insert(0, "'");
			sb.Append("'");
		}

		return sb.ToString();
	}

	#endregion

	#region SchemaInfos

	/// <summary>
	/// Parses the name into a QueryLocation and returns null when the lookup fails, with the cause
	/// in LastError.
	/// </summary>
	public ADOViewConfig GetSchemaInfo(string tableName)
	{
		ClearLastError();
		QueryLocation queryLocation = QueryLocation.GetQueryLocationFromTableName(tableName);
		return GetSchemaInfo(queryLocation);
	}

	private ADOViewConfig GetViewConfigFromQueryLocation(QueryLocation queryLocation)
	{
		// Server and database fall back to those of ConnectionBuilder when the name does not
		// qualify them.
		ADOViewConfig viewConfig = new() {
			Server = string.IsNullOrWhiteSpace(queryLocation.CleanServer)
				? ConnectionBuilder.Server
				: queryLocation.CleanServer,
			Database = string.IsNullOrWhiteSpace(queryLocation.CleanDatabase)
				? ConnectionBuilder.Database
				: queryLocation.CleanDatabase,
			Schema = queryLocation.CleanSchema,
			Table = queryLocation.CleanTable,
			Location = queryLocation.ToString()
		};
		return viewConfig;
	}

	private void LoadColumnDetailTable(QueryLocation queryLocation, ADOViewConfig viewConfig)
	{
		//Ergänzung um Identitys und Readonly
		DataTable resultTable = null;
		try {
			// Inside a transaction, a separate connection from LoadSqlConnection(null) is opened
			// for GetSchema and disposed right away, leaving the transaction's connection
			// untouched. The restrictions are catalog, schema and table, in the order the
			// SqlClient Columns collection uses.
			if (ExecutionMode == ADOExecutionMode.Transaction) {
				using SqlConnection conn = LoadSqlConnection(null);
				resultTable = conn.GetSchema("Columns",
					new[] { queryLocation.CleanDatabase, queryLocation.CleanSchema, queryLocation.CleanTable });
			}
			else {
				resultTable = Connection.GetSchema("Columns",
					new[] { queryLocation.CleanDatabase, queryLocation.CleanSchema, queryLocation.CleanTable });
			}

			viewConfig.AddColumnDetailsFromDataTable(resultTable);
		}
		finally {
			resultTable?.Dispose();
		}
	}

	private SqlCommand GetSPKeysCommand(QueryLocation queryLocation)
	{
		// sp_pkeys returns the table's primary key columns. The owner parameter is passed only
		// when the location names a schema.
		SqlCommand command = new("sp_pkeys", Connection) {
			Transaction = transaction,
			CommandType = CommandType.StoredProcedure
		};
		command.Parameters.Add("@table_name", SqlDbType.NVarChar).Value = queryLocation.CleanTable;
		if (!string.IsNullOrWhiteSpace(queryLocation.Schema)) {
			command.Parameters.Add("@table_owner", SqlDbType.NVarChar).Value = queryLocation.CleanSchema;
		}

		return command;
	}

	private void ProcessSPKeysCommand(SqlDataReader reader, ADOViewConfig viewConfig)
	{
		while (reader.Read()) {
			// Index 3 is COLUMN_NAME in the sp_pkeys result. For a composite key, each column is
			// marked unique and PrimaryKeyFld ends up as the last one returned.
			string column = reader.GetString(3);
			ADOField field =
				viewConfig.FldList.Find(
					x => x.Name == column); //Hole bei sp_pkeys die eigentliche Spalte ausm Feld raus
			if (field is not null) {
				field.IsUnique = true;
				viewConfig.PrimaryKeyFld = field;
			}
		}
	}

	private async Task<ADOViewConfig> GetSchemaInfoAsync(QueryLocation queryLocation)
	{
		bool changedDatabase = false;
		// The current database is remembered so the finally can switch back after a cross-database
		// lookup; the names are compared case-insensitively.
		string connectionDatabase = Connection.Database;
		ADOViewConfig viewConfig = new();
		try {
			if (!string.IsNullOrWhiteSpace(queryLocation.CleanDatabase) &&
			    connectionDatabase?.ToLower() != queryLocation.CleanDatabase?.ToLower()) {
				changedDatabase = true;
				await Connection.ChangeDatabaseAsync(queryLocation.CleanDatabase);
			}

			// Katalog-Name
			string secureTableName = MakeSQLSecure(queryLocation.ToString());
			viewConfig = GetViewConfigFromQueryLocation(queryLocation);

			// MakeSQLSecure only doubles apostrophes before the location is concatenated into this
			// text. where 1=2 returns no rows, and SchemaOnly asks for column metadata only.
			// FillFieldListFromDataTable has to run before the key lookup, which searches FldList.
			using (SqlCommand sqlCommand = new("Select * from " + secureTableName + " where 1=2", Connection)) {
				sqlCommand.Transaction = transaction;
				using (SqlDataReader reader = await sqlCommand.ExecuteReaderAsync(CommandBehavior.SchemaOnly)) {
					using (DataTable schemaTable = reader.GetSchemaTable()) {
						viewConfig.FillFieldListFromDataTable(schemaTable);
					}
				}
			}

			LoadColumnDetailTable(queryLocation, viewConfig);

			using (SqlCommand sqlCommand = GetSPKeysCommand(queryLocation)) {
				using (SqlDataReader reader = await sqlCommand.ExecuteReaderAsync()) {
					ProcessSPKeysCommand(reader, viewConfig);
				}
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message, ex);
			SetLastError(ex);
			return null;
		}
		finally {
			// Restores the original database before disposing, so a connection kept open for a
			// transaction is not left pointing at another database.
			if (changedDatabase) {
				await Connection.ChangeDatabaseAsync(connectionDatabase);
			}

			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		return viewConfig;
	}

	/// <summary>
	/// Same sequence as GetSchemaInfoAsync with synchronous calls; returns null on failure.
	/// </summary>
	private ADOViewConfig GetSchemaInfo(QueryLocation queryLocation)
	{
		bool changedDatabase = false;
		string connectionDatabase = Connection.Database;
		ADOViewConfig viewConfig = new();
		try {
			if (!string.IsNullOrWhiteSpace(queryLocation.CleanDatabase) &&
			    connectionDatabase?.ToLower() != queryLocation.CleanDatabase?.ToLower()) {
				changedDatabase = true;
				Connection.ChangeDatabase(queryLocation.CleanDatabase);
			}

			// Katalog-Name
			string secureTableName = MakeSQLSecure(queryLocation.ToString());
			viewConfig = GetViewConfigFromQueryLocation(queryLocation);

			using (SqlCommand sqlCommand = new("Select * from " + secureTableName + " where 1=2", Connection)) {
				sqlCommand.Transaction = transaction;
				using (SqlDataReader reader = sqlCommand.ExecuteReader(CommandBehavior.SchemaOnly)) {
					using (DataTable schemaTable = reader.GetSchemaTable()) {
						viewConfig.FillFieldListFromDataTable(schemaTable);
					}
				}
			}

			LoadColumnDetailTable(queryLocation, viewConfig);

			using (SqlCommand sqlCommand = GetSPKeysCommand(queryLocation)) {
				using (SqlDataReader reader = sqlCommand.ExecuteReader()) {
					ProcessSPKeysCommand(reader, viewConfig);
				}
			}
		}
		catch (Exception ex) {
			Log(ADOLogLevel.Error, ex.Message, ex);
			SetLastError(ex);
			return null;
		}
		finally {
			if (changedDatabase) {
				Connection.ChangeDatabase(connectionDatabase);
			}

			if (ExecutionMode != ADOExecutionMode.Transaction) {
				_sqlConnection?.Dispose();
			}
		}

		return viewConfig;
	}

	#endregion

	/// <summary>
	///     Testet die Verbindung zu diesem SQL-Connection-String, falls eine Ausnahme aufkommt wird diese ausgelöst
	/// </summary>
	/// <exception cref="ApplicationException">FEHLER_TESTVERBINDUNG + ConnectionStringBuilder.ConnectionString </exception>
	protected void TestConnection(string applicationName, string server, string database, bool windowsLogin,
		string userName, string password, int timeout = 15)
	{
		// Builds a separate builder from the given values, so the instance's own ConnectionBuilder
		// stays unchanged.
		ADOConnectionBuilder connectionBuilder =
			new(applicationName, server, database, windowsLogin, userName, password, timeout);
		connectionBuilder.TestConnection();
	}

	/// <summary>
	///     Testet die Verbindung zu diesem SQL-Connection-String, falls eine Ausnahme aufkommt wird diese ausgelöst
	/// </summary>
	/// <exception cref="ApplicationException">FEHLER_TESTVERBINDUNG + ConnectionStringBuilder.ConnectionString </exception>
	public void TestConnection()
	{
		if (ConnectionBuilder is null) {
			throw new ArgumentNullException("Der ConnectionBuilder wurde noch nicht initialisiert");
		}

		ConnectionBuilder.TestConnection();
	}

	#region SqlConnection

	/// <summary>
	///     Lade das Connection-Objekt, falls dies auf Null ist wird das neue Object geladen.
	/// </summary>
	/// <returns>Connection-Object</returns>
	private SqlConnection LoadSqlConnection(SqlConnection sqlConnection)
	{
		// A new connection starts without a connection string, which OpenSqlConnection fills from
		// ConnectionBuilder; its InfoMessage events are forwarded to SqlInfoMessage.
		if (sqlConnection is null) {
			sqlConnection = new SqlConnection {
				FireInfoMessageEventOnUserErrors = false,
			};
			sqlConnection.InfoMessage += (sender, e) => SqlInfoMessage?.Invoke(sender, e);
		}

		if (IsConnectionOpen(sqlConnection)) {
			return sqlConnection;
		}

		// Ready means not connecting, executing or fetching, which includes Closed and Broken.
		// Otherwise the method waits 200 ms up to retryCount times before throwing.
		if (IsConnectionReady(sqlConnection)) {
			OpenSqlConnection(sqlConnection);
			return sqlConnection;
		}

		//Fünf Versuche mit 200msec um die Connection zu offnen
		for (int i = 0; i < retryCount; i++) {
			Thread.Sleep(200);
			if (IsConnectionReady(sqlConnection)) {
				OpenSqlConnection(sqlConnection);
				return sqlConnection;
			}
		}

		throw new InvalidOperationException("Die Verbindung kann nicht aufgebaut werden" + "\n" +
		                                    "Die Verbindung ist bereits in einer Ausführung!");
	}

	protected virtual void OpenSqlConnection()
	{
		OpenSqlConnection(_sqlConnection);
	}

	private void OpenSqlConnection(SqlConnection sqlConnection)
	{
		// Only an empty connection string is replaced, so a string already set on the connection
		// is kept.
		if (string.IsNullOrWhiteSpace(sqlConnection.ConnectionString)) {
			sqlConnection.ConnectionString = ConnectionBuilder.ConnectionString;
		}

		sqlConnection.Open();
	}

	private bool IsConnectionReady(SqlConnection sqlConnection)
	{
		return sqlConnection.State != ConnectionState.Connecting &&
		       sqlConnection.State != ConnectionState.Executing && sqlConnection.State != ConnectionState.Fetching;
	}

	private bool IsConnectionOpen(SqlConnection sqlConnection)
	{
		return sqlConnection.State == ConnectionState.Open;
	}

	/// <summary>
	///     Die SQL-Injection Methode
	/// </summary>
	/// <param name="value">Ein Wert welcher Apostrophs enthalten kann</param>
	/// <returns>Escapter String</returns>
	private string MakeSQLSecure(string value)
	{
		return value.Replace("'", "''");
	}

	#endregion

	#region Error-Behandlung

	/// <summary>
	///     Setzt den zuletzte Wert Exception zurück, nutzen wenn eine neue Aktion ausgeführt wird
	/// </summary>
	internal void ClearLastError()
	{
		// Assigns a new object rather than resetting the old one, so a reference to the previous
		// LastError keeps its values.
		LastError = new();
	}

	/// <summary>
	///     Setzt den letzten Fehler
	/// </summary>
	internal void SetLastError(Exception ex)
	{
		LastError = new();
		// With ADOSqlExceptionOutput, the exception is wrapped in ADOSqlException, which also
		// supplies the formatted text. Otherwise the original exception is kept and the formatted
		// text equals the plain text. ErrorCode comes from ErrorCode for SQL and Win32 errors and
		// from HResult for anything else.
		if (Options.ADOSqlExceptionOutput) {
			ADOSqlException adoSqlException;
			if (ex is SqlException sqlException) {
				adoSqlException = ADOSqlException.CreateNew(sqlException);
			}
			else if (ex is System.ComponentModel.Win32Exception win32Exception) {
				adoSqlException = ADOSqlException.CreateNew(win32Exception);
			}
			else {
				adoSqlException = ADOSqlException.CreateNew(ex);
			}
			LastError.ErrorCode = adoSqlException.ErrorCode;
			LastError.ErrorText = adoSqlException.Message;
			LastError.ErrorTextFormatted = adoSqlException.FormattedMessage;
			LastError.ErrorException = adoSqlException;
		}
		else {
			if (ex is SqlException sqlException) {
				LastError.ErrorCode = sqlException.ErrorCode;
				LastError.ErrorText = sqlException.Message;
			}
			else if (ex is System.ComponentModel.Win32Exception win32Exception) {
				LastError.ErrorCode = win32Exception.ErrorCode;
				LastError.ErrorText = win32Exception.Message;
			}
			else {
				LastError.ErrorCode = ex.HResult;
				LastError.ErrorText = ex.Message;
			}

			LastError.ErrorTextFormatted = LastError.ErrorText;
			LastError.ErrorException = ex;
		}

		// In ThrowError mode the stored exception is thrown from here, so every caller that
		// reports through SetLastError throws instead of returning its failure value.
		if (ErrorMode == ADOErrorMode.ThrowError) {
			throw LastError.ErrorException;
		}
	}

	#endregion

	#region Logging

	internal void Log(ADOLogLevel logLevel, string message, Exception exception = null,
		[CallerLineNumber] int lineNumber = 0, [CallerMemberName] string memberName = "")
	{
		// The caller's line and member are filled in at the call site through the Caller
		// attributes; without subscribers nothing happens.
		OnLogging?.Invoke(this, new ADOLogEventArgs {
			LogLevel = logLevel,
			Message = message,
			Exception = exception,
			LineNumber = lineNumber,
			MemberName = memberName
		});
	}

	#endregion
}
