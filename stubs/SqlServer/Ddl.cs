// Stand-in for Microsoft SQL Server: CREATE TABLE and CREATE PROCEDURE, kept as T-SQL definitions
// for the catalog and created in SQLite.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

public sealed partial class Engine
{
    static readonly RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.Singleline;

    void CreateTable(Session s, Database db, string rest)
    {
        int open = rest.IndexOf('(');
        if (open < 0) throw new SqlError(102, "Incorrect syntax near '" + rest.Trim() + "'.", 15);
        string name = Unquote(rest[..open].Trim().Split('.').Last());
        if (db.Tables.ContainsKey(name))
            throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
        string body = rest.Substring(open + 1, MatchingParen(rest, open) - open - 1);
        TableDef t = new TableDef { Name = name, Id = ++nextId };
        List<string> pk = new List<string>();
        foreach (string item in SplitTopLevel(body))
        {
            Match c = Regex.Match(item, @"^(?:CONSTRAINT\s+(\[[^\]]+\]|\w+)\s+)?(PRIMARY\s+KEY|FOREIGN\s+KEY|UNIQUE|CHECK)\b(.*)$", IC);
            // CHECK and UNIQUE constraints, and every foreign-key column after the first, are
            // dropped without being enforced; SQL Server keeps and enforces them.
            if (c.Success)
            {
                string kind = Regex.Replace(c.Groups[2].Value.ToUpperInvariant(), @"\s+", " ");
                if (kind == "PRIMARY KEY")
                {
                    if (c.Groups[1].Success) t.PkName = Unquote(c.Groups[1].Value);
                    pk.AddRange(ColumnList(c.Groups[3].Value));
                }
                else if (kind == "FOREIGN KEY")
                {
                    Match f = Regex.Match(c.Groups[3].Value, @"\(([^)]*)\)\s*REFERENCES\s+([\w\[\].]+)\s*(?:\(([^)]*)\))?", IC);
                    ColumnDef col = t.Columns.FirstOrDefault(x => x.Name.Equals(Unquote(f.Groups[1].Value.Split(',')[0]), StringComparison.OrdinalIgnoreCase));
                    if (col != null) { col.RefTable = Unquote(f.Groups[2].Value.Split('.').Last()); col.RefColumn = f.Groups[3].Success ? Unquote(f.Groups[3].Value.Split(',')[0]) : null; }
                }
                continue;
            }
            ColumnDef cd = Column(item);
            if (cd.PrimaryKey) pk.Add(cd.Name);
            t.Columns.Add(cd);
        }
        foreach (ColumnDef cd in t.Columns)
            if (pk.Contains(cd.Name, StringComparer.OrdinalIgnoreCase)) { cd.PrimaryKey = true; cd.Nullable = false; }
        // SQL Server names an unnamed primary key PK__ plus part of the table name and a generated
        // suffix; here the name is just PK__ and the full table name.
        if (pk.Count > 0 && t.PkName == null) t.PkName = "PK__" + name;

        // SQLite: an identity column becomes the rowid (INTEGER PRIMARY KEY AUTOINCREMENT)
        ColumnDef identity = t.Columns.FirstOrDefault(x => x.Identity);
        List<string> defs = new List<string>();
        foreach (ColumnDef cd in t.Columns)
        {
            StringBuilder sb = new StringBuilder("\"" + cd.Name + "\" ");
            // The identity column becomes SQLite's autoincrementing rowid whatever its declared
            // type. IDENTITY seed and increment are not read, so values start at 1 and step by 1,
            // where SQL Server uses the declared ones.
            if (cd == identity) sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
            else
            {
                sb.Append(cd.Type);
                // NOCASE folds only ASCII letters, while SQL Server's usual case-insensitive
                // collations also fold other letters.
                if (IsCharType(cd.BaseType)) sb.Append(" COLLATE NOCASE");
                if (!cd.Nullable) sb.Append(" NOT NULL");
                if (cd.Default != null) sb.Append(" DEFAULT (" + Translate(new Context { Session = new Session { Database = db.Name }, Vars = new Dictionary<string, object>() }, "SELECT " + cd.Default).Item1.Substring(7) + ")");
            }
            defs.Add(sb.ToString());
        }
        List<string> keys = t.Columns.Where(x => x.PrimaryKey).Select(x => "\"" + x.Name + "\"").ToList();
        if (keys.Count > 0 && !(identity != null && identity.PrimaryKey && keys.Count == 1))
            defs.Add((identity != null ? "UNIQUE (" : "PRIMARY KEY (") + string.Join(",", keys) + ")");
        Exec(ConnFor(s, db), "CREATE TABLE \"" + name + "\" (" + string.Join(", ", defs) + ")");
        db.Tables[name] = t;
    }

    static IEnumerable<string> ColumnList(string text)
    {
        Match m = Regex.Match(text, @"\(([^)]*)\)");
        return m.Groups[1].Value.Split(',').Select(x => Unquote(Regex.Replace(x.Trim(), @"\s+(ASC|DESC)$", "", RegexOptions.IgnoreCase)));
    }

    static bool IsCharType(string t) => t is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext";

    /// <summary>Parses a column definition: name, type, IDENTITY, NULL/NOT NULL, PRIMARY KEY, DEFAULT, REFERENCES.</summary>
    static ColumnDef Column(string item)
    {
        Match m = Regex.Match(item, @"^(\[[^\]]+\]|""[^""]+""|\w+)\s+(\[?\w+\]?(?:\s*\([^)]*\))?)(.*)$", IC);
        if (!m.Success) throw new SqlError(102, "Incorrect syntax near '" + item + "'.", 15);
        ColumnDef c = new ColumnDef { Name = Unquote(m.Groups[1].Value) };
        SetType(c, m.Groups[2].Value.Replace("[", "").Replace("]", ""));
        string rest = m.Groups[3].Value;
        // DEFAULT first: its expression may hold words of its own
        Match d = Regex.Match(rest, @"\bDEFAULT\s+", RegexOptions.IgnoreCase);
        if (d.Success)
        {
            int i = d.Index + d.Length, end;
            if (rest[i] == '(') end = MatchingParen(rest, i) + 1;
            else if (rest[i] == '\'' || (rest[i] == 'N' && i + 1 < rest.Length && rest[i + 1] == '\''))
            {
                end = rest.IndexOf('\'', i) + 1;
                while (end < rest.Length && !(rest[end] == '\'' && (end + 1 >= rest.Length || rest[end + 1] != '\''))) end += rest[end] == '\'' ? 2 : 1;
                end++;
            }
            else
            {
                Match w = Regex.Match(rest[i..], @"^[-+\w.]+(\s*\(\s*\))?");
                end = i + w.Length;
            }
            string expr = rest[i..end].Trim();
            while (expr.StartsWith("(") && MatchingParen(expr, 0) == expr.Length - 1) expr = expr[1..^1].Trim();
            c.Default = expr;
            rest = rest[..d.Index] + " " + rest[end..];
        }
        rest = Regex.Replace(rest, @"'[^']*'", "");
        if (Regex.IsMatch(rest, @"\bIDENTITY\b", RegexOptions.IgnoreCase)) { c.Identity = true; c.Nullable = false; }
        if (Regex.IsMatch(rest, @"\bNOT\s+NULL\b", RegexOptions.IgnoreCase)) c.Nullable = false;
        if (Regex.IsMatch(rest, @"\bPRIMARY\s+KEY\b", RegexOptions.IgnoreCase)) { c.PrimaryKey = true; c.Nullable = false; }
        Match r = Regex.Match(rest, @"\bREFERENCES\s+([\w\[\].]+)\s*(?:\(([^)]*)\))?", RegexOptions.IgnoreCase);
        if (r.Success) { c.RefTable = Unquote(r.Groups[1].Value.Split('.').Last()); c.RefColumn = r.Groups[2].Success ? Unquote(r.Groups[2].Value) : null; }
        return c;
    }

    static void SetType(ColumnDef c, string type)
    {
        c.Type = type.Trim();
        c.BaseType = BaseTypeOf(c.Type);
        Match args = Regex.Match(c.Type, @"\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\)");
        if (IsCharType(c.BaseType) || c.BaseType is "binary" or "varbinary")
            c.Length = !args.Success ? (c.BaseType is "text" or "ntext" ? -1 : 1) : args.Groups[1].Value.Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(args.Groups[1].Value);
        if (c.BaseType is "decimal" or "numeric")
        {
            c.Precision = args.Success ? int.Parse(args.Groups[1].Value) : 18;
            c.Scale = args.Groups[2].Success ? int.Parse(args.Groups[2].Value) : 0;
        }
    }

    /// <summary>CREATE PROCEDURE name @p type [= default] [OUTPUT], ... AS body</summary>
    void CreateProcedure(Database db, string text)
    {
        Match m = Regex.Match(text, @"^CREATE\s+PROC(?:EDURE)?\s+([\w\[\].]+)(.*)$", IC);
        string name = Unquote(m.Groups[1].Value.Split('.').Last());
        if (db.Procs.ContainsKey(name))
            throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
        string rest = m.Groups[2].Value;
        Match asWord = null;
        int depth = 0, offset = 0;
        foreach ((string seg, bool isCode) in Segments(rest))
        {
            offset += seg.Length;
            if (!isCode) continue;
            foreach (Match w in Regex.Matches(seg, @"\(|\)|\bAS\b", RegexOptions.IgnoreCase))
            {
                if (w.Value == "(") depth++;
                else if (w.Value == ")") depth--;
                else if (depth == 0) { asWord = w; break; }
            }
            if (asWord != null)
            {
                int at = offset - seg.Length + asWord.Index;
                string header = rest[..at].Trim(), body = rest[(at + 2)..].Trim();
                if (header.StartsWith("(") && header.EndsWith(")")) header = header[1..^1];
                Match be = Regex.Match(body, @"^BEGIN\b(.*)\bEND\s*;?\s*$", IC);
                if (be.Success) body = be.Groups[1].Value;
                ProcDef p = new ProcDef { Name = name, Body = body, Definition = text, Id = ++nextId };
                foreach (string item in SplitTopLevel(header))
                {
                    Match pm = Regex.Match(item, @"^(@\w+)\s+(?:AS\s+)?(\w+(?:\s*\([^)]*\))?)\s*(?:=\s*(.+?))?\s*(\bOUT(?:PUT)?\b)?\s*$", IC);
                    if (!pm.Success) throw new SqlError(102, "Incorrect syntax near '" + item + "'.", 15);
                    ColumnDef pd = new ColumnDef { Name = pm.Groups[1].Value, Identity = pm.Groups[4].Success };
                    SetType(pd, pm.Groups[2].Value);
                    if (pm.Groups[3].Success) pd.Default = pm.Groups[3].Value;
                    p.Params.Add(pd);
                }
                // The body is stored without being checked or compiled, and duplicate parameter
                // names are accepted; SQL Server rejects both at creation.
                db.Procs[name] = p;
                return;
            }
        }
        throw new SqlError(156, "Incorrect syntax near the keyword 'PROCEDURE'.", 15);
    }
}
