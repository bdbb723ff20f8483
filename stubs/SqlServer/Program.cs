// Stand-in for SQL Server, which can't be had here: a TDS endpoint on 127.0.0.1 that
// System.Data.SqlClient talks to, handing the statements to SQLite. Each database is one SQLite
// file in the data folder.
//   usage: SqlServerStandIn [port] [data folder]     (port also from SQLSTANDIN_PORT, default 14330)
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn;

internal static class Program
{
    private static async Task Main(string[] args)
    {
        int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") ?? "14330");
        string dataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "sqlstandin"));
        Directory.CreateDirectory(dataFolder);

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}, databases in {dataFolder}");
        while (true)
        {
            TcpClient client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => new TdsSession(client, dataFolder).Run());
        }
    }
}
