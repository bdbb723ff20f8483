// Starts the SQL Server stand-in as a child process on a free loopback port, with its databases
// in a new temporary folder, and stops it again on Dispose.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace SqlServerStandIn
{
    public sealed class StandInProcess : IDisposable
    {
        private readonly Process server;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));

        public StandInProcess()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string dll = typeof(StandInProcess).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "SqlServerStandIn").Value;
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {Port} \"{folder}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string started = server.StandardOutput.ReadLine();
            if (started?.StartsWith("listening") != true)
            {
                throw new InvalidOperationException("The SQL Server stand-in did not start: " + started);
            }
        }

        public int Port { get; }

        /// <summary>The data source of a connection to the stand-in.</summary>
        public string Server => $"127.0.0.1,{Port}";

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(folder, true);
        }
    }
}
