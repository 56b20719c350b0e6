// Stand-in for Microsoft SQL Server, which cannot be had on these machines. It listens on 127.0.0.1,
// speaks the part of TDS that System.Data.SqlClient uses, keeps its databases in SQLite and runs
// the T-SQL scripts named on its command line at start.
//
//   dotnet run --project stubs/SqlServer -- [--port 1433] [--user sa] [--password GenCode#1] script.sql ...
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Runs each T-SQL script named on the command line against one shared engine, stopping with exit
/// code 1 at the first error, and then accepts connections on the loopback address only, serving
/// each on its own background thread. Unlike SQL Server, it accepts only the one user and password
/// given on the command line and offers no encryption. It also handles every request under a lock
/// on the engine, so no two connections ever run queries at the same time.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = 1433;
        string user = "sa", password = "GenCode#1";
        List<string> scripts = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[++i]); break;
                case "--user": user = args[++i]; break;
                case "--password": password = args[++i]; break;
                default: scripts.Add(args[i]); break;
            }
        }

        Engine engine = new Engine();
        foreach (string script in scripts)
        {
            string error = engine.RunScript(File.ReadAllText(script));
            if (error != null)
            {
                Console.Error.WriteLine(script + ": " + error);
                return 1;
            }
        }

        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            client.NoDelay = true;
            Connection conn = new Connection(client, engine, user, password);
            new Thread(conn.Run) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: pre-login, login, then batches, RPC calls and transaction requests.</summary>
public sealed class Connection
{
    readonly TcpClient client;
    readonly Engine engine;
    readonly string user, password;
    readonly Session session = new Session();
    int packetSize = 4096;

    public Connection(TcpClient client, Engine engine, string user, string password)
    {
        this.client = client; this.engine = engine; this.user = user; this.password = password;
    }

    public void Run()
    {
        NetworkStream s = client.GetStream();
        try
        {
            while (true)
            {
                (byte type, byte status, byte[] data) = ReadMessage(s);
                if (data == null) break;
                if ((status & 0x18) != 0) lock (engine) engine.ResetSession(session);
                TdsWriter w = new TdsWriter();
                switch (type)
                {
                    case 0x12: PreLogin(s); continue;
                    case 0x10:
                        if (!Login(data, w)) { TdsWriter.Send(s, w.ToArray(), packetSize); return; }
                        break;
                    case 0x01:
                        {
                            TdsReader r = new TdsReader(data);
                            r.SkipAllHeaders();
                            string sql = r.Unicode((data.Length - r.Pos) / 2);
                            lock (engine) engine.Batch(session, sql, w);
                            break;
                        }
                    case 0x03: lock (engine) Rpc(data, w); break;
                    case 0x0E: lock (engine) Transaction(data, w); break;
                    // SQL Server answers an attention by cancelling the running request. Here each
                    // request has already finished before the next message is read, so this only
                    // acknowledges with a DONE that carries the attention flag.
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                    default: w.Error(4002, 1, 20, "The incoming tabular data stream (TDS) protocol stream is incorrect."); w.Done(0xFD, 2, 0, 0); break;
                }
                TdsWriter.Send(s, w.ToArray(), packetSize);
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            lock (engine) engine.CloseSession(session);
            client.Close();
        }
    }

    static (byte, byte, byte[]) ReadMessage(Stream s)
    {
        MemoryStream ms = new MemoryStream();
        byte type = 0, status = 0, first = 1;
        byte[] header = new byte[8];
        while (true)
        {
            if (!ReadFull(s, header, 8)) return (0, 0, null);
            if (first == 1) { type = header[0]; status = header[1]; first = 0; }
            int len = header[2] << 8 | header[3];
            byte[] body = new byte[len - 8];
            if (!ReadFull(s, body, body.Length)) return (0, 0, null);
            ms.Write(body, 0, body.Length);
            if ((header[1] & 1) != 0) break;
        }
        return (type, status, ms.ToArray());
    }

    static bool ReadFull(Stream s, byte[] buf, int n)
    {
        int off = 0;
        while (off < n)
        {
            int k = s.Read(buf, off, n - off);
            if (k <= 0) return false;
            off += k;
        }
        return true;
    }

    void PreLogin(Stream s)
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
        byte[][] values =
        {
            new byte[] { 9, 0, 0x05, 0x77, 0, 0 },
            new byte[] { 2 },
            new byte[] { 0 },
            new byte[0],
            new byte[] { 0 },
        };
        int headerLen = values.Length * 5 + 1;
        TdsWriter w = new TdsWriter();
        int offset = headerLen;
        for (int i = 0; i < values.Length; i++)
        {
            w.Byte((byte)i);
            w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
            w.Byte((byte)(values[i].Length >> 8)); w.Byte((byte)values[i].Length);
            offset += values[i].Length;
        }
        w.Byte(0xFF);
        foreach (byte[] v in values) w.Bytes(v);
        TdsWriter.Send(s, w.ToArray(), packetSize);
    }

    bool Login(byte[] data, TdsWriter w)
    {
        int requested = BitConverter.ToInt32(data, 8);
        string Field(int at)
        {
            int off = BitConverter.ToUInt16(data, at), len = BitConverter.ToUInt16(data, at + 2);
            return Encoding.Unicode.GetString(data, off, len * 2);
        }
        string loginUser = Field(40);
        int pwOff = BitConverter.ToUInt16(data, 44), pwLen = BitConverter.ToUInt16(data, 46);
        byte[] pw = new byte[pwLen * 2];
        for (int i = 0; i < pw.Length; i++)
        {
            int b = data[pwOff + i] ^ 0xA5;
            pw[i] = (byte)((b << 4 | b >> 4) & 0xFF);
        }
        string loginPassword = Encoding.Unicode.GetString(pw);
        string database = Field(68);
        if (loginUser != user || loginPassword != password)
        {
            w.Error(18456, 1, 14, "Login failed for user '" + loginUser + "'.");
            w.Done(0xFD, 2, 0, 0);
            return false;
        }
        string db = string.IsNullOrEmpty(database) ? "master" : database;
        lock (engine)
        {
            if (!engine.HasDatabase(db))
            {
                w.Error(4060, 1, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
                w.Error(18456, 1, 14, "Login failed for user '" + loginUser + "'.");
                w.Done(0xFD, 2, 0, 0);
                return false;
            }
            session.LoginDatabase = session.Database = engine.CanonicalName(db);
        }
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        w.EnvChange(1, session.Database, "master");
        w.EnvChangeBytes(7, TdsType.ServerCollation, new byte[0]);
        // LOGINACK: interface, TDS 7.4, program name, version 9.0
        TdsWriter ack = new TdsWriter();
        ack.Byte(1); ack.Byte(0x74); ack.Byte(0); ack.Byte(0); ack.Byte(4);
        ack.BVarChar("Microsoft SQL Server"); ack.Byte(9); ack.Byte(0); ack.Byte(5); ack.Byte(0x77);
        byte[] a = ack.ToArray();
        w.Byte(0xAD); w.UShort(a.Length); w.Bytes(a);
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        return true;
    }

    void Rpc(byte[] data, TdsWriter w)
    {
        TdsReader r = new TdsReader(data);
        r.SkipAllHeaders();
        int nameLen = r.UShort();
        string proc;
        if (nameLen == 0xFFFF)
        {
            int id = r.UShort();
            // Only the procedure id of sp_executesql is recognized. Any other id, such as that of
            // sp_prepare or sp_execute, which SQL Server runs itself, becomes a name of '#' plus
            // the number and is passed on to the engine.
            proc = id == 10 ? "sp_executesql" : "#" + id;
        }
        else proc = r.Unicode(nameLen);
        r.UShort(); // option flags
        List<RpcParam> ps = new List<RpcParam>();
        while (!r.AtEnd)
        {
            byte b = data[r.Pos];
            if (b == 0x80 || b == 0xFF || b == 0xFE) break; // next RPC in a batch: not used by the client
            RpcParam p = new RpcParam { Name = r.BVarChar(), Output = (r.Byte() & 1) != 0 };
            p.Type = r.TypeInfo();
            p.Value = r.Value(p.Type);
            p.Ordinal = ps.Count;
            ps.Add(p);
        }
        if (proc == "sp_executesql")
        {
            Dictionary<string, object> vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (RpcParam p in ps.Skip(2)) vars[p.Name] = p.Value;
            engine.Batch(session, Convert.ToString(ps[0].Value), w, vars);
            return;
        }
        engine.CallProcedure(session, proc, ps, w);
    }

    void Transaction(byte[] data, TdsWriter w)
    {
        TdsReader r = new TdsReader(data);
        r.SkipAllHeaders();
        int request = r.UShort();
        byte[] descriptor = BitConverter.GetBytes((long)session.GetHashCode() + 1);
        // Only begin, commit and rollback are handled. Other requests, such as saving a
        // transaction, get a bare DONE and change nothing. The options that SQL Server reads after
        // a commit or rollback request, such as beginning a new transaction, are ignored.
        switch (request)
        {
            case 5:
                engine.BeginTransaction(session);
                w.EnvChangeBytes(8, descriptor, new byte[0]);
                break;
            case 7:
                engine.EndTransaction(session, true);
                w.EnvChangeBytes(9, new byte[0], descriptor);
                break;
            case 8:
                engine.EndTransaction(session, false);
                w.EnvChangeBytes(10, new byte[0], descriptor);
                break;
        }
        w.Done(0xFD, 0, 0, 0);
    }
}

/// <summary>A parameter of an RPC call, with the type the client gave it.</summary>
public sealed class RpcParam
{
    public string Name;
    public bool Output;
    public TdsType Type;
    public object Value;
    public int Ordinal;
}
