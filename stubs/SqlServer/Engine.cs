// Stand-in for Microsoft SQL Server: the T-SQL engine. Each database is an in-memory SQLite database;
// the engine keeps the T-SQL definitions of tables and procedures for the catalog queries and runs
// statements by translating them to SQLite.
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>An error returned to the client as a SQL Server error.</summary>
public sealed class SqlError : Exception
{
    public int Number; public byte Class;
    public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
}

public sealed class Session
{
    public string Database = "master", LoginDatabase = "master";
    public long LastIdentity;
    public bool NoCount;
    public Database Transaction;
    public SqliteConnection TransactionConn;   // the session's connection while it holds a transaction
    public Dictionary<Database, SqliteConnection> Conns = new Dictionary<Database, SqliteConnection>();
}

public sealed class ColumnDef
{
    public string Name, Type, BaseType, Default, RefTable, RefColumn;
    public int Length, Precision, Scale;
    public bool Nullable = true, Identity, PrimaryKey;
}

public sealed class TableDef
{
    public string Name, PkName;
    public int Id;
    public DateTime Created = DateTime.Now;
    public List<ColumnDef> Columns = new List<ColumnDef>();
    public bool HasIdentity => Columns.Any(c => c.Identity);
}

public sealed class ProcDef
{
    public string Name, Body, Definition;
    public int Id;
    public DateTime Created = DateTime.Now;
    public List<ColumnDef> Params = new List<ColumnDef>(); // Default = default value text, Identity = OUTPUT
}

public sealed class Database
{
    public string Name;
    public int Id;
    public SqliteConnection Conn;              // kept open: the in-memory database lives while it does
    public string ConnectionString;
    public Dictionary<string, TableDef> Tables = new Dictionary<string, TableDef>(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, ProcDef> Procs = new Dictionary<string, ProcDef>(StringComparer.OrdinalIgnoreCase);
}

/// <summary>A result set built by the engine: column names, their TDS types and the rows.</summary>
public sealed class Result
{
    public List<string> Names = new List<string>();
    public List<TdsType> Types = new List<TdsType>();
    public List<object[]> Rows = new List<object[]>();
    public void Add(string name, TdsType type) { Names.Add(name); Types.Add(type); }
    public int Index(string name) => Names.FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
}

sealed class Context
{
    public Session Session;
    public Dictionary<string, object> Vars;
    public TdsWriter W;
    public bool InProc, Returned;
}

public sealed partial class Engine
{
    readonly Dictionary<string, Database> dbs = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
    int nextId = 1000;

    public Engine() { CreateDatabase("master"); }

    public bool HasDatabase(string name) => dbs.ContainsKey(Unquote(name));
    public string CanonicalName(string name) => dbs[Unquote(name)].Name;

    Database CreateDatabase(string name)
    {
        if (dbs.ContainsKey(name)) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
        string cs = new SqliteConnectionStringBuilder { DataSource = "standin-" + name, Mode = SqliteOpenMode.Memory, Cache = SqliteCacheMode.Shared }.ToString();
        SqliteConnection c = new SqliteConnection(cs);
        c.Open();
        Database db = new Database { Name = name, Conn = c, ConnectionString = cs, Id = dbs.Count + 1 };
        dbs[name] = db;
        return db;
    }

    Database Db(string name)
    {
        if (!dbs.TryGetValue(Unquote(name), out Database db))
            throw new SqlError(911, "Database '" + Unquote(name) + "' does not exist. Make sure that the name is entered correctly.");
        return db;
    }

    /// <summary>Runs a script of GO-separated batches; returns the first error, or null.</summary>
    public string RunScript(string text)
    {
        Session s = new Session();
        lock (this)
        {
            try
            {
                foreach (string batch in Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0) continue;
                    string error = Batch(s, batch, new TdsWriter());
                    if (error != null) return error;
                }
                return null;
            }
            finally { CloseSession(s); }
        }
    }

    public void ResetSession(Session s)
    {
        if (s.Transaction != null) EndTransaction(s, false);
        s.Database = s.LoginDatabase;
        s.NoCount = false;
    }

    /// <summary>A transaction runs on a connection of its own; what it writes is locked for the others until it ends.</summary>
    public void BeginTransaction(Session s)
    {
        if (s.Transaction != null) return;
        Database db = Db(s.Database);
        s.TransactionConn = new SqliteConnection(db.ConnectionString);
        s.TransactionConn.Open();
        s.Transaction = db;
        Exec(s.TransactionConn, "BEGIN");
    }

    public void EndTransaction(Session s, bool commit)
    {
        if (s.Transaction == null) return;
        try { Exec(s.TransactionConn, commit ? "COMMIT" : "ROLLBACK"); }
        finally
        {
            s.TransactionConn.Dispose();
            s.TransactionConn = null;
            s.Transaction = null;
        }
    }

    /// <summary>Each session has its own connection to each database, so that one session waits for another's locks alone.</summary>
    static SqliteConnection ConnFor(Session s, Database db)
    {
        if (s.Transaction == db) return s.TransactionConn;
        if (!s.Conns.TryGetValue(db, out SqliteConnection c))
        {
            c = new SqliteConnection(db.ConnectionString);
            c.Open();
            s.Conns[db] = c;
        }
        return c;
    }

    public void CloseSession(Session s)
    {
        ResetSession(s);
        foreach (SqliteConnection c in s.Conns.Values) c.Dispose();
        s.Conns.Clear();
    }

    void Exec(SqliteConnection conn, string sql)
    {
        Blocking(() =>
        {
            using SqliteCommand c = conn.CreateCommand();
            c.CommandText = sql;
            return c.ExecuteNonQuery();
        });
    }

    /// <summary>Runs a SQLite step with the engine unlocked: while another session's transaction holds what it needs,
    /// SQLite waits for it as SQL Server would, and the other sessions go on.</summary>
    T Blocking<T>(Func<T> op)
    {
        Monitor.Exit(this);
        try { return op(); }
        finally { Monitor.Enter(this); }
    }

    /// <summary>Runs a SQL batch and writes its results; returns the error message, or null.</summary>
    public string Batch(Session s, string sql, TdsWriter w, Dictionary<string, object> vars = null)
    {
        Context ctx = new Context { Session = s, W = w, Vars = vars ?? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) };
        try
        {
            string clean = StripComments(sql).Trim();
            if (Regex.IsMatch(clean, @"^CREATE\s+PROC(EDURE)?\b", RegexOptions.IgnoreCase))
            {
                CreateProcedure(Db(s.Database), clean);
                w.Done(0xFD, 0, 0, 0);
                return null;
            }
            List<string> stmts = Split(clean);
            for (int i = 0; i < stmts.Count; i++)
            {
                (int cmd, long count, bool counted) = Statement(ctx, stmts[i]);
                int status = (counted && !s.NoCount ? 0x10 : 0) | (i < stmts.Count - 1 ? 0x01 : 0);
                w.Done(0xFD, status, cmd, count);
            }
            if (stmts.Count == 0) w.Done(0xFD, 0, 0, 0);
            return null;
        }
        catch (SqlError e)
        {
            w.Error(e.Number, 1, e.Class, e.Message);
            w.Done(0xFD, 2, 0, 0);
            return e.Message;
        }
        catch (SqliteException e)
        {
            string msg = SqliteMessage(e);
            // Every SQLite failure reaches the client as error 50000, even when SqliteMessage
            // rewrites it as an invalid object or column name, whereas SQL Server reports those as
            // errors 208 and 207.
            w.Error(50000, 1, 16, msg);
            w.Done(0xFD, 2, 0, 0);
            return msg;
        }
    }

    /// <summary>Runs a stored procedure called by RPC, with its output parameters returned.</summary>
    public void CallProcedure(Session s, string name, List<RpcParam> ps, TdsWriter w)
    {
        Context ctx = new Context { Session = s, W = w, InProc = true, Vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) };
        try
        {
            string[] parts = name.Split('.').Select(Unquote).ToArray();
            Database db = parts.Length == 3 ? Db(parts[0]) : Db(s.Database);
            if (!db.Procs.TryGetValue(parts[^1], out ProcDef proc))
                throw new SqlError(2812, "Could not find stored procedure '" + parts[^1] + "'.");
            for (int i = 0; i < proc.Params.Count; i++)
            {
                ColumnDef pd = proc.Params[i];
                RpcParam given = ps.FirstOrDefault(p => p.Name.Equals(pd.Name, StringComparison.OrdinalIgnoreCase))
                                 ?? (i < ps.Count && ps[i].Name == "" ? ps[i] : null);
                object value;
                if (given != null) value = given.Value;
                else if (pd.Default != null) value = Scalar(ctx, db, pd.Default);
                else throw new SqlError(201, "Procedure or function '" + proc.Name + "' expects parameter '" + pd.Name + "', which was not supplied.");
                ctx.Vars[pd.Name] = Coerce(value, pd.BaseType);
            }
            foreach (RpcParam p in ps)
                if (p.Name != "" && !proc.Params.Any(pd => pd.Name.Equals(p.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlError(8145, p.Name + " is not a parameter for procedure " + proc.Name + ".");

            string saved = s.Database;
            bool noCount = s.NoCount;
            s.Database = db.Name;
            try
            {
                foreach (string stmt in Split(proc.Body))
                {
                    string first = FirstWord(stmt);
                    (int cmd, long count, bool counted) = Statement(ctx, stmt);
                    if (first != "SET" && first != "DECLARE" && first != "RETURN")
                        w.Done(0xFF, (counted && !s.NoCount ? 0x10 : 0) | 0x01, cmd, count);
                    if (ctx.Returned) break;
                }
            }
            finally { s.Database = saved; s.NoCount = noCount; }
            // The return status written here is always 0, so a value given to RETURN is lost,
            // whereas SQL Server sends that value to the client as the procedure's return status.
            w.Byte(0x79); w.Int(0);
            foreach (RpcParam p in ps.Where(p => p.Output))
            {
                w.Byte(0xAC); w.UShort(p.Ordinal); w.BVarChar(p.Name); w.Byte(1); w.Int(0); w.UShort(0);
                w.TypeInfo(p.Type);
                ctx.Vars.TryGetValue(p.Name, out object v);
                w.Value(p.Type, v);
            }
            w.Done(0xFE, 0, 0xE0, 0);
        }
        catch (SqlError e)
        {
            w.Error(e.Number, 1, e.Class, e.Message, name);
            w.Done(0xFE, 2, 0xE0, 0);
        }
        catch (SqliteException e)
        {
            w.Error(50000, 1, 16, SqliteMessage(e), name);
            w.Done(0xFE, 2, 0xE0, 0);
        }
    }

    static string SqliteMessage(SqliteException e)
    {
        Match m = Regex.Match(e.Message, @"no such table: (?:\w+\.)?(\w+)");
        if (m.Success) return "Invalid object name '" + m.Groups[1].Value + "'.";
        m = Regex.Match(e.Message, @"no such column: ([\w.]+)");
        if (m.Success) return "Invalid column name '" + m.Groups[1].Value + "'.";
        return e.Message.Replace("SQLite Error", "Error");
    }

    /// <summary>Runs one statement; returns the DONE token's command, row count and whether the count is valid.</summary>
    (int, long, bool) Statement(Context ctx, string stmt)
    {
        Session s = ctx.Session;
        string first = FirstWord(stmt);
        switch (first)
        {
            case "USE":
                {
                    Database db = Db(stmt.Substring(3).Trim().TrimEnd(';'));
                    string old = s.Database;
                    s.Database = db.Name;
                    ctx.W.EnvChange(1, db.Name, old);
                    return (0, 0, false);
                }
            case "CREATE":
                {
                    Match m = Regex.Match(stmt, @"^CREATE\s+(DATABASE|TABLE|PROC|PROCEDURE)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (!m.Success) throw new SqlError(102, "Incorrect syntax near 'CREATE'.", 15);
                    switch (m.Groups[1].Value.ToUpperInvariant())
                    {
                        case "DATABASE": CreateDatabase(Unquote(m.Groups[2].Value.Trim().TrimEnd(';'))); break;
                        case "TABLE": CreateTable(s, Db(s.Database), m.Groups[2].Value); break;
                        default: CreateProcedure(Db(s.Database), stmt); break;
                    }
                    return (0, 0, false);
                }
            case "DROP":
                {
                    Match m = Regex.Match(stmt, @"^DROP\s+(TABLE|PROC|PROCEDURE)\s+(.*?);?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    // Only TABLE and PROC or PROCEDURE are matched, so DROP DATABASE fails here
                    // with error 102, whereas SQL Server drops the database.
                    if (!m.Success) throw new SqlError(102, "Incorrect syntax near 'DROP'.", 15);
                    Database db = Db(s.Database);
                    string name = Unquote(m.Groups[2].Value.Split('.').Last());
                    if (m.Groups[1].Value.Equals("TABLE", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!db.Tables.Remove(name)) throw new SqlError(3701, "Cannot drop the table '" + name + "', because it does not exist or you do not have permission.");
                        Exec(ConnFor(s, db), "DROP TABLE \"" + name + "\"");
                    }
                    else if (!db.Procs.Remove(name))
                        throw new SqlError(3701, "Cannot drop the procedure '" + name + "', because it does not exist or you do not have permission.");
                    return (0, 0, false);
                }
            case "INSERT": case "UPDATE": case "DELETE":
                return Dml(ctx, stmt, first);
            case "SELECT":
                return Select(ctx, stmt);
            case "SET":
                {
                    Match m = Regex.Match(stmt, @"^SET\s+(@\w+)\s*=\s*(.*?);?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (m.Success) ctx.Vars[m.Groups[1].Value] = Scalar(ctx, Db(s.Database), m.Groups[2].Value);
                    else if (Regex.IsMatch(stmt, @"^SET\s+NOCOUNT\s+ON", RegexOptions.IgnoreCase)) s.NoCount = true;
                    else if (Regex.IsMatch(stmt, @"^SET\s+NOCOUNT\s+OFF", RegexOptions.IgnoreCase)) s.NoCount = false;
                    // Any SET other than a variable assignment or NOCOUNT is accepted and has no
                    // effect here, whereas SQL Server applies the option, for example XACT_ABORT
                    // or ANSI_NULLS.
                    return (0, 0, false);
                }
            case "DECLARE":
                {
                    Match m = Regex.Match(stmt, @"^DECLARE\s+(@\w+)\s+(?:AS\s+)?([\w]+(?:\s*\([^)]*\))?)\s*(?:=\s*(.*?))?;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (!m.Success) throw new SqlError(102, "Incorrect syntax near 'DECLARE'.", 15);
                    // Coerce gets only the base type name, so a declared length is never applied:
                    // DECLARE @v varchar(3) = 'abcdef' keeps all six characters here, whereas SQL
                    // Server keeps 'abc'.
                    ctx.Vars[m.Groups[1].Value] = m.Groups[3].Success ? Coerce(Scalar(ctx, Db(s.Database), m.Groups[3].Value), BaseTypeOf(m.Groups[2].Value)) : DBNull.Value;
                    return (0, 0, false);
                }
            case "RETURN":
                ctx.Returned = true;
                return (0, 0, false);
            // PRINT sends nothing here, whereas SQL Server returns its text to the client as an
            // informational message.
            case "PRINT":
                return (0, 0, false);
            // A statement that starts with any other word, such as IF, WHILE, BEGIN or EXEC, fails
            // here with error 102, whereas SQL Server runs it.
            default:
                throw new SqlError(102, "Incorrect syntax near '" + first + "'.", 15);
        }
    }

    (int, long, bool) Dml(Context ctx, string stmt, string first)
    {
        string text = stmt;
        if (first == "INSERT") text = Regex.Replace(text, @"^INSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase);
        if (first == "DELETE") text = Regex.Replace(text, @"^DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
        (string sql, Database db) = Translate(ctx, text);
        using SqliteCommand c = Command(ctx, db, sql);
        int n = Blocking(c.ExecuteNonQuery);
        if (first == "INSERT")
        {
            Match m = Regex.Match(sql, @"^INSERT\s+INTO\s+[""\[]?(\w+)", RegexOptions.IgnoreCase);
            if (m.Success && db.Tables.TryGetValue(m.Groups[1].Value, out TableDef t) && t.HasIdentity)
            {
                using SqliteCommand id = c.Connection.CreateCommand();
                id.CommandText = "SELECT last_insert_rowid()";
                ctx.Session.LastIdentity = (long)id.ExecuteScalar();
            }
        }
        return (first == "INSERT" ? 0xC3 : first == "UPDATE" ? 0xC5 : 0xC4, n, true);
    }

    (int, long, bool) Select(Context ctx, string stmt)
    {
        Result r = Catalog(ctx, stmt);
        if (r == null)
        {
            Match assign = Regex.Match(stmt, @"^SELECT\s+(@\w+)\s*=\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (assign.Success)
            {
                (string asql, Database adb) = Translate(ctx, "SELECT " + assign.Groups[2].Value);
                Result ar = Query(ctx, adb, asql);
                if (ar.Rows.Count > 0) ctx.Vars[assign.Groups[1].Value] = ar.Rows[^1][0];
                return (0xC1, ar.Rows.Count, true);
            }
            (string sql, Database db) = Translate(ctx, stmt);
            r = Query(ctx, db, sql);
        }
        ctx.W.ColMetadata(r.Names, r.Types);
        foreach (object[] row in r.Rows)
        {
            ctx.W.Byte(0xD1);
            for (int i = 0; i < row.Length; i++) ctx.W.Value(r.Types[i], row[i]);
        }
        return (0xC1, r.Rows.Count, true);
    }

    SqliteCommand Command(Context ctx, Database db, string sql)
    {
        SqliteCommand c = ConnFor(ctx.Session, db).CreateCommand();
        c.CommandText = sql;
        foreach (string v in Code(sql).SelectMany(seg => Regex.Matches(seg, @"(?<![@\w])@(\w+)").Select(m => m.Groups[1].Value.ToLowerInvariant())).Distinct())
        {
            if (!ctx.Vars.TryGetValue("@" + v, out object value))
                throw new SqlError(137, "Must declare the scalar variable \"@" + v + "\".", 15);
            c.Parameters.AddWithValue("@" + v, ToSqlite(value));
        }
        return c;
    }

    Result Query(Context ctx, Database db, string sql) => Blocking(() => QueryOnce(ctx, db, sql));

    Result QueryOnce(Context ctx, Database db, string sql)
    {
        using SqliteCommand c = Command(ctx, db, sql);
        using SqliteDataReader rd = c.ExecuteReader();
        Result r = new Result();
        string[] decl = new string[rd.FieldCount];
        for (int i = 0; i < rd.FieldCount; i++)
        {
            r.Names.Add(rd.GetName(i));
            try { decl[i] = rd.GetDataTypeName(i); } catch { decl[i] = null; }
        }
        while (rd.Read())
        {
            object[] row = new object[rd.FieldCount];
            for (int i = 0; i < row.Length; i++) row[i] = rd.GetValue(i);
            r.Rows.Add(row);
        }
        for (int i = 0; i < decl.Length; i++)
        {
            string d = decl[i];
            if (d == null || d == "BLOB" || d == "TEXT" || d == "INTEGER" || d == "REAL")
            {
                // no declared type: from the values
                List<object> vals = r.Rows.Select(row => row[i]).Where(v => !(v is DBNull)).ToList();
                if (vals.Count > 0 && vals.All(v => v is long))
                    d = vals.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? "int" : "bigint";
                else if (vals.Count > 0 && vals.All(v => v is long || v is double)) d = "float";
                else d = d == "INTEGER" ? "int" : "nvarchar";
            }
            TdsType t = TdsType.FromSqlName(d);
            if (d.ToLowerInvariant() is "decimal" or "numeric")
            {
                // SQLite reports the declared type without its (precision, scale): take the scale from the table definition
                ColumnDef col = db.Tables.Values.SelectMany(x => x.Columns).FirstOrDefault(x => x.Name.Equals(r.Names[i], StringComparison.OrdinalIgnoreCase) && x.BaseType == d.ToLowerInvariant());
                t.Scale = (byte)(col?.Scale ?? 4);
            }
            if (t.Code == 0xE7 && r.Rows.Any(row => row[i] is string str && str.Length > 4000)) t.MaxLength = 0xFFFF;
            if (t.Code == 0x6F)
                foreach (object[] row in r.Rows)
                    if (row[i] is string str) row[i] = DateTime.TryParse(str, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime dt) ? dt : DBNull.Value;
            r.Types.Add(t);
        }
        return r;
    }

    object Scalar(Context ctx, Database db, string expr)
    {
        (string sql, Database d) = Translate(ctx, "SELECT " + expr.Trim().TrimEnd(';'));
        using SqliteCommand c = Command(ctx, d ?? db, sql);
        object v = Blocking(c.ExecuteScalar);
        return v ?? DBNull.Value;
    }

    /// <summary>
    /// A decimal becomes a double before it reaches SQLite, so values with more than about 15
    /// significant digits lose precision, unlike SQL Server's exact decimal and money arithmetic.
    /// </summary>
    static object ToSqlite(object v) => v switch
    {
        null => DBNull.Value,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff"),
        bool b => b ? 1L : 0L,
        decimal m => (double)m,
        int i => (long)i,
        _ => v,
    };

    static string BaseTypeOf(string type) => Regex.Match(type.Trim(), @"^\w+").Value.ToLowerInvariant();

    /// <summary>Converts a value to the declared type of the parameter or variable that takes it.</summary>
    static object Coerce(object v, string baseType)
    {
        if (v == null || v is DBNull) return DBNull.Value;
        try
        {
            switch (baseType)
            {
                // The value is widened to long with no range check, so 300 given to a tinyint
                // variable stays 300 here, whereas SQL Server raises an arithmetic overflow error.
                case "int": case "smallint": case "tinyint": case "bigint":
                    return v is string s ? long.Parse(s.Trim()) : Convert.ToInt64(v);
                case "bit": return TdsWriter.ToBool(v) ? 1L : 0L;
                case "datetime": case "smalldatetime": case "date": return TdsWriter.ToDateTime(v);
                case "float": case "real": return Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture);
                case "decimal": case "numeric": case "money": case "smallmoney": return Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture);
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": return TdsWriter.ToText(v);
                default: return v;
            }
        }
        catch (FormatException)
        {
            throw new SqlError(245, "Conversion failed when converting the value '" + v + "' to data type " + baseType + ".");
        }
    }

    /// <summary>Turns a T-SQL statement into SQLite, and picks the database it runs in.</summary>
    (string, Database) Translate(Context ctx, string stmt)
    {
        Database db = Db(ctx.Session.Database);
        StringBuilder sb = new StringBuilder();
        int top = -1;
        foreach ((string seg, bool isCode) in Segments(stmt))
        {
            if (!isCode) { sb.Append(seg); continue; }
            string c = seg;
            c = Regex.Replace(c, @"(?:(\[[^\]]+\]|[A-Za-z_]\w*)\s*\.\s*)?(?:\[dbo\]|\bdbo)\s*\.\s*", m =>
            {
                if (m.Groups[1].Success) db = Db(m.Groups[1].Value);
                return "";
            }, RegexOptions.IgnoreCase);
            c = Regex.Replace(c, @"(?<!\w)N$", "");
            c = Regex.Replace(c, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            // SQLite's LENGTH counts trailing spaces, so LEN('ab  ') gives 4 here and 2 in SQL
            // Server.
            c = Regex.Replace(c, @"\bLEN\s*\(", "LENGTH(", RegexOptions.IgnoreCase);
            // SQLite's datetime() has whole-second precision, so GETDATE() here has no fractional
            // seconds, unlike in SQL Server.
            c = Regex.Replace(c, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            // Both functions give the same session-wide value, and 0 before any insert into an
            // identity table, whereas SQL Server returns NULL in that case and limits
            // SCOPE_IDENTITY to the current scope.
            c = Regex.Replace(c, @"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", ctx.Session.LastIdentity.ToString(), RegexOptions.IgnoreCase);
            c = Regex.Replace(c, @"\bSELECT\s+TOP\s*\(?\s*(\d+)\s*\)?", m => { top = int.Parse(m.Groups[1].Value); return "SELECT "; }, RegexOptions.IgnoreCase);
            c = Regex.Replace(c, @"(?<![@\w])@\w+", m => m.Value.ToLowerInvariant());
            sb.Append(c);
        }
        string sql = sb.ToString().Trim().TrimEnd(';');
        if (top >= 0) sql += " LIMIT " + top;
        return (sql, db);
    }

    /// <summary>Splits T-SQL into code and string-literal segments.</summary>
    static IEnumerable<(string, bool)> Segments(string sql)
    {
        int i = 0, start = 0;
        while (i < sql.Length)
        {
            if (sql[i] == '\'')
            {
                if (i > start) yield return (sql[start..i], true);
                int j = i + 1;
                while (j < sql.Length && !(sql[j] == '\'' && (j + 1 >= sql.Length || sql[j + 1] != '\''))) j += sql[j] == '\'' ? 2 : 1;
                j = Math.Min(j + 1, sql.Length);
                yield return (sql[i..j], false);
                i = start = j;
            }
            else i++;
        }
        if (start < sql.Length) yield return (sql[start..], true);
    }

    static IEnumerable<string> Code(string sql) => Segments(sql).Where(s => s.Item2).Select(s => s.Item1);

    static string StripComments(string sql)
    {
        StringBuilder sb = new StringBuilder();
        foreach ((string seg, bool isCode) in Segments(sql))
            sb.Append(isCode ? Regex.Replace(seg, @"--[^\n]*|/\*.*?\*/", " ", RegexOptions.Singleline) : seg);
        return sb.ToString();
    }

    static string FirstWord(string stmt) => Regex.Match(stmt, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();

    public static string Unquote(string name)
    {
        name = name.Trim();
        if (name.StartsWith("[") && name.EndsWith("]")) return name[1..^1].Replace("]]", "]");
        if (name.StartsWith("\"") && name.EndsWith("\"")) return name[1..^1];
        return name;
    }

    static readonly HashSet<string> StatementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "CREATE", "USE", "INSERT", "UPDATE", "DELETE", "SELECT", "SET", "DECLARE", "RETURN", "DROP", "PRINT" };

    /// <summary>Splits a batch into statements at semicolons and at the words that begin a statement.</summary>
    static List<string> Split(string sql)
    {
        List<string> list = new List<string>();
        StringBuilder cur = new StringBuilder();
        string curFirst = null, prevWord = null;
        bool updateSet = false, insertValues = false;
        int depth = 0;
        void Flush()
        {
            string t = cur.ToString().Trim();
            if (t.Length > 0) list.Add(t);
            cur.Clear(); curFirst = null; updateSet = insertValues = false;
        }
        foreach ((string seg, bool isCode) in Segments(sql))
        {
            if (!isCode) { cur.Append(seg); prevWord = null; continue; }
            int i = 0;
            while (i < seg.Length)
            {
                char ch = seg[i];
                if (ch == '[')
                {
                    int j = seg.IndexOf(']', i);
                    j = j < 0 ? seg.Length : j + 1;
                    cur.Append(seg, i, j - i); i = j; continue;
                }
                if (char.IsLetter(ch) || ch == '_' || ch == '@' || ch == '#')
                {
                    int j = i;
                    while (j < seg.Length && (char.IsLetterOrDigit(seg[j]) || seg[j] == '_' || seg[j] == '@' || seg[j] == '#' || seg[j] == '$')) j++;
                    string word = seg[i..j];
                    bool boundary = i == 0 || !(char.IsLetterOrDigit(seg[i - 1]) || seg[i - 1] == '.');
                    if (depth == 0 && boundary && StatementWords.Contains(word) && curFirst != null)
                    {
                        string u = word.ToUpperInvariant();
                        bool starts = true;
                        if (u == "SELECT" && ((curFirst == "INSERT" && !insertValues) || prevWord == "UNION" || prevWord == "ALL")) starts = false;
                        if (u == "SET" && curFirst == "UPDATE" && !updateSet) { starts = false; updateSet = true; }
                        if ((u == "DELETE" || u == "UPDATE") && prevWord == "ON") starts = false;
                        if (starts) Flush();
                    }
                    if (curFirst == null) curFirst = word.ToUpperInvariant();
                    if (word.Equals("VALUES", StringComparison.OrdinalIgnoreCase)) insertValues = true;
                    prevWord = word.ToUpperInvariant();
                    cur.Append(word); i = j; continue;
                }
                if (ch == '(') depth++;
                if (ch == ')') depth--;
                if (ch == ';' && depth == 0) { Flush(); i++; continue; }
                if (!char.IsWhiteSpace(ch)) prevWord = null;
                cur.Append(ch); i++;
            }
        }
        Flush();
        return list;
    }

    /// <summary>Splits at commas outside parentheses and string literals.</summary>
    static List<string> SplitTopLevel(string text)
    {
        List<string> parts = new List<string>();
        StringBuilder cur = new StringBuilder();
        int depth = 0;
        foreach ((string seg, bool isCode) in Segments(text))
        {
            if (!isCode) { cur.Append(seg); continue; }
            foreach (char ch in seg)
            {
                if (ch == '(') depth++;
                if (ch == ')') depth--;
                if (ch == ',' && depth == 0) { parts.Add(cur.ToString().Trim()); cur.Clear(); continue; }
                cur.Append(ch);
            }
        }
        if (cur.ToString().Trim().Length > 0) parts.Add(cur.ToString().Trim());
        return parts;
    }

    static int MatchingParen(string text, int open)
    {
        int depth = 0;
        for (int i = open; i < text.Length; i++)
        {
            if (text[i] == '\'') { i++; while (i < text.Length && text[i] != '\'') i++; continue; }
            if (text[i] == '(') depth++;
            if (text[i] == ')' && --depth == 0) return i;
        }
        throw new SqlError(102, "Incorrect syntax near ')'.", 15);
    }
}
