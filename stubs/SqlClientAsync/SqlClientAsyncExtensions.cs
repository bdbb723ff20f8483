// Stand-in: the asynchronous SqlClient calls that .NET Framework's System.Data.SqlClient lacks.
// Each one runs the synchronous call of the same name.
using System.Data;

namespace System.Data.SqlClient;

public static class SqlClientAsyncExtensions
{
	public static Task<SqlTransaction> BeginTransactionAsync(this SqlConnection connection,
		IsolationLevel isolationLevel = IsolationLevel.ReadCommitted, CancellationToken cancellationToken = default)
	{
		cancellationToken.ThrowIfCancellationRequested();
		return Task.FromResult(connection.BeginTransaction(isolationLevel));
	}

	public static Task CommitAsync(this SqlTransaction transaction, CancellationToken cancellationToken = default)
	{
		cancellationToken.ThrowIfCancellationRequested();
		transaction.Commit();
		return Task.CompletedTask;
	}

	public static Task RollbackAsync(this SqlTransaction transaction, CancellationToken cancellationToken = default)
	{
		cancellationToken.ThrowIfCancellationRequested();
		transaction.Rollback();
		return Task.CompletedTask;
	}

	public static Task ChangeDatabaseAsync(this SqlConnection connection, string databaseName,
		CancellationToken cancellationToken = default)
	{
		cancellationToken.ThrowIfCancellationRequested();
		connection.ChangeDatabase(databaseName);
		return Task.CompletedTask;
	}
}
