// Stand-in for SQL Server: one client connection of the TDS endpoint (PRELOGIN without
// encryption, LOGIN7, SQL batches, RPCs and transaction requests).
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>One client connection: PRELOGIN, LOGIN7, then SQL batches, RPCs and transaction requests.</summary>
internal sealed class TdsSession
{
    private const byte Batch = 1, Rpc = 3, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;

    private readonly TcpClient client;
    private readonly NetworkStream stream;
    private readonly Database database;

    public TdsSession(TcpClient client, string dataFolder)
    {
        this.client = client;
        stream = client.GetStream();
        database = new Database(dataFolder);
    }

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte status, out byte[] payload))
            {
                var output = new TokenWriter();
                if ((status & 0x08) != 0)
                {
                    database.Reset(output);
                }
                try
                {
                    switch (type)
                    {
                        case PreLogin: output = PreLoginResponse(); break;
                        case Login7: DoLogin(payload, output); break;
                        case Batch: DoBatch(payload, output); break;
                        case Rpc: DoRpc(payload, output); break;
                        case TransactionManager: DoTransaction(payload, output); break;
                        case Attention: output.Done(0x20, 0, 0); break;
                        default: throw new NotSupportedException($"Unsupported request type {type}");
                    }
                }
                catch (Exception ex) when (ex is not IOException)
                {
                    Console.Error.WriteLine(ex);
                    output = new TokenWriter();
                    // Any failure of a request becomes error 50000 with the exception's message,
                    // whereas SQL Server reports the error's own number.
                    output.Error(50000, ex.Message);
                    output.Done(0x02, 0, 0);
                }
                Send(output.ToArray());
            }
        }
        catch (IOException)
        {
        }
        finally
        {
            database.Dispose();
            client.Dispose();
        }
    }

    private bool ReadMessage(out byte type, out byte status, out byte[] payload)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = status = 0;
        do
        {
            if (!ReadExactly(header))
            {
                payload = null;
                return false;
            }
            type = header[0];
            status = (byte)(status | header[1]);
            var body = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            if (!ReadExactly(body))
            {
                payload = null;
                return false;
            }
            message.Write(body);
        } while ((header[1] & 0x01) == 0);
        payload = message.ToArray();
        return true;
    }

    private bool ReadExactly(byte[] buffer)
    {
        for (int read = 0; read < buffer.Length;)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }

    private void Send(byte[] data)
    {
        // Responses are always cut into 4096-byte packets, whereas SQL Server uses the packet size
        // the client asked for in LOGIN7.
        const int packetSize = 4096;
        byte packetId = 1;
        int offset = 0;
        do
        {
            int length = Math.Min(packetSize - 8, data.Length - offset);
            var packet = new byte[length + 8];
            packet[0] = 4;
            packet[1] = (byte)(offset + length >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = packetId++;
            Array.Copy(data, offset, packet, 8, length);
            stream.Write(packet);
            offset += length;
        } while (offset < data.Length);
    }

    /// <summary>Version, no encryption, no instance, no thread id, no MARS.</summary>
    private static TokenWriter PreLoginResponse()
    {
        var output = new TokenWriter();
        byte[] options = { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 3, 0, 29, 0, 0, 0xFF };
        output.Bytes(options);
        output.Bytes(new byte[] { 16, 0, 0x03, 0xE8, 0, 0 });
        output.Bytes(new byte[] { 2, 0 });
        return output;
    }

    private void DoLogin(byte[] payload, TokenWriter output)
    {
        string LoginString(int offsetAt) => Encoding.Unicode.GetString(payload,
            BinaryPrimitives.ReadUInt16LittleEndian(payload.AsSpan(offsetAt)),
            BinaryPrimitives.ReadUInt16LittleEndian(payload.AsSpan(offsetAt + 2)) * 2);

        string name = LoginString(68);
        database.Open(string.IsNullOrEmpty(name) ? "master" : name, output);
        output.EnvChange(7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
        output.LoginAck();
        output.EnvChange(4, TokenWriter.BVarChar("4096", "4096"));
        output.Done(0, 0, 0);
    }

    private static int SkipAllHeaders(byte[] payload) => (int)BinaryPrimitives.ReadUInt32LittleEndian(payload);

    private void DoBatch(byte[] payload, TokenWriter output)
    {
        int start = SkipAllHeaders(payload);
        database.Execute(Encoding.Unicode.GetString(payload, start, payload.Length - start), new Dictionary<string, object>(), output, false);
    }

    private void DoRpc(byte[] payload, TokenWriter output)
    {
        var reader = new TdsValueReader(payload, SkipAllHeaders(payload));
        ushort nameLength = reader.UInt16();
        // A procedure given by number is recognized only for sp_executesql; SQL Server also takes
        // the other well-known procedure numbers, such as those of sp_prepare and sp_execute.
        string procedure = nameLength == 0xFFFF ? (reader.UInt16() == 10 ? "sp_executesql" : "unknown") : reader.Unicode(nameLength);
        reader.UInt16();
        var parameters = new List<KeyValuePair<string, object>>();
        while (!reader.End)
        {
            string parameterName = reader.Unicode(reader.Byte());
            reader.Byte();
            parameters.Add(new(parameterName, reader.TypedValue()));
        }

        switch (procedure.ToLowerInvariant())
        {
            case "sp_executesql":
                // The first two parameters, the statement and its parameter declarations, are not
                // passed on, so the declarations go unchecked, unlike in SQL Server.
                var values = parameters.Skip(2).ToDictionary(p => p.Key, p => p.Value);
                database.Execute((string)parameters[0].Value, values, output, true);
                break;
            case "sp_pkeys":
                database.PrimaryKeys(parameters.ToDictionary(p => p.Key.ToLowerInvariant(), p => p.Value), output);
                break;
            default:
                output.Error(2812, $"Could not find stored procedure '{procedure}'.");
                output.Done(0x02, 0, 0, TokenWriter.DoneProc);
                return;
        }
        output.ReturnStatus(0);
        output.Done(0, 0, 0, TokenWriter.DoneProc);
    }

    private void DoTransaction(byte[] payload, TokenWriter output)
    {
        var reader = new TdsValueReader(payload, SkipAllHeaders(payload));
        ushort request = reader.UInt16();
        if (request == 5)
        {
            reader.Byte();
        }
        string name = reader.End ? "" : reader.Unicode(reader.Byte() / 2);
        try
        {
            switch (request)
            {
                case 5: database.Begin(output); break;
                case 7: database.Commit(output); break;
                case 8: database.Rollback(name, output); break;
                case 9: database.Save(name); break;
                default: throw new NotSupportedException($"Transaction request {request}");
            }
            output.Done(0, 0, 0);
        }
        catch (Exception ex) when (ex is SqliteException or NotSupportedException or InvalidOperationException)
        {
            // Every failing transaction request is reported as error 3902, which SQL Server uses
            // for a commit with no matching begin.
            output.Error(3902, ex.Message);
            output.Done(0x02, 0, 0);
        }
    }
}
