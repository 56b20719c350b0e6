/*
 * Holds process-wide SQL Server login settings and a shared connection string, and reads database,
 * table and column metadata for code generation from them. One of the two Create…Connection
 * methods must succeed first, because they alone set the stored connection string that the
 * metadata queries and the Execute helpers use. Overloads that take a DBsetting build their own
 * connection string from that object instead; one of them also moves the shared current database.
 * The Execute helpers run caller-built SQL and rethrow SqlException as a plain Exception that
 * keeps only the message. Access table names come through OleDb.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using CYSAREX.GenCode.Model;
namespace CYSAREX.GenCode.DBControl
{
    public class GlobeDB
    {
        /// <summary>
        /// Login parts shared by the whole process. They are plain static strings, so every caller
        /// sees the last value set through the properties.
        /// </summary>
        private static string user = string.Empty;
        private static string pwd = string.Empty;
        private static string host = string.Empty;
        /// <summary>
        /// An empty string means "none chosen". The parameterless GetAllTables and GetAllDBInfos
        /// return null in that case, and GetConnectionString then leaves out Initial Catalog.
        /// </summary>
        private static string currentdatabase= string.Empty;
        private static string currenttable = string.Empty;
        /// <summary>
        /// Empty until CreateSafeConnection or CreateUnSafeConnection succeeds. Every query that
        /// does not take a DBsetting opens its connection with this value.
        /// </summary>
        private static string strConn = string.Empty;




        public static string User
        {
            get { return user; }
            set { user = value; }
        }

        public static string Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }

        public static string Host
        {
            get { return host; }
            set { host = value; }
        }

        public static string Currentdatabase
        {
            get { return currentdatabase; }
            set { currentdatabase = value; }
        }

        public static string Currenttable
        {
            get { return currenttable; }
            set { currenttable = value; }
        }
        protected static string strSQL;

        
        /// <summary>
        /// Tests a Windows-authenticated connection to the local default instance with UDS as the
        /// catalog. It stores the string only if Open succeeds. On failure it returns false, and
        /// any earlier strConn stays unchanged.
        /// </summary>
        public static bool CreateSafeConnection()
        {
            StringBuilder sb = new StringBuilder(100);
            sb.Append("Persist Security Info=false;Server=(local)");
            sb.Append(";Integrated Security = SSPI;Initial Catalog=UDS;");
            using (SqlConnection conn = new SqlConnection(sb.ToString()))
            {
                try
                {
                    // The open is only a probe. Close runs in finally even when the catch returns
                    // false, and the using block then disposes the connection.
                    conn.Open();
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
            // Runs only after the probe opened and closed without an exception, so a false return
            // never replaces the connection string.
            strConn = sb.ToString();
            return true;
        }

        /// <summary>
        /// Tests a SQL-login connection built from User, Pwd and Host and, on success, stores it as
        /// strConn. No Initial Catalog is added, so queries land in the login's default database
        /// unless they name one.
        /// </summary>
        public static bool CreateUnSafeConnection()
        {
            // Only an empty string counts as missing. A null set through a property passes this
            // check, and StringBuilder.Append(null) then adds nothing to the string.
            if (user == string.Empty || pwd == string.Empty || host == string.Empty)
                return false;
            StringBuilder sb = new StringBuilder(100);
            sb.Append("Persist Security Info=False;User ID=");
            sb.Append(user);
            sb.Append(";Password=");
            sb.Append(pwd);
            sb.Append(";Server=");
            sb.Append(host);
            using (SqlConnection conn = new SqlConnection(sb.ToString()))
            {
                try
                {
                    conn.Open();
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
            strConn = sb.ToString();
            return true;
        }

        /// <summary>
        /// Lists every database on the server reached through strConn. The column is selected
        /// twice, so each row carries the name in two columns. When the adapter fills the table it
        /// renames the second duplicate column, which comes out as name1.
        /// </summary>
        public static DataTable GetAllDBS()
        {
            using (SqlConnection conn = new SqlConnection(strConn))
            {
                string sql = "select name, name from master.dbo.sysdatabases ";
                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                conn.Open();
                DataTable tb = new DataTable();
                da.Fill(tb);
                conn.Close();
                return tb;
            }
        }

        /// <summary>
        /// Builds a SQL-login connection string from the shared fields, adding Initial Catalog only
        /// when a current database is set. For example, user sa, host srv and database Shop give
        /// "…User ID=sa;Password=…;Initial Catalog=Shop;Server=srv". The result is returned and is
        /// not stored in strConn.
        /// </summary>
        public static string GetConnectionString()
        {
            StringBuilder sb = new StringBuilder(100);
            sb.Append("Persist Security Info=False;User ID=");
            sb.Append(user);
            sb.Append(";Password=");
            sb.Append(pwd);
            if (currentdatabase != string.Empty)
            {
                sb.Append(";Initial Catalog=");
                sb.Append(currentdatabase);
            }
            sb.Append(";Server=");
            sb.Append(host);
            return sb.ToString();
        }
        /// <summary>
        /// Same format built from a DBsetting, always without Initial Catalog. Each query that uses
        /// it therefore names its database in the SQL itself.
        /// </summary>
        private static string GetConnectionString(DBsetting mysetting)
        {
            StringBuilder sb = new StringBuilder(100);
            sb.Append("Persist Security Info=False;User ID=");
            sb.Append(mysetting.Struser);
            sb.Append(";Password=");
            sb.Append(mysetting.Strpwd);
            sb.Append(";Server=");
            sb.Append(mysetting.Strserver);
            return sb.ToString();
        }

        /// <summary>
        /// Wraps a name as a bracketed SQL identifier and doubles any closing bracket inside it, so
        /// "a]b" becomes "[a]]b]". Null passes through unchanged, and concatenating null then adds
        /// nothing to the query text.
        /// </summary>
        private static string QuoteName(string name)
        {
            if (name == null)
                return name;
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Uses the shared current database. It returns null rather than an empty table when none
        /// is set.
        /// </summary>
        public static DataTable GetAllTables()
        {
            if (currentdatabase != string.Empty)
                return GetAllTables(currentdatabase);
            else
                return null;

        }
        /// <summary>
        /// Returns id and name of the user tables (type U) and views (type V) in the given
        /// database, filtered by category&lt;&gt;2 and sorted by name. The database is reached
        /// through the quoted three-part name, so strConn needs no catalog.
        /// </summary>
        public static DataTable GetAllTables(string DBname)
        {
            using (SqlConnection conn = new SqlConnection(strConn))
            {
                string sql = "select id, name from " + QuoteName(DBname) + ".dbo.sysobjects where type in ('U','V') and category<>2 Order By Name";
                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                conn.Open();
                DataTable tb = new DataTable();
                da.Fill(tb);
                conn.Close();

                return tb;
            }
        }

        /// <summary>
        /// Returns null when either the shared database or the shared table is empty. The explicit
        /// overload is more lenient: an empty table name there means all tables.
        /// </summary>
        public static IList<DBInfo> GetAllDBInfos()
        {
            if ((currentdatabase==string.Empty)||(currenttable==string.Empty))
                return null;
            return GetAllDBInfos(currentdatabase,currenttable);
        }
        /// <summary>
        /// Reads one DBInfo per column of the user tables in DBNAME, limited to tablename unless
        /// that is an empty string, and ordered by table then column position. A USE statement
        /// switches database inside the batch, so strConn needs no catalog. Only user tables are
        /// covered (type U, not shipped with the server), so views listed by GetAllTables return no
        /// rows here.
        /// </summary>
        public static IList<DBInfo> GetAllDBInfos(string DBNAME, string tablename)
        {
            IList<DBInfo> infos = new List<DBInfo>();

            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(strConn);

            StringBuilder strConnection = new StringBuilder(2600);
            // "$DB$" is a placeholder that is replaced with the bracketed database name after the
            // rest of the batch is built.
            strConnection.Append(" use  $DB$ ");
            strConnection.Append("  ");
            strConnection.Append(" SELECT  ");
            // The order of the selected columns is what the reader loop below depends on. Ordinals
            // 0 to 12 are read by position, so inserting or reordering columns here shifts every
            // Get call.
            strConnection.Append("     N'表名'= O.name, ");
            strConnection.Append("     N'字段序号'=C.column_id, ");
            strConnection.Append("     N'字段名'=C.name, ");
            strConnection.Append("     N'标识'=CASE WHEN C.is_identity=1 THEN 1 ELSE 0 END, ");
            strConnection.Append("     N'主键'=ISNULL(IDX.PrimaryKey,0), ");
            strConnection.Append("     N'类型'=T.name, ");
            strConnection.Append("     N'长度'=C.max_length, ");
            strConnection.Append("     N'精度'=C.precision, ");
            strConnection.Append("     N'小数位数'=C.scale, ");
            strConnection.Append("     N'允许空'=CASE WHEN C.is_nullable=1 THEN 1 ELSE 0 END, ");
            strConnection.Append("     N'默认值'=ISNULL(D.definition,N''), ");
            strConnection.Append("     N'字段说明'=ISNULL(PFD.[value],N''), ");
            strConnection.Append("     IndexName=ISNULL(IDX.IndexName,N''), ");
            strConnection.Append("     IndexSort=ISNULL(IDX.Sort,N''), ");
            strConnection.Append("     Create_Date=O.Create_Date, ");
            strConnection.Append("     Modify_Date=O.Modify_date ");
            strConnection.Append(" FROM sys.columns C ");
            strConnection.Append("     INNER JOIN sys.objects O ");
            strConnection.Append("         ON C.[object_id]=O.[object_id] ");
            strConnection.Append("             AND O.type='U' ");
            strConnection.Append("             AND O.is_ms_shipped=0 ");
            strConnection.Append("     INNER JOIN sys.types T ");
            strConnection.Append("         ON C.user_type_id=T.user_type_id ");
            // LEFT JOINs keep columns that have no default, description or index. ISNULL then
            // turns the missing values into empty strings or 0, so the reader never meets DBNull
            // in those positions.
            strConnection.Append("     LEFT JOIN sys.default_constraints D ");
            strConnection.Append("         ON C.[object_id]=D.parent_object_id ");
            strConnection.Append("             AND C.column_id=D.parent_column_id ");
            strConnection.Append("             AND C.default_object_id=D.[object_id] ");
            // The join on class 1 with minor_id equal to the column id picks the column-level
            // extended property, which becomes the description value read at ordinal 11.
            strConnection.Append("     LEFT JOIN sys.extended_properties PFD ");
            strConnection.Append("         ON PFD.class=1  ");
            strConnection.Append("             AND C.[object_id]=PFD.major_id  ");
            strConnection.Append("             AND C.column_id=PFD.minor_id ");
            strConnection.Append("  ");
            strConnection.Append("     LEFT JOIN sys.extended_properties PTB ");
            strConnection.Append("         ON PTB.class=1  ");
            strConnection.Append("             AND PTB.minor_id=0  ");
            strConnection.Append("             AND C.[object_id]=PTB.major_id ");
            strConnection.Append("  ");
            // This derived table gives at most one index row per column. IDXCUQ keeps only the
            // lowest index_id that contains the column, so a column found in three indexes still
            // yields one row. Its primary-key flag and sort order come from that single index.
            strConnection.Append("     LEFT JOIN                       ");
            strConnection.Append("     ( ");
            strConnection.Append("         SELECT  ");
            strConnection.Append("             IDXC.[object_id], ");
            strConnection.Append("             IDXC.column_id, ");
            strConnection.Append("             Sort=CASE INDEXKEY_PROPERTY(IDXC.[object_id],IDXC.index_id,IDXC.index_column_id,'IsDescending') ");
            strConnection.Append("                 WHEN 1 THEN 'DESC' WHEN 0 THEN 'ASC' ELSE '' END, ");
            strConnection.Append("             PrimaryKey=CASE WHEN IDX.is_primary_key=1 THEN 1 ELSE 0 END, ");
            strConnection.Append("             IndexName=IDX.Name ");
            strConnection.Append("         FROM sys.indexes IDX ");
            strConnection.Append("         INNER JOIN sys.index_columns IDXC ");
            strConnection.Append("             ON IDX.[object_id]=IDXC.[object_id] ");
            strConnection.Append("                 AND IDX.index_id=IDXC.index_id ");
            strConnection.Append("         LEFT JOIN sys.key_constraints KC ");
            strConnection.Append("             ON IDX.[object_id]=KC.[parent_object_id] ");
            strConnection.Append("                 AND IDX.index_id=KC.unique_index_id ");
            strConnection.Append("         INNER JOIN   ");
            strConnection.Append("         ( ");
            strConnection.Append("             SELECT [object_id], Column_id, index_id=MIN(index_id) ");
            strConnection.Append("             FROM sys.index_columns ");
            strConnection.Append("             GROUP BY [object_id], Column_id ");
            strConnection.Append("         ) IDXCUQ ");
            strConnection.Append("             ON IDXC.[object_id]=IDXCUQ.[object_id] ");
            strConnection.Append("                 AND IDXC.Column_id=IDXCUQ.Column_id ");
            strConnection.Append("                 AND IDXC.index_id=IDXCUQ.index_id ");
            strConnection.Append("     ) IDX ");
            strConnection.Append("         ON C.[object_id]=IDX.[object_id] ");
            strConnection.Append("             AND C.column_id=IDX.column_id  ");

            // A null tablename is not equal to string.Empty, so it still adds the WHERE clause.
            // The parameter value then becomes "" through ??, and the query matches only a table
            // with an empty name. Passing string.Empty instead lists all tables.
            if (tablename != string.Empty)
            {
                strConnection.Append(" WHERE O.name=@tablename ");
                cmd.Parameters.AddWithValue("@tablename", tablename ?? string.Empty);
            }

            strConnection.Append(" ORDER BY O.name,C.column_id ");
            // The search text includes the leading space. " use  $DB$ " with database Shop
            // therefore becomes " use [Shop] ".
            strConnection.Replace(" $DB$", QuoteName(DBNAME));


            cmd.CommandText = strConnection.ToString();
            cmd.Connection = conn;
            try
            {
                conn.Open();

                // With CloseConnection, closing the reader would also close the connection. Here
                // the finally block closes the connection directly.
                SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                while (dr.Read())
                {
                    // The typed getters match SQL Server catalog types: max_length is smallint
                    // (byte count, -1 for max types), while precision and scale are tinyint.
                    // Ordinal 11 comes from sql_variant, so it is read as an object and turned
                    // into a string.
                    DBInfo info=new DBInfo(
                        dr.GetString(0),
                        dr.GetInt32(1),
                        dr.GetString(2),
                        dr.GetInt32(3),
                        dr.GetInt32(4),
                        dr.GetString(5),
                        dr.GetInt16(6),
                        dr.GetByte(7),
                        dr.GetByte(8),
                        dr.GetInt32(9),
                        dr.GetString(10),
                        dr.GetValue(11).ToString(),
                        dr.GetString(12));
                    infos.Add(info);

                }
                return infos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Runs one non-query statement on a fresh connection from strConn and returns 0 whenever
        /// it succeeds. A SqlException becomes an Exception with only its message, while other
        /// exceptions pass through unchanged.
        /// </summary>
        protected static int ExecuteSql(string strSQL)
        {
            SqlConnection myConnection = new SqlConnection(strConn);
            SqlCommand myCommand = new SqlCommand(strSQL, myConnection);
            try
            {
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                return 0;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                myCommand.Dispose();
                myConnection.Close();
            }

        }

        /// <summary>
        /// Returns an open reader whose connection closes when the reader is closed, so the caller
        /// must close or dispose it. On a SqlException the connection is closed here before the
        /// message is rethrown.
        /// </summary>
        public static SqlDataReader ExecuteSqlRd(string strSQL)
        {
            SqlConnection conn = new SqlConnection(strConn);
            try
            {
                SqlCommand myCommand = new SqlCommand(strSQL, conn);
                conn.Open();
                SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
                return myReader;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                conn.Close();
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Fills a DataSet named "ds" with every result set of the statement. The connection is
        /// opened beforehand, so the adapter leaves it open until the finally block closes it.
        /// </summary>
        protected static DataSet ExecuteSql4Ds(string strSQL)
        {
            SqlConnection conn = new SqlConnection(strConn);
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
                DataSet ds = new DataSet("ds");
                da.Fill(ds);

                return ds;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                conn.Close();
            }

        }

        /// <summary>
        /// Returns the first column of the first row as an int. No row (null) and SQL NULL (DBNull)
        /// both raise "value unavailable!".
        /// </summary>
        protected static int ExecuteSql4Value(string strSQL)
        {
            SqlConnection myConnection = new SqlConnection(strConn);
            SqlCommand myCommand = new SqlCommand(strSQL, myConnection);
            try
            {
                myConnection.Open();
                object obj = myCommand.ExecuteScalar();
                // That exception and any conversion error are not SqlException, so they leave the
                // method unwrapped. The finally block still closes the connection.
                if (Object.Equals(obj, null) || Object.Equals(obj, DBNull.Value))
                {
                    throw new Exception("value unavailable! ");
                }
                else
                {
                    // Convert.ToInt32 accepts any numeric scalar: a bigint 42 returns 42. A value
                    // outside the int range throws OverflowException.
                    return Convert.ToInt32(obj);
                }
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                myCommand.Dispose();
                myConnection.Close();
            }

        }

        /// <summary>
        /// Like ExecuteSql4Value but returns the raw object. Only the no-row case throws; a SQL
        /// NULL comes back as DBNull.Value.
        /// </summary>
        protected static object ExecuteSql4ValueEx(string strSQL)
        {
            SqlConnection myConnection = new SqlConnection(strConn);
            SqlCommand myCommand = new SqlCommand(strSQL, myConnection);
            try
            {
                myConnection.Open();
                object obj = myCommand.ExecuteScalar();

                if (Object.Equals(obj, null))
                {
                    throw new Exception("object unavailable!");
                }

                return obj;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                myCommand.Dispose();
                myConnection.Close();
            }
        }

        /// <summary>
        /// Runs the statements in array order inside one transaction on a single connection and
        /// returns 0 after commit. A SqlException in any statement rolls back all earlier ones
        /// before the message is rethrown.
        /// </summary>
        protected static int ExecuteSqls(string[] strSQLs)
        {
            SqlConnection myConnection = new SqlConnection(strConn);
            SqlCommand myCommand = new SqlCommand();
            // Reading Length first means a null array throws NullReferenceException before any
            // connection is opened. An empty array opens, commits an empty transaction and returns
            // 0.
            int len = strSQLs.Length;
            // Create and open a connection to the DB.
            try
            {
                myConnection.Open();
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }

            // Start a transaction.
            SqlTransaction myTransaction = myConnection.BeginTransaction();

            // Enlist the command in the current transaction.
            try
            {
                // The command must carry the transaction explicitly. SqlClient refuses to run a
                // command without it on a connection that has a pending local transaction.
                myCommand.Connection = myConnection;
                myCommand.Transaction = myTransaction;

                foreach (string strSql in strSQLs)
                {
                    myCommand.CommandText = strSql;
                    myCommand.ExecuteNonQuery();
                }

                // Commit is reached only if every statement ran without an exception.
                myTransaction.Commit();

                return 0;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // Rollback runs only for SqlException. Other exceptions skip this catch, and the
                // finally block closes the connection with the transaction still uncommitted.
                myTransaction.Rollback();
                throw new Exception(e.Message);
            }
            finally
            {
                myCommand.Dispose();
                myConnection.Close();
            }

        }


        /// <summary>
        /// 布尔值转换为0或1
        /// </summary>
        /// <param name="b">布尔值</param>
        protected int BtoN(bool b)
        {
            // Maps true to 1 and false to 0. Unlike the other members it is an instance method, so
            // it needs an instance of this class or a derived one.
            if (b)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Same database list as GetAllDBS, but through a connection built from the setting. It
        /// reads or changes no shared field.
        /// </summary>
        public static DataTable GetAllDBS(DBsetting mysetting)
        {
            using (SqlConnection conn = new SqlConnection(GetConnectionString(mysetting)))
            {
                string sql = "select name, name from master.dbo.sysdatabases ";
                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                conn.Open();
                DataTable tb = new DataTable();
                da.Fill(tb);
                conn.Close();
                return tb;
            }
        }

        /// <summary>
        /// Lists tables and views of the setting's current database, using the same filter as
        /// GetAllTables(string).
        /// </summary>
        public static DataTable GetAllTables(DBsetting mysetting)
        {
            using (SqlConnection conn = new SqlConnection(GetConnectionString(mysetting)))
            {
                string sql = "select id, name from " + QuoteName(mysetting.Strcurrentdb) + ".dbo.sysobjects where type in ('U','V') and category<>2 Order By Name";
                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                conn.Open();
                DataTable tb = new DataTable();
                da.Fill(tb);
                conn.Close();
                /*将currentdatabase更新为最新的数据库*/
                currentdatabase = mysetting.Strcurrentdb;
                // Before returning, the shared current database has been set to the setting's
                // database. Later parameterless calls and GetConnectionString therefore target it,
                // while strConn still keeps its own server and login.
                return tb;
            }
        }

        /// <summary>
        /// Same column metadata query as GetAllDBInfos(string, string), with the database, table
        /// filter and login all taken from the setting. An empty Strcurrenttable lists every user
        /// table in the database.
        /// </summary>
        public static IList<DBInfo> GetAllDBInfos(DBsetting mysetting)
        {
            IList<DBInfo> infos = new List<DBInfo>();

            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(GetConnectionString(mysetting));

            StringBuilder strConnection = new StringBuilder(2600);
            strConnection.Append(" use  $DB$ ");
            strConnection.Append("  ");
            strConnection.Append(" SELECT  ");
            strConnection.Append("     N'表名'= O.name, ");
            strConnection.Append("     N'字段序号'=C.column_id, ");
            strConnection.Append("     N'字段名'=C.name, ");
            strConnection.Append("     N'标识'=CASE WHEN C.is_identity=1 THEN 1 ELSE 0 END, ");
            strConnection.Append("     N'主键'=ISNULL(IDX.PrimaryKey,0), ");
            strConnection.Append("     N'类型'=T.name, ");
            strConnection.Append("     N'长度'=C.max_length, ");
            strConnection.Append("     N'精度'=C.precision, ");
            strConnection.Append("     N'小数位数'=C.scale, ");
            strConnection.Append("     N'允许空'=CASE WHEN C.is_nullable=1 THEN 1 ELSE 0 END, ");
            strConnection.Append("     N'默认值'=ISNULL(D.definition,N''), ");
            strConnection.Append("     N'字段说明'=ISNULL(PFD.[value],N''), ");
            strConnection.Append("     IndexName=ISNULL(IDX.IndexName,N''), ");
            strConnection.Append("     IndexSort=ISNULL(IDX.Sort,N''), ");
            strConnection.Append("     Create_Date=O.Create_Date, ");
            strConnection.Append("     Modify_Date=O.Modify_date ");
            strConnection.Append(" FROM sys.columns C ");
            strConnection.Append("     INNER JOIN sys.objects O ");
            strConnection.Append("         ON C.[object_id]=O.[object_id] ");
            strConnection.Append("             AND O.type='U' ");
            strConnection.Append("             AND O.is_ms_shipped=0 ");
            strConnection.Append("     INNER JOIN sys.types T ");
            strConnection.Append("         ON C.user_type_id=T.user_type_id ");
            strConnection.Append("     LEFT JOIN sys.default_constraints D ");
            strConnection.Append("         ON C.[object_id]=D.parent_object_id ");
            strConnection.Append("             AND C.column_id=D.parent_column_id ");
            strConnection.Append("             AND C.default_object_id=D.[object_id] ");
            strConnection.Append("     LEFT JOIN sys.extended_properties PFD ");
            strConnection.Append("         ON PFD.class=1  ");
            strConnection.Append("             AND C.[object_id]=PFD.major_id  ");
            strConnection.Append("             AND C.column_id=PFD.minor_id ");
            strConnection.Append("  ");
            strConnection.Append("     LEFT JOIN sys.extended_properties PTB ");
            strConnection.Append("         ON PTB.class=1  ");
            strConnection.Append("             AND PTB.minor_id=0  ");
            strConnection.Append("             AND C.[object_id]=PTB.major_id ");
            strConnection.Append("  ");
            strConnection.Append("     LEFT JOIN                       ");
            strConnection.Append("     ( ");
            strConnection.Append("         SELECT  ");
            strConnection.Append("             IDXC.[object_id], ");
            strConnection.Append("             IDXC.column_id, ");
            strConnection.Append("             Sort=CASE INDEXKEY_PROPERTY(IDXC.[object_id],IDXC.index_id,IDXC.index_column_id,'IsDescending') ");
            strConnection.Append("                 WHEN 1 THEN 'DESC' WHEN 0 THEN 'ASC' ELSE '' END, ");
            strConnection.Append("             PrimaryKey=CASE WHEN IDX.is_primary_key=1 THEN 1 ELSE 0 END, ");
            strConnection.Append("             IndexName=IDX.Name ");
            strConnection.Append("         FROM sys.indexes IDX ");
            strConnection.Append("         INNER JOIN sys.index_columns IDXC ");
            strConnection.Append("             ON IDX.[object_id]=IDXC.[object_id] ");
            strConnection.Append("                 AND IDX.index_id=IDXC.index_id ");
            strConnection.Append("         LEFT JOIN sys.key_constraints KC ");
            strConnection.Append("             ON IDX.[object_id]=KC.[parent_object_id] ");
            strConnection.Append("                 AND IDX.index_id=KC.unique_index_id ");
            strConnection.Append("         INNER JOIN   ");
            strConnection.Append("         ( ");
            strConnection.Append("             SELECT [object_id], Column_id, index_id=MIN(index_id) ");
            strConnection.Append("             FROM sys.index_columns ");
            strConnection.Append("             GROUP BY [object_id], Column_id ");
            strConnection.Append("         ) IDXCUQ ");
            strConnection.Append("             ON IDXC.[object_id]=IDXCUQ.[object_id] ");
            strConnection.Append("                 AND IDXC.Column_id=IDXCUQ.Column_id ");
            strConnection.Append("                 AND IDXC.index_id=IDXCUQ.index_id ");
            strConnection.Append("     ) IDX ");
            strConnection.Append("         ON C.[object_id]=IDX.[object_id] ");
            strConnection.Append("             AND C.column_id=IDX.column_id  ");

            // As in the other overload, a null Strcurrenttable still adds the filter with an
            // empty-string value and returns no rows for normally named tables.
            if (mysetting.Strcurrenttable != string.Empty)
            {
                strConnection.Append(" WHERE O.name=@tablename ");
                cmd.Parameters.AddWithValue("@tablename", mysetting.Strcurrenttable ?? string.Empty);
            }

            strConnection.Append(" ORDER BY O.name,C.column_id ");
            // Replaces the placeholder together with its leading space, so the batch starts with
            // USE on the setting's bracketed database name.
            strConnection.Replace(" $DB$", QuoteName(mysetting.Strcurrentdb));


            cmd.CommandText = strConnection.ToString();
            cmd.Connection = conn;
            try
            {
                conn.Open();

                SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                while (dr.Read())
                {
                    DBInfo info = new DBInfo(
                        dr.GetString(0),
                        dr.GetInt32(1),
                        dr.GetString(2),
                        dr.GetInt32(3),
                        dr.GetInt32(4),
                        dr.GetString(5),
                        dr.GetInt16(6),
                        dr.GetByte(7),
                        dr.GetByte(8),
                        dr.GetInt32(9),
                        dr.GetString(10),
                        dr.GetValue(11).ToString(),
                        dr.GetString(12));
                    infos.Add(info);

                }
                return infos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Lists the tables of an Access database through OleDb, using the connection string
        /// produced by the setting's ToAccessConnString.
        /// </summary>
        public static DataTable GetAllTablesForAccess(DBsetting mysetting)
        {
            using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(mysetting.ToAccessConnString()))
            {
                conn.Open();
                // The restriction array follows the Tables schema order: catalog, schema, table
                // name, type. Only the type is fixed, to "TABLE", which leaves out views and
                // system tables, and the table names come back in the TABLE_NAME column.
                DataTable dt=conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null,null, null,"TABLE" });
                conn.Close();
                return dt;

            }
        }
    }
}
