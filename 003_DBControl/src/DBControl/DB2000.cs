/*
 * Reads SQL Server metadata through the old system tables (sysdatabases, sysobjects, syscolumns,
 * sysproperties, sysreferences). Every query method first calls GetConnectionString. That string
 * names only the server and login, so each query picks its database itself: GetAllTables puts the
 * quoted database name in front of sysobjects, and GetAllDBInfos switches with a use statement.
 * QuoteName brackets database names before they are put into SQL text. GetAllDBInfos builds each
 * DBInfo by column position, so its SELECT list and its reader calls must stay in step.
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
    public class DB2000 : IDBContorl
    {

        /// <summary>
        /// The string holds only the login, password and server. With no Initial Catalog the
        /// connection opens in the login's default database, so the queries below must name or
        /// switch the database themselves.
        /// </summary>
        public string GetConnectionString(DBsetting mysetting)
        {
            //需设置数据库连接属性  
            StringBuilder connet = new StringBuilder(100);
            connet.Append(@"Persist Security Info=False;User ID=");
            connet.Append(mysetting.Struser);
            connet.Append(@";Password=");
            connet.Append(mysetting.Strpwd);
            connet.Append(@";Server=");
            connet.Append(mysetting.Strserver);
            return connet.ToString();
        }
        /// <summary>
        /// Returns one row per database on the server. The name is selected twice, so both columns
        /// of the table hold the same value.
        /// </summary>
        public DataTable GetAllDBS(DBsetting mysetting)
        {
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
        /// Lists the user tables (U) and views (V) of Strcurrentdb as id and name, sorted by name,
        /// and leaves out rows whose category is 2. The three-part name keeps the result
        /// independent of the connection's default database.
        /// </summary>
        public DataTable GetAllTables(DBsetting mysetting)
        {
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
        /// Returns one DBInfo for each column of every user table in Strcurrentdb, or of the one
        /// table named by Strcurrenttable. Results are ordered by table name, then by column order.
        /// </summary>
        public IList<DBInfo> GetAllDBInfos(DBsetting mysetting)
        {
            IList<DBInfo> ret = new List<DBInfo>();
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(GetConnectionString(mysetting));

            StringBuilder strCmd = new StringBuilder(2600);
            strCmd.Append(" use $DB$ ");
            strCmd.Append("  ");
            strCmd.Append("  SELECT      ");//选择表信息
            strCmd.Append("      ");//selcet table desc
            strCmd.Append(" d.name as N'表名',   ");//表名
            strCmd.Append("     a.colorder   N'字段序号',    ");//字段序号    
            strCmd.Append("     a.name   N'字段名',    ");//字段名
            strCmd.Append("     (case   when   COLUMNPROPERTY(   a.id,a.name,'IsIdentity')=1   then   1 else   0   end)   N'标识',    ");//标识
            // A column counts as primary key when an index that contains it has the same name as a
            // PK object in sysobjects. A count above zero gives 1, otherwise 0.
            strCmd.Append("     (case   when   (SELECT   count(*)    ");
            strCmd.Append("     FROM   sysobjects    ");
            strCmd.Append("     WHERE   (name   in    ");
            strCmd.Append("                         (SELECT   name    ");
            strCmd.Append("                       FROM   sysindexes    ");
            strCmd.Append("                       WHERE   (id   =   a.id)   AND   (indid   in    ");
            strCmd.Append("                                           (SELECT   indid    ");
            strCmd.Append("                                         FROM   sysindexkeys    ");
            strCmd.Append("                                         WHERE   (id   =   a.id)   AND   (colid   in    ");
            strCmd.Append("                                                             (SELECT   colid    ");
            strCmd.Append("                                                           FROM   syscolumns    ");
            strCmd.Append("                                                           WHERE   (id   =   a.id)   AND   (name   =   a.name)))))))   AND    ");
            strCmd.Append("                   (xtype   =   'PK'))>0   then   1   else   0   end)   N'主键',    ");//主键    
            strCmd.Append("     b.name   N'类型',    ");//类型
            strCmd.Append("     a.length   N'占用字节',    ");//采用length替换COLUMNPROPERTY(a.id,a.name,'Precision')，避免long类型转换溢出
            strCmd.Append("     COLUMNPROPERTY(a.id,a.name,'PRECISION')   as   N'长度',    ");
            strCmd.Append("     isnull(COLUMNPROPERTY(a.id,a.name,'Scale'),0)   as   N'小数位数',    ");//小数位数
            strCmd.Append("     (case   when   a.isnullable=1   then   1 else   0   end)   N'允许空',    ");//允许空
            strCmd.Append("     isnull(e.text,'')   N'默认值',    ");//默认值
            strCmd.Append("     isnull(g.[value],'')   AS   N'字段说明', ");//字段说明
            // The foreign-key text is the referenced column name, then ' OF ', then the referenced
            // table. For example, a column that points at Id in Orders gives 'Id OF Orders'. A
            // column with no reference gets an empty string.
            strCmd.Append("     isnull((  SELECT CFORGIN.NAME+' OF '+O.NAME   ");//外键检查
            strCmd.Append("     FROM $DB$.DBO.SYSREFERENCES SR,$DB$.DBO.SYSOBJECTS O,$DB$.DBO.SYSCOLUMNS CFORGIN   ");
            strCmd.Append("     WHERE SR.FKEYID=a.id AND SR.FKEY1=a.COLID AND SR.RKEYID=O.ID AND CFORGIN.ID=O.ID AND CFORGIN.COLID=SR.RKEY1),''  ) AS N'外键'  ");
            strCmd.Append("     ");
            strCmd.Append("     ");
            strCmd.Append("      ");
            strCmd.Append("   FROM     syscolumns     a   left   join   systypes   b      ");
            strCmd.Append("   on     a.xtype=b.xusertype    ");
            strCmd.Append("   inner   join   sysobjects   d      ");
            strCmd.Append("   on   a.id=d.id     and     d.xtype='U'   and     d.name<>'dtproperties'    ");
            strCmd.Append("   left   join   syscomments   e    ");
            strCmd.Append("   on   a.cdefault=e.id    ");
            strCmd.Append("   left   join   sysproperties   g    ");
            strCmd.Append("   on   a.id=g.id   AND   a.colid   =   g.smallid    ");
            //判断是否有选择表
            if (mysetting.Strcurrenttable != string.Empty)
            {
                // The table name is passed as a parameter and not spliced into the SQL. The check
                // compares against string.Empty, so a null Strcurrenttable also adds the filter,
                // with an empty value, and then no rows match.
                strCmd.Append(" where d.name=@table ");
                cmd.Parameters.AddWithValue("@table", mysetting.Strcurrenttable ?? string.Empty);
            }

            strCmd.Append("   order   by   object_name(a.id),a.colorder   ");

            // The replacement runs after the whole text is built, so both the use statement and
            // the three $DB$ names in the foreign-key subquery get the bracketed database.
            strCmd.Replace("$DB$", QuoteName(mysetting.Strcurrentdb));
            cmd.CommandText = strCmd.ToString();
            cmd.Connection = conn;
            try
            {
                conn.Open();
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                while (rdr.Read())
                {
                    // The arguments follow the SELECT order. colorder and length are smallint, so
                    // they are read with GetInt16 and widened to Int32. The CASE flags, precision
                    // and scale arrive as int. The isnull wrappers keep the default, description
                    // and foreign-key columns from being NULL, which GetString would reject.
                    DBInfo curInfo = new DBInfo(
                        rdr.GetString(0),
                        (Int32)rdr.GetInt16(1),
                        rdr.GetString(2),
                        rdr.GetInt32(3),
                        rdr.GetInt32(4),
                        rdr.GetString(5),
                        (Int32)rdr.GetInt16(6),
                        rdr.GetInt32(7),
                        rdr.GetInt32(8),
                        rdr.GetInt32(9),
                        rdr.GetString(10),
                        rdr.GetString(11),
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
        /// Opening the connection is the whole test. Any exception while opening gives false, and
        /// the finally block closes the connection before either result returns.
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
