using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using calvalor.SDK.ADO;

namespace Calvalor.Tests
{
    /// <summary>Starts the SQL Server stand-in on a free loopback port for the tests of a collection and stops it afterwards.</summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process server;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));

        public SqlServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string dll = typeof(SqlServerFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "SqlServerStandIn").Value;
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {Port} \"{folder}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("listening", server.StandardOutput.ReadLine());
        }

        public int Port { get; }

        public ADOConnectionBuilderTS Builder(string database = "Tests") =>
            new ADOConnectionBuilderTS("Calvalor.Tests", $"127.0.0.1,{Port}", database, false, "sa", "secret");

        public ADOHelperTS Helper(string database = "Tests") => new ADOHelperTS(Builder(database));

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(folder, true);
        }
    }

    [CollectionDefinition("sql")]
    public class SqlCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
