/*
 * Reads SQL Server metadata through the sys catalog views and INFORMATION_SCHEMA, and adds two
 * routine-listing methods. GetConnectionString adds Initial Catalog when a current database is
 * set. Because of that, the unqualified INFORMATION_SCHEMA queries in GetAllProc and both
 * GetAllProcPara overloads read that database. GetAllDBS and GetAllTables name their database in
 * the SQL text instead. GetAllDBInfos switches database with a use statement whose name comes from
 * QuoteName. Each method opens its own connection and returns a DataTable or list that is already
 * filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using CYSAREX.GenCode.Model;

namespace CYSAREX.GenCode.DBControl
{
    public class DB2005 : IDBContorl
    {

        #region IDBContorl 成员
        /// <summary>
        /// 取得数据库名参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllDBS(DBsetting mysetting)
        {
            // Selects every database name from master.dbo.sysdatabases, repeated as two identical
            // columns. Because the table is fully qualified, Initial Catalog has no effect on the
            // result.
            string connectionString = GetConnectionString(mysetting);
            using (SqlConnection sqlcon = new SqlConnection(connectionString))
            {
                string strSQL = "select name, name from master.dbo.sysdatabases ";
                SqlDataAdapter sqlda = new SqlDataAdapter(strSQL, sqlcon);
                sqlcon.Open();
                DataTable dt = new DataTable();
                sqlda.Fill(dt);
                sqlcon.Close();
                return dt;
            }
        }

        /// <summary>
        /// 取得该数据库下所有用户表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllTables(DBsetting mysetting)
        {
            // Quotes Strcurrentdb into a three-part name, so the list comes from that database
            // whatever the connection's Initial Catalog is. Views (V) are included alongside user
            // tables (U), and rows with category 2 are left out.
            string connectionString = GetConnectionString(mysetting);
            using (SqlConnection sqlcon = new SqlConnection(connectionString))
            {
                string strSQL = "select id, name from " + QuoteName(mysetting.Strcurrentdb) + ".dbo.sysobjects where type in ('U','V') and category<>2 Order By Name";
                SqlDataAdapter sqlda = new SqlDataAdapter(strSQL, sqlcon);
                sqlcon.Open();
                DataTable dt = new DataTable();
                sqlda.Fill(dt);
                sqlcon.Close();
                return dt;
            }
        }

        /// <summary>
        /// 获取当前数据中的存储过程
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllProc(DBsetting mysetting)
        {
            // INFORMATION_SCHEMA.ROUTINES covers both stored procedures and functions. It is read
            // in the database chosen by Initial Catalog, or in the login's default database when
            // Strcurrentdb is empty.
            using (SqlConnection sqlcon = new SqlConnection(GetConnectionString(mysetting)))
            {
                string strSQL = "select * from information_Schema.routines";
                SqlDataAdapter sqlda = new SqlDataAdapter(strSQL, sqlcon);
                sqlcon.Open();
                DataTable dt = new DataTable();
                sqlda.Fill(dt);
                sqlcon.Close();
                return dt;
            }
        }

        /// <summary>
        /// 获取所有 存储过程参数列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllProcPara(DBsetting mysetting)
        {
            // Returns every parameter row of every routine in the connection's database. Each row
            // carries SPECIFIC_NAME, the routine it belongs to.
            using (SqlConnection sqlcon = new SqlConnection(GetConnectionString(mysetting)))
            {
                string strSQL = "select * from INFORMATION_SCHEMA.PARAMETERS ";
                SqlDataAdapter sqlda = new SqlDataAdapter(strSQL, sqlcon);
                sqlcon.Open();
                DataTable dt = new DataTable();
                sqlda.Fill(dt);
                sqlcon.Close();
                return dt;
            }
        }

        /// <summary>
        /// 取得 存储过程表参数信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllProcPara(DBsetting mysetting, string routines)
        {
            // Limits the parameters to one routine by SPECIFIC_NAME, passed as a query parameter.
            // A null name is sent as an empty string, which matches no routine.
            using (SqlConnection sqlcon = new SqlConnection(GetConnectionString(mysetting)))
            {
                string strSQL = "select * from INFORMATION_SCHEMA.PARAMETERS where SPECIFIC_NAME=@routines";
                SqlDataAdapter sqlda = new SqlDataAdapter(strSQL, sqlcon);
                sqlda.SelectCommand.Parameters.AddWithValue("@routines", routines ?? string.Empty);
                sqlcon.Open();
                DataTable dt = new DataTable();
                sqlda.Fill(dt);
                sqlcon.Close();
                return dt;
            }
        }

        /// <summary>
        /// 获得所有库的结构
        /// </summary>
        /// <returns></returns>
        public IList<DBInfo> GetAllDBInfos(DBsetting mysetting)
        {
            // Returns one DBInfo for each column of every user table (is_ms_shipped=0 leaves out
            // tables shipped with SQL Server), or of Strcurrenttable only. Results are sorted by
            // table name, then column_id.
            IList<DBInfo> ret = new List<DBInfo>();
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(GetConnectionString(mysetting));

            StringBuilder strCmd = new StringBuilder(2600);
            // The template puts two spaces before $DB$. The later Replace consumes one of them
            // together with the placeholder, which leaves 'use [db]'.
            strCmd.Append(" use  $DB$ ");//选择所要使用的数据库
            strCmd.Append("  ");
            strCmd.Append(" SELECT  ");
            strCmd.Append("     N'表名'= O.name, ");//表名
            strCmd.Append("     N'字段序号'=C.column_id, ");//序号
            strCmd.Append("     N'字段名'=C.name, ");//字段名
            strCmd.Append("     N'标识'=CASE WHEN C.is_identity=1 THEN 1 ELSE 0 END, ");
            // ISNULL turns a column with no index into 0, so the value can be read as an int.
            strCmd.Append("     N'主键'=ISNULL(IDX.PrimaryKey,0), ");
            strCmd.Append("     N'类型'=T.name, ");
            // max_length counts bytes and is -1 for max types. For example, nvarchar(50) reports
            // 100.
            strCmd.Append("     N'长度'=C.max_length, ");
            strCmd.Append("     N'精度'=C.precision, ");
            strCmd.Append("     N'小数位数'=C.scale, ");
            strCmd.Append("     N'允许空'=CASE WHEN C.is_nullable=1 THEN 1 ELSE 0 END, ");
            strCmd.Append("     N'默认值'=ISNULL(D.definition,N''), ");
            strCmd.Append("     N'字段说明'=ISNULL(PFD.[value],N''), ");
            // IndexName is column 12 and feeds the last DBInfo argument.
            strCmd.Append("     IndexName=ISNULL(IDX.IndexName,N''), ");
            strCmd.Append("     IndexSort=ISNULL(IDX.Sort,N''), ");
            strCmd.Append("     Create_Date=O.Create_Date, ");
            strCmd.Append("     Modify_Date=O.Modify_date ");
            strCmd.Append(" FROM sys.columns C ");
            strCmd.Append("     INNER JOIN sys.objects O ");
            strCmd.Append("         ON C.[object_id]=O.[object_id] ");
            strCmd.Append("             AND O.type='U' ");
            strCmd.Append("             AND O.is_ms_shipped=0 ");
            strCmd.Append("     INNER JOIN sys.types T ");
            strCmd.Append("         ON C.user_type_id=T.user_type_id ");
            strCmd.Append("     LEFT JOIN sys.default_constraints D ");
            strCmd.Append("         ON C.[object_id]=D.parent_object_id ");
            strCmd.Append("             AND C.column_id=D.parent_column_id ");
            strCmd.Append("             AND C.default_object_id=D.[object_id] ");
            // Column descriptions come from class 1 extended properties, matched on table id and
            // column id.
            strCmd.Append("     LEFT JOIN sys.extended_properties PFD ");
            strCmd.Append("         ON PFD.class=1  ");
            strCmd.Append("             AND C.[object_id]=PFD.major_id  ");
            strCmd.Append("             AND C.column_id=PFD.minor_id ");
            strCmd.Append("  ");//表说明

            strCmd.Append("     LEFT JOIN sys.extended_properties PTB ");
            strCmd.Append("         ON PTB.class=1  ");
            strCmd.Append("             AND PTB.minor_id=0  ");
            strCmd.Append("             AND C.[object_id]=PTB.major_id ");
            strCmd.Append("  ");

            // This derived table gives at most one index row per column. IDXCUQ picks, for each
            // table and column, the lowest index_id whose index contains that column. A column
            // that sits in several indexes therefore still yields one output row. PrimaryKey,
            // IndexName and Sort all describe that chosen index.
            strCmd.Append("     LEFT JOIN                       ");//索引及主键
            strCmd.Append("     ( ");
            strCmd.Append("         SELECT  ");
            strCmd.Append("             IDXC.[object_id], ");
            strCmd.Append("             IDXC.column_id, ");
            // INDEXKEY_PROPERTY returns 1 for a descending key and 0 for an ascending one. Any
            // other result, such as NULL for an included column, becomes an empty string.
            strCmd.Append("             Sort=CASE INDEXKEY_PROPERTY(IDXC.[object_id],IDXC.index_id,IDXC.index_column_id,'IsDescending') ");
            strCmd.Append("                 WHEN 1 THEN 'DESC' WHEN 0 THEN 'ASC' ELSE '' END, ");
            strCmd.Append("             PrimaryKey=CASE WHEN IDX.is_primary_key=1 THEN 1 ELSE 0 END, ");
            strCmd.Append("             IndexName=IDX.Name ");
            strCmd.Append("         FROM sys.indexes IDX ");
            strCmd.Append("         INNER JOIN sys.index_columns IDXC ");
            strCmd.Append("             ON IDX.[object_id]=IDXC.[object_id] ");
            strCmd.Append("                 AND IDX.index_id=IDXC.index_id ");
            strCmd.Append("         LEFT JOIN sys.key_constraints KC ");
            strCmd.Append("             ON IDX.[object_id]=KC.[parent_object_id] ");
            strCmd.Append("                 AND IDX.index_id=KC.unique_index_id ");
            strCmd.Append("         INNER JOIN   ");
            strCmd.Append("         ( ");
            strCmd.Append("             SELECT [object_id], Column_id, index_id=MIN(index_id) ");
            strCmd.Append("             FROM sys.index_columns ");
            strCmd.Append("             GROUP BY [object_id], Column_id ");
            strCmd.Append("         ) IDXCUQ ");
            strCmd.Append("             ON IDXC.[object_id]=IDXCUQ.[object_id] ");
            strCmd.Append("                 AND IDXC.Column_id=IDXCUQ.Column_id ");
            strCmd.Append("                 AND IDXC.index_id=IDXCUQ.index_id ");
            strCmd.Append("     ) IDX ");
            strCmd.Append("         ON C.[object_id]=IDX.[object_id] ");
            strCmd.Append("             AND C.column_id=IDX.column_id  ");

            if (mysetting.Strcurrenttable != string.Empty)
            {
                // The table name is a query parameter. A null Strcurrenttable is not equal to
                // string.Empty, so the filter is added with an empty value and no rows match.
                strCmd.Append(" WHERE O.name=@table ");
                cmd.Parameters.AddWithValue("@table", mysetting.Strcurrenttable ?? string.Empty);
            }

            strCmd.Append(" ORDER BY O.name,C.column_id ");

            // The only $DB$ here is the one in the use statement. QuoteName brackets it and
            // doubles any closing bracket.
            strCmd.Replace(" $DB$", QuoteName(mysetting.Strcurrentdb));
            cmd.CommandText = strCmd.ToString();
            cmd.Connection = conn;
            try
            {
                conn.Open();
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                while (rdr.Read())
                {
                    // The positional reads must match the SELECT. column_id is int and max_length
                    // is smallint. Precision and scale are tinyint, hence GetByte, and the CASE
                    // flags are int. The description comes from sys.extended_properties.value, a
                    // sql_variant, so it is read with GetValue().ToString() and not GetString.
                    DBInfo curInfo = new DBInfo(
                        rdr.GetString(0),
                        rdr.GetInt32(1),
                        rdr.GetString(2),
                        rdr.GetInt32(3),
                        rdr.GetInt32(4),
                        rdr.GetString(5),
                        (Int32)rdr.GetInt16(6),
                        (Int32)rdr.GetByte(7),
                        (Int32)rdr.GetByte(8),
                        rdr.GetInt32(9),
                        rdr.GetString(10),
                        rdr.GetValue(11).ToString(),
                        rdr.GetString(12)
                    );
                    ret.Add(curInfo);
                }
                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 获得数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString(DBsetting mysetting)
        {
            //需设置数据库连接属性  
            StringBuilder connet = new StringBuilder(100);
            // The login, password and server are appended as given. Initial Catalog is added only
            // when Strcurrentdb is non-empty, and it decides which database the unqualified
            // queries run in.
            connet.Append(@"Persist Security Info=False;User ID=");
            connet.Append(mysetting.Struser);
            connet.Append(@";Password=");
            connet.Append(mysetting.Strpwd);
            connet.Append(@";Server=");
            connet.Append(mysetting.Strserver);

            if (!string.IsNullOrEmpty(mysetting.Strcurrentdb))
            {
                connet.Append(@";Initial Catalog=");
                connet.Append(mysetting.Strcurrentdb);
            }

            return connet.ToString();
        }

        /// <summary>
        /// Opening the connection is the test. When Initial Catalog is set, a database the login
        /// cannot open also gives false. The connection is closed on both paths.
        /// </summary>
        public bool CheckConnectionString(DBsetting mysetting)
        {
            SqlConnection conn = new SqlConnection(GetConnectionString(mysetting));
            try
            {
                conn.Open();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                conn.Close();
            }

        }

        #endregion

        /// <summary>
        /// Wraps a name in square brackets and doubles each closing bracket. For example, a]b
        /// becomes [a]]b], and null becomes [].
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
    }
}
