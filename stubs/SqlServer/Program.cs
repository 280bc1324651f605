// Stand-in for SQL Server, which can't be had here: it speaks just enough TDS 7.4 to answer the RPC call of the
// stored procedure GET_USERID_TYPE (src/Database/GET_USERID_TYPE.sql) from a tab-separated users file of
// login, uid, usertype, dealerid rows. It runs no SQL and checks no password.
// Usage: dotnet run --project stubs/SqlServer -- PORT USERSFILE
using System.Net;
using System.Net.Sockets;
using System.Text;

var usersFile = args[1];
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Serve(client)).Start();
}

void Serve(TcpClient client)
{
    using (client)
    {
        try
        {
            var stream = client.GetStream();
            while (true)
            {
                var (type, body) = ReadMessage(stream);
                var reply = new MemoryStream();
                var w = new BinaryWriter(reply);
                if (type == 0x12)
                {
                    // PRELOGIN: only the ENCRYPTION option, 0x02 (not supported)
                    w.Write(new byte[] { 0x01, 0x00, 0x06, 0x00, 0x01, 0xFF, 0x02 });
                }
                else if (type == 0x10)
                {
                    // LOGIN7: LOGINACK, ENVCHANGE collation, DONE
                    w.Write(new byte[] { 0xAD, 10, 0, 1, 0x74, 0, 0, 4, 0, 0, 0, 0, 0 });
                    w.Write(new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00 });
                    WriteDone(w, 0xFD);
                }
                else if (type == 0x03)
                {
                    WriteRpcReply(w, body);
                }
                else
                {
                    // Other packet types, such as a SQL batch, end the connection here, whereas
                    // SQL Server answers them.
                    throw new InvalidDataException("packet type " + type);
                }
                var payload = reply.ToArray();
                var length = payload.Length + 8;
                stream.Write(new byte[] { 0x04, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 });
                stream.Write(payload);
            }
        }
        catch (EndOfStreamException)
        {
        }
        catch (Exception e)
        {
            // a request it can't answer closes that connection only
            Console.Error.WriteLine(e.Message);
        }
    }
}

(byte, byte[]) ReadMessage(NetworkStream stream)
{
    var body = new MemoryStream();
    var header = new byte[8];
    do
    {
        stream.ReadExactly(header);
        var payload = new byte[(header[2] << 8 | header[3]) - 8];
        stream.ReadExactly(payload);
        body.Write(payload);
    } while ((header[1] & 0x01) == 0);
    return (header[0], body.ToArray());
}

void WriteRpcReply(BinaryWriter w, byte[] body)
{
    var r = new BinaryReader(new MemoryStream(body), Encoding.Unicode);
    r.BaseStream.Position = r.ReadInt32();
    var procedure = ReadString(r, r.ReadUInt16());
    // Other procedures end the connection instead of running.
    if (procedure != "GET_USERID_TYPE")
    {
        throw new InvalidDataException("procedure " + procedure);
    }
    r.ReadUInt16();
    string login = null;
    var outputs = new List<(int Ordinal, string Name)>();
    for (var ordinal = 0; r.BaseStream.Position < body.Length; ordinal++)
    {
        var name = ReadString(r, r.ReadByte());
        var output = r.ReadByte() == 1;
        var type = r.ReadByte();
        if (type == 0xE7)
        {
            r.ReadBytes(7);
            var size = r.ReadUInt16();
            login = size == 0xFFFF ? null : ReadString(r, size / 2);
        }
        else if (type == 0x26)
        {
            r.ReadByte();
            r.ReadBytes(r.ReadByte());
        }
        else
        {
            // Only NVARCHAR and INTN parameters are read here, whereas SQL Server takes any type.
            throw new InvalidDataException("parameter type " + type);
        }
        if (output)
        {
            outputs.Add((ordinal, name));
        }
    }

    // the row whose login is @LOGIN, compared as SQL Server's default collation does
    var row = File.ReadLines(usersFile).Select(line => line.Split('\t'))
        .FirstOrDefault(columns => string.Equals(columns[0], login, StringComparison.OrdinalIgnoreCase));
    var columnOf = new Dictionary<string, int> { ["@UID"] = 1, ["@USERTYPE"] = 2, ["@DEALERID"] = 3 };
    foreach (var (ordinal, name) in outputs)
    {
        // RETURNVALUE: ordinal, name as sent, status 1, user type 0, flags 0, INTN(4), value or NULL
        w.Write((byte)0xAC);
        w.Write((ushort)ordinal);
        w.Write((byte)name.Length);
        w.Write(Encoding.Unicode.GetBytes(name));
        w.Write(new byte[] { 1, 0, 0, 0, 0, 0, 0, 0x26, 4 });
        if (row == null)
        {
            w.Write((byte)0);
        }
        else
        {
            w.Write((byte)4);
            w.Write(int.Parse(row[columnOf[name.ToUpperInvariant()]]));
        }
    }
    WriteDone(w, 0xFE);
}

string ReadString(BinaryReader r, int characters)
{
    return Encoding.Unicode.GetString(r.ReadBytes(characters * 2));
}

void WriteDone(BinaryWriter w, byte token)
{
    w.Write(token);
    w.Write(new byte[12]);
}
