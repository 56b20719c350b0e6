/*
 * Builds parameterized SQL text for insert, update, delete and select from a list of column
 * descriptors, naming each parameter @ plus its column. Every method returns an empty string for
 * an empty list and takes the table name from the first descriptor, so the list is expected to
 * describe a single table. Identity columns are left out of inserted values and updated sets, and
 * primary-key columns form the where clauses.
 */
using System.Text;
using System.Collections.Generic;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl.Tools;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class SqlMaker
    {
        public static string Sql_of_insert(IList<DBInfo> _dbinfos)
        {
            // Without this guard, _dbinfos[0] would throw on an empty list.
            if (_dbinfos.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append("insert into ").Append(_dbinfos[0].Tablename).Append('(');
            ListSeparator columns = new ListSeparator();
            ListSeparator values = new ListSeparator();
            foreach (DBInfo info in _dbinfos)
            {
                // Identity columns get their values from the database, so they receive neither a
                // column name nor a parameter.
                if (info.Identity)
                    continue;
                columns.Add(info.Column);
                values.Add("@" + info.Column);
            }
            sb.Append(columns.ToString());
            sb.Append(") values(");
            sb.Append(values.ToString());
            sb.Append(')');
            return sb.ToString();
        }

        public static string Sql_of_update(IList<DBInfo> _dbinfos)
        {
            if (_dbinfos.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append("update ").Append(_dbinfos[0].Tablename).Append(" set ");
            ListSeparator sets = new ListSeparator();
            ListSeparator keys = new ListSeparator(" AND ");
            foreach (DBInfo info in _dbinfos)
            {
                if (info.PrimaryKey)
                    keys.Add(info.Column + "=@" + info.Column);
                // A primary key that is not an identity column lands in both the set list and the
                // where clause, for example Code=@Code in each.
                if (!info.Identity)
                    sets.Add(info.Column + "=@" + info.Column);
            }
            sb.Append(sets.ToString());
            // With no primary-key column, the statement is emitted without any where clause.
            if (keys.Count > 0)
            {
                sb.Append(" where ");
                sb.Append(keys.ToString());
            }
            return sb.ToString();
        }

        public static string Sql_of_delete(IList<DBInfo> _dbinfos)
        {
            string sql = "";
            if (_dbinfos.Count == 0)
                return sql;

            foreach (DBInfo info in _dbinfos)
            {
                if (info.PrimaryKey)
                    sql = (sql == "" ? "DELETE FROM " + info.Tablename + " WHERE " : sql + " AND ") + info.Column + " = @" + info.Column;
            }
            return sql;
        }

        public static string Sql_of_select(IList<DBInfo> _dbinfos)
        {
            if (_dbinfos.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT  ");
            ListSeparator columns = new ListSeparator();
            foreach (DBInfo info in _dbinfos)
                columns.Add(info.Column);
            sb.Append(columns.ToString());
            sb.Append(" from ");
            sb.Append(_dbinfos[0].Tablename);
            return sb.ToString();
        }

        public static string Sql_of_select_by_pk(IList<DBInfo> _dbinfos)
        {
            if (_dbinfos.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT  ");
            ListSeparator columns = new ListSeparator();
            ListSeparator keys = new ListSeparator(" and ");
            foreach (DBInfo info in _dbinfos)
            {
                columns.Add(info.Column);
                if (info.PrimaryKey)
                    keys.Add(info.Column + "=@" + info.Column);
            }
            sb.Append(columns.ToString());
            sb.Append(" from ");
            sb.Append(_dbinfos[0].Tablename);
            // Without a key column, the text is the same as Sql_of_select produces.
            if (keys.Count > 0)
            {
                sb.Append(" where ");
                sb.Append(keys.ToString());
            }
            return sb.ToString();
        }
    }
}
