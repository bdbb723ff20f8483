using calvalor.SDK.ADO;
using SqlServerStandIn;

namespace Calvalor.Tests
{
    /// <summary>One SQL Server stand-in for the tests of the "sql" collection.</summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly StandInProcess server = new();

        public int Port => server.Port;

        /// <summary>
        /// Each call returns a new builder for the same server, so tests can target different
        /// databases.
        /// </summary>
        public ADOConnectionBuilderTS Builder(string database = "Tests") =>
            new ADOConnectionBuilderTS("Calvalor.Tests", server.Server, database, false, "sa", "secret");

        public ADOHelperTS Helper(string database = "Tests") => new ADOHelperTS(Builder(database));

        /// <summary>
        /// Stopping the process here ends the server for every class in the collection.
        /// </summary>
        public void Dispose() => server.Dispose();
    }

    [CollectionDefinition("sql")]
    public class SqlCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
