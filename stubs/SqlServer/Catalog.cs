// Stand-in for Microsoft SQL Server: answers the catalog queries (sysdatabases, sysobjects, syscolumns,
// sys.columns, INFORMATION_SCHEMA.ROUTINES and PARAMETERS) from the databases, tables and procedures
// actually created in the stand-in.
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

public sealed partial class Engine
{
    Result Catalog(Context ctx, string stmt)
    {
        string code = string.Join(" ", Code(stmt)).ToLowerInvariant();
        Database current = Db(ctx.Session.Database);
        // Both column views return a fixed set of columns built from the tables created here,
        // whatever the statement's SELECT list says; SQL Server runs the query as written.
        if (code.Contains("sys.columns")) return Columns(ctx, stmt, current, true);
        if (code.Contains("syscolumns")) return Columns(ctx, stmt, current, false);
        Result src;
        if (code.Contains("sysdatabases")) src = Databases();
        else if (code.Contains("sysobjects"))
        {
            Match m = Regex.Match(stmt, @"(\[[^\]]+\]|\w+)\s*\.\s*dbo\s*\.\s*sysobjects", RegexOptions.IgnoreCase);
            src = Objects(m.Success ? Db(m.Groups[1].Value) : current);
        }
        else if (code.Contains("information_schema.routines")) src = Routines(current);
        else if (code.Contains("information_schema.parameters")) src = Parameters(current);
        else return null;
        return Project(ctx, src, stmt);
    }

    /// <summary>SELECT list [WHERE column = value] [ORDER BY column] over a catalog view.</summary>
    Result Project(Context ctx, Result src, string stmt)
    {
        IEnumerable<object[]> rows = src.Rows;
        // Only one equality is applied, and any further conditions are ignored; an unknown column
        // silently skips the filter, where SQL Server applies every condition and rejects an
        // unknown column with error 207.
        Match where = Regex.Match(stmt, @"\bWHERE\s+([\w.\[\]]+)\s*=\s*(@\w+|N?'(?:[^']|'')*')", RegexOptions.IgnoreCase);
        if (where.Success)
        {
            int col = src.Index(Unquote(where.Groups[1].Value.Split('.').Last()));
            string value = where.Groups[2].Value.StartsWith("@") ? Convert.ToString(Var(ctx, where.Groups[2].Value))
                : where.Groups[2].Value.TrimStart('N').Trim('\'').Replace("''", "'");
            if (col >= 0) rows = rows.Where(r => string.Equals(Convert.ToString(r[col]), value, StringComparison.OrdinalIgnoreCase));
        }
        // Rows sort ascending by the first ORDER BY column, compared as text, so 10 sorts before
        // 9; DESC and further sort columns are ignored, unlike SQL Server.
        Match order = Regex.Match(stmt, @"\bORDER\s+BY\s+([\w.\[\]]+)", RegexOptions.IgnoreCase);
        if (order.Success)
        {
            int col = src.Index(Unquote(order.Groups[1].Value.Split('.').Last()));
            if (col >= 0) rows = rows.OrderBy(r => Convert.ToString(r[col]), StringComparer.OrdinalIgnoreCase);
        }
        Result r = new Result();
        List<int> pick = new List<int>();
        string list = Regex.Match(stmt, @"^SELECT\s+(.*?)\s+FROM\s", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value;
        foreach (string item in SplitTopLevel(list))
        {
            if (item == "*")
            {
                for (int i = 0; i < src.Names.Count; i++) { r.Add(src.Names[i], src.Types[i]); pick.Add(i); }
                continue;
            }
            Match a = Regex.Match(item, @"^([\w.\[\]]+)(?:\s+(?:AS\s+)?([\w\[\]]+))?$", RegexOptions.IgnoreCase);
            int col = a.Success ? src.Index(Unquote(a.Groups[1].Value.Split('.').Last())) : -1;
            if (col < 0) throw new SqlError(207, "Invalid column name '" + item + "'.");
            r.Add(a.Groups[2].Success ? Unquote(a.Groups[2].Value) : src.Names[col], src.Types[col]);
            pick.Add(col);
        }
        foreach (object[] row in rows) r.Rows.Add(pick.Select(i => row[i]).ToArray());
        return r;
    }

    object Var(Context ctx, string name)
    {
        if (!ctx.Vars.TryGetValue(name, out object v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
        return v;
    }

    Result Databases()
    {
        Result r = new Result();
        r.Add("name", TdsType.NVarChar()); r.Add("dbid", TdsType.Int(2)); r.Add("crdate", TdsType.DateTime());
        // crdate is today's date for every database, not the creation date SQL Server reports.
        foreach (Database db in dbs.Values.OrderBy(d => d.Id)) r.Rows.Add(new object[] { db.Name, db.Id, DateTime.Today });
        return r;
    }

    static Result Objects(Database db)
    {
        Result r = new Result();
        r.Add("id", TdsType.Int(4)); r.Add("name", TdsType.NVarChar()); r.Add("xtype", TdsType.NVarChar());
        r.Add("type", TdsType.NVarChar()); r.Add("category", TdsType.Int(4)); r.Add("crdate", TdsType.DateTime());
        // Only user tables are listed; SQL Server's sysobjects also holds procedures, views,
        // constraints and system objects.
        foreach (TableDef t in db.Tables.Values) r.Rows.Add(new object[] { t.Id, t.Name, "U", "U", 0, t.Created });
        return r;
    }

    static Result Routines(Database db)
    {
        Result r = new Result();
        foreach (string n in new[] { "SPECIFIC_CATALOG", "SPECIFIC_SCHEMA", "SPECIFIC_NAME", "ROUTINE_CATALOG", "ROUTINE_SCHEMA", "ROUTINE_NAME", "ROUTINE_TYPE", "ROUTINE_BODY", "ROUTINE_DEFINITION" })
            r.Add(n, TdsType.NVarChar());
        r.Add("CREATED", TdsType.DateTime()); r.Add("LAST_ALTERED", TdsType.DateTime());
        foreach (ProcDef p in db.Procs.Values.OrderBy(p => p.Id))
            r.Rows.Add(new object[] { db.Name, "dbo", p.Name, db.Name, "dbo", p.Name, "PROCEDURE", "SQL", p.Definition, p.Created, p.Created });
        // A definition over 4000 characters widens the column here, while SQL Server's
        // ROUTINE_DEFINITION returns only the first 4000 characters.
        if (r.Rows.Any(row => ((string)row[8]).Length > 4000)) r.Types[8].MaxLength = 0xFFFF;
        return r;
    }

    static Result Parameters(Database db)
    {
        Result r = new Result();
        foreach (string n in new[] { "SPECIFIC_CATALOG", "SPECIFIC_SCHEMA", "SPECIFIC_NAME" }) r.Add(n, TdsType.NVarChar());
        r.Add("ORDINAL_POSITION", TdsType.Int(4));
        foreach (string n in new[] { "PARAMETER_MODE", "IS_RESULT", "AS_LOCATOR", "PARAMETER_NAME", "DATA_TYPE" }) r.Add(n, TdsType.NVarChar());
        r.Add("CHARACTER_MAXIMUM_LENGTH", TdsType.Int(4)); r.Add("CHARACTER_OCTET_LENGTH", TdsType.Int(4));
        r.Add("NUMERIC_PRECISION", TdsType.Int(1)); r.Add("NUMERIC_SCALE", TdsType.Int(2));
        foreach (ProcDef p in db.Procs.Values.OrderBy(p => p.Id))
            for (int i = 0; i < p.Params.Count; i++)
            {
                ColumnDef c = p.Params[i];
                bool chars = IsCharType(c.BaseType) || c.BaseType is "binary" or "varbinary";
                object octets = chars ? (c.Length < 0 ? -1 : c.BaseType.StartsWith("n") ? c.Length * 2 : c.Length) : DBNull.Value;
                r.Rows.Add(new object[] { db.Name, "dbo", p.Name, i + 1, c.Identity ? "INOUT" : "IN", "NO", "NO", c.Name, c.BaseType,
                    chars ? c.Length : DBNull.Value, octets, chars ? DBNull.Value : Precision(c), chars ? DBNull.Value : Scale(c) });
            }
        return r;
    }

    /// <summary>The column query of SQL Server 2005 (sys.columns) or 2000 (syscolumns), for all tables or the one named.</summary>
    Result Columns(Context ctx, string stmt, Database db, bool is2005)
    {
        Match where = Regex.Match(stmt, @"\bWHERE\s+[\w.]+\s*=\s*(@\w+)", RegexOptions.IgnoreCase);
        string table = where.Success ? Convert.ToString(Var(ctx, where.Groups[1].Value)) : null;
        Result r = new Result();
        r.Add("表名", TdsType.NVarChar());
        r.Add("字段序号", is2005 ? TdsType.Int(4) : TdsType.Int(2));
        r.Add("字段名", TdsType.NVarChar()); r.Add("标识", TdsType.Int(4)); r.Add("主键", TdsType.Int(4));
        r.Add("类型", TdsType.NVarChar());
        if (is2005)
        {
            r.Add("长度", TdsType.Int(2)); r.Add("精度", TdsType.Int(1)); r.Add("小数位数", TdsType.Int(1));
        }
        else
        {
            r.Add("占用字节", TdsType.Int(2)); r.Add("长度", TdsType.Int(4)); r.Add("小数位数", TdsType.Int(4));
        }
        r.Add("允许空", TdsType.Int(4)); r.Add("默认值", TdsType.NVarChar()); r.Add("字段说明", TdsType.NVarChar());
        if (is2005)
        {
            r.Add("IndexName", TdsType.NVarChar()); r.Add("IndexSort", TdsType.NVarChar());
            r.Add("Create_Date", TdsType.DateTime()); r.Add("Modify_Date", TdsType.DateTime());
        }
        else r.Add("外键", TdsType.NVarChar());
        foreach (TableDef t in db.Tables.Values.OrderBy(t => t.Name, StringComparer.OrdinalIgnoreCase))
        {
            if (table != null && !t.Name.Equals(table, StringComparison.OrdinalIgnoreCase)) continue;
            for (int i = 0; i < t.Columns.Count; i++)
            {
                ColumnDef c = t.Columns[i];
                string def = c.Default == null ? "" : "(" + c.Default + ")";
                List<object> row = new List<object> { t.Name, i + 1, c.Name, c.Identity ? 1 : 0, c.PrimaryKey ? 1 : 0, c.BaseType, ByteLength(c) };
                if (is2005)
                    row.AddRange(new object[] { Precision(c), Scale(c), c.Nullable ? 1 : 0, def, "",
                        c.PrimaryKey ? t.PkName : "", c.PrimaryKey ? "ASC" : "", t.Created, t.Created });
                else
                {
                    string fk = "";
                    if (c.RefTable != null)
                        fk = (c.RefColumn ?? (db.Tables.TryGetValue(c.RefTable, out TableDef rt) ? rt.Columns.FirstOrDefault(x => x.PrimaryKey)?.Name : null) ?? "") + " OF " + c.RefTable;
                    row.AddRange(new object[] { IsCharType(c.BaseType) ? CharPrecision(c) : Precision(c), Scale(c), c.Nullable ? 1 : 0, def, "", fk });
                }
                r.Rows.Add(row.ToArray());
            }
        }
        return r;
    }

    static int ByteLength(ColumnDef c) => c.BaseType switch
    {
        "int" => 4, "smallint" => 2, "tinyint" => 1, "bigint" => 8, "bit" => 1,
        "datetime" => 8, "smalldatetime" => 4, "date" => 3, "float" => 8, "real" => 4, "money" => 8, "smallmoney" => 4,
        "decimal" or "numeric" => c.Precision <= 9 ? 5 : c.Precision <= 19 ? 9 : c.Precision <= 28 ? 13 : 17,
        "text" or "ntext" or "image" or "uniqueidentifier" => 16, "timestamp" => 8,
        "nchar" or "nvarchar" => c.Length < 0 ? -1 : c.Length * 2,
        _ => c.Length,
    };

    static int Precision(ColumnDef c) => c.BaseType switch
    {
        "int" => 10, "smallint" => 5, "tinyint" => 3, "bigint" => 19, "bit" => 1,
        "datetime" => 23, "smalldatetime" => 16, "date" => 10, "float" => 53, "real" => 24, "money" => 19, "smallmoney" => 10,
        "decimal" or "numeric" => c.Precision,
        _ => 0,
    };

    static int CharPrecision(ColumnDef c) => c.BaseType switch
    {
        "text" => int.MaxValue, "ntext" => int.MaxValue / 2,
        _ => c.Length,
    };

    static int Scale(ColumnDef c) => c.BaseType switch
    {
        "datetime" => 3, "money" or "smallmoney" => 4,
        "decimal" or "numeric" => c.Scale,
        _ => 0,
    };
}
