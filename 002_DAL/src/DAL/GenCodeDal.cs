/*
 * Reads and writes the code generator's own catalog of projects, tables, columns, models, model
 * columns and model relations by calling named stored procedures on the
 * SQLHelper.CONN_STRING_DTC_INV connection. It also queries INFORMATION_SCHEMA on a separate
 * target database, given as a DBsetting or a connection string. CreateProject is the main write
 * path: it inserts a project, then each named table, then the columns that the DBControl layer
 * reports for that table, all in one transaction. The other write methods each wrap a single
 * procedure call in their own transaction and turn any exception into false. The read methods map
 * result fields by ordinal into model objects, so the field order each procedure returns is part
 * of the contract.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.Core;
using CYSAREX.GenCode.DBControl;

namespace CYSAREX.GenCode.DAL
{
    /// <summary>
    /// 数据操作层：负责项目的操作
    /// </summary>
    public class GenCodeDal
    {
        #region 变量定义区
        #region 参数定义
        //Table的存储过程参数变量名
        private const string PARM_T_ID = "@v_t_id";
        private const string PARM_T_NAME = "@v_t_name";

        //Project的存储过程参数变量名
        private const string PARM_P_ID = "@v_p_id";
        private const string PARM_P_NAME = "@v_p_name";
        private const string PARM_P_DBCONN = "@v_p_dbconn";
        private const string PARM_P_CONTENT = "@v_p_content";
        private const string PARM_P_DBTYPE = "@v_p_dbtype";

        //存储过程的列名
        private const string PARM_C_ID = "@v_c_id";
        private const string PARM_C_COLID = "@v_c_colid";
        private const string PARM_C_COLNAME = "@v_c_columnname";
        /// <summary>
        /// Identity, primary key and nullability go into Int parameters. The readers below treat
        /// only a stored 1 as true, so the procedures must keep that encoding.
        /// </summary>
        private const string PARM_C_IDENTITY = "@v_c_identity";
        private const string PARM_C_PRIMARYKEY = "@v_c_primarykey";
        private const string PARM_C_TYPE = "@v_c_type";
        private const string PARM_C_LENTH = "@v_c_lenth";
        private const string PARM_C_PRECISION = "@v_c_precision";
        private const string PARM_C_DIGITS = "@v_c_digits";
        private const string PARM_C_CANNULL = "@v_c_CanNull";
        private const string PARM_C_DEFAULTVALUE = "@v_c_defaultValue";
        private const string PARM_C_DESCRIPTION = "@v_c_description";

        //Model表的参数
        private const string PARM_M_ID = "@v_m_id";
        private const string PARM_M_NAME = "@v_m_name";
        private const string PARM_M_TABLE = "@v_m_table";

        //ModelColumns表的参数
        private const string PARM_MC_ID = "@v_mc_id";
        private const string PARM_MC_NAME = "@v_mc_name";

        //ModelRelation表的参数
        private const string PARM_MR_ID = "@v_mr_id";
        private const string PARM_S_ID = "@v_s_id";
        private const string PARM_P_CID = "@v_p_cid";
        private const string PARM_S_CID = "@v_s_cid";

        #endregion

        #region 存储过程名称定义
        /// <summary>
        /// Every name below runs with CommandType.StoredProcedure, so each must match a procedure
        /// in the catalog database exactly. P_Sys_GetSysType is called with no parameters.
        /// </summary>
        private const string P_SYS_GETSYSTYPE = "P_Sys_GetSysType";
        
        #region  Project
        private const string SQL_INSERT_PROJECT = "P_Model_ProjectInsert";
        private const string SQL_DELETE_PROJECT = "P_Model_projectDelete";        
        private const string SQL_SELECT_PROJECT = "P_Model_ProjectSelect";
        #endregion

        #region pTable
        private const string SQL_INSERT_PTABLE = "P_Model_pTableInsert";
        private const string SQL_SELECT_PTABLE = "P_Model_pTableSelect";
        /// <summary>
        /// GetTableIDByMID calls this procedure and reads only the first field of its first row, as
        /// an integer.
        /// </summary>
        private const string SQL_SELECT_TABLEID = "P_Model_TableSelectByMID";
        #endregion

        #region pColums
        private const string SQL_INSERT_PCOLUMNS = "P_Model_pColumnsInsert";
        private const string SQL_SELECT_PCOLUMNS = "P_Model_pColumnsSelect";
        /// <summary>
        /// The readers for the by-model column queries expect the same first thirteen fields, in
        /// the same order, as the by-table and by-key queries. Only the by-table and by-key readers
        /// also read a fourteenth field, the table name.
        /// </summary>
        private const string SQL_SELECT_PCOLUMNSBYMID = "P_Model_pColumnsSelectByMID";
        private const string P_MODEL_PCOLUMNSSELECTFKBYMID = "P_Model_pColumnsSelectFKByMID";
        private const string SQL_SELECT_PCOLUMNSBYPK = "P_Model_pColumnsSelectByPK";
        #endregion

        #region Model;
        private const string SQL_INSERT_MODEL = "P_Model_ModelInsert";
        private const string SQL_SELECT_MODEL = "P_Model_ModelSelect";
        /// <summary>
        /// GetSModelName reads this procedure's rows as the same four fields, int, string, string,
        /// int, that the other model queries return.
        /// </summary>
        private const string SQL_SELECT_SMODELNAME = "P_Model_GetSModel";
        private const string SQL_SELECT_MODELBYID = "P_Model_ModelSelectByID";
        private const string SQL_DELETE_MODEL = "P_Model_ModelDelete";//删除模型的SQL参数
        #endregion

        #region ModelColumns
        private const string SQL_INSERT_MODELCOLUMNSINSERT = "P_Model_ModelColumnsInsert";
        private const string SQL_SELECT_MODELCOLUMNSNOTINMODEL = "P_Model_pColumnsSelectNotInModelColumn";
        private const string SQL_DELETE_MODELCOLUMN = "P_Model_ModelColumnsDelete";
        #endregion

        #region ModelRelation
        /// <summary>
        /// Relation insert and update succeed only when exactly one row is affected, while the
        /// relation delete accepts any positive count.
        /// </summary>
        private const string SQL_INSERT_MODELRELATIONINSERT = "P_Model_ModelRelationInsert";
        private const string SQL_SELECT_MODELRELATIONBYPARENTMODELID = "P_Model_ModelRelationSelectByParentModelID";
        private const string SQL_SELECT_MODELRELATIONBYID = "P_Model_ModelRelationSelectByID";
        private const string SQL_UPDATE_MODELRELATION = "P_Model_ModelRelationUpdate";
        private const string SQL_DELETE_MODELRELATION = "P_Model_ModelRelationDelete";//删除模型的SQL参数
        #endregion
        #endregion

        #endregion        

        #region 公共方法区

        /// <summary>
        /// Lists the routines of the project's own target database, passing PDataBaseConnection
        /// directly as the connection string. It returns the table's DefaultView, which works over
        /// the same DataTable.
        /// </summary>
        public DataView GetAllProcByProject(ProjectInfo info)
        {
            return GetAllProc(info.PDataBaseConnection).DefaultView;
        }

        /// <summary>
        /// 根据当前的数据库的存储过程创建项目
        /// 记录存储过程code,存储过程参数参数
        /// </summary>
        /// <param name="projectInfo"></param>
        /// <param name="strTable"></param>
        /// <param name="MySetting"></param>
        /// <param name="strDBType"></param>
        /// <returns></returns>
        public bool CreateProject(ProjectInfo projectInfo, string[] strTable, DBsetting MySetting,string strDBType)
        {
            // iRecord holds first the project insert count and then each table insert count, so
            // the final return reflects the last count stored. With tables A and B, if A reports
            // one row and B reports 0, the method commits and returns false.
            int iRecord, nProjectID;
            // nTableID is replaced for each table by the key that the table insert returns.
            int nTableID = -1;

            //存储过程语句数组
            SqlParameter[] sqlParamsProject = ProjectInsertParms(projectInfo);
            // All inserts run on this one connection and transaction, so the project, its tables
            // and their columns are committed together or not at all.
            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        //插入Project表并获得返回ID
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure,SQL_INSERT_PROJECT, sqlParamsProject);
                        // The new project key comes back through the output parameter at index 0
                        // and is parsed from its string form. A value that is not a number makes
                        // int.Parse throw, which lands in the catch and rolls everything back. The
                        // key is also written to the caller's ProjectInfo.PID before commit, and
                        // the catch does not reset it.
                        nProjectID = projectInfo.PID = int.Parse(sqlParamsProject[0].Value.ToString());

                        //[Table]
                        if (iRecord == 1)
                        {
                            // Tables are processed in array order. An empty array leaves only the
                            // project row, and the method then returns true if that insert
                            // reported one row.
                            for (int i = 0; i < strTable.Length; i++)
                            {
                                string strCurTableName = strTable[i];//设置当前表操作的名字
                                // MySetting is what GetAllDBInfos receives below, so the current
                                // table name is stored on it before each read. After the loop, the
                                // caller's object still holds the last table name.
                                MySetting.Strcurrenttable = strCurTableName;

                                // Fresh parameters are built for each table, so each insert's
                                // output key is read from its own parameter object.
                                SqlParameter[] sqlParamsTable = TableInsertParms(nProjectID, strCurTableName);
                                iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_INSERT_PTABLE, sqlParamsTable);
                                // The table's key is read from its output parameter right after
                                // the insert. It becomes the owning table for every column row
                                // inserted for this table.
                                nTableID = int.Parse(sqlParamsTable[0].Value.ToString());

                                //[Column]
                                if (iRecord == 1)
                                {
                                    // A DB control is created from strDBType for each table and
                                    // reads column metadata through MySetting. It is given
                                    // MySetting, not tran, so this read is outside the catalog
                                    // transaction.
                                    IList<DBInfo> dbInfos = DBControlFactory.CreateNewDBC(strDBType).GetAllDBInfos(MySetting);
                                    for (int j = 0; j < dbInfos.Count; j++)
                                    {
                                        DBInfo dbInfo = dbInfos[j];

                                        //插入pColumns表
                                        SqlParameter[] sqlParamsColumn = ColumnInsertParms(dbInfo, nTableID);
                                        // The column insert's affected-row count is not checked.
                                        // Only an exception from it aborts the whole project.
                                        SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_INSERT_PCOLUMNS, sqlParamsColumn);
                                    }
                                }
                            }
                        }
                        //提交插入
                        tran.Commit();
                    }
                    catch
                    {
                        // Any exception from the inserts, the parsing or the metadata read undoes
                        // every row inserted so far. The exception itself is discarded, and the
                        // caller sees only false.
                        tran.Rollback();

                        //出错误
                        return false;
                    }
                }
            }

            // Reached only after commit. Returns true when the last count stored in iRecord is
            // exactly 1.
            return iRecord == 1;
        }

        /// <summary>
        /// 按传入组装方法的存储过程参数
        /// </summary>
        /// <param name="projectInfo"></param>
        /// <returns></returns>
        private SqlParameter[] ProjectInsertParms(ProjectInfo projectInfo)
        {
            // Parameter order matters, because CreateProject reads the generated key from index 0
            // after execution.
            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_P_ID, SqlDbType.Int),
                new SqlParameter(PARM_P_NAME, SqlDbType.VarChar, 100),
                new SqlParameter(PARM_P_DBCONN, SqlDbType.VarChar, 500),
                new SqlParameter(PARM_P_CONTENT, SqlDbType.Text),
                new SqlParameter(PARM_P_DBTYPE, SqlDbType.VarChar, 30)
            };

            // As an Output parameter, @v_p_id sends no input value, and its Value is filled once
            // ExecuteNonQuery has run.
            sqlParams[0].Direction = ParameterDirection.Output;
            sqlParams[1].Value = projectInfo.PName;
            sqlParams[2].Value = projectInfo.PDataBaseConnection;
            sqlParams[3].Value = projectInfo.PContent;
            sqlParams[4].Value = projectInfo.P_DBType;

            return sqlParams;
        }

        /// <summary>
        /// 按传入组装方法的存储过程参数
        /// </summary>
        /// <param name="lProjectID"></param>
        /// <param name="strTableName"></param>
        /// <returns></returns>
        private SqlParameter[] TableInsertParms(long lProjectID, String strTableName)
        {
            // Index 0 must stay first, because CreateProject parses the table key from it after
            // the insert.
            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_T_ID, SqlDbType.Int),
                new SqlParameter(PARM_T_NAME, SqlDbType.VarChar, 100),
                new SqlParameter(PARM_P_ID, SqlDbType.Int)
            };

            sqlParams[0].Direction = ParameterDirection.Output;
            sqlParams[1].Value = strTableName;
            // The project key arrives as a long but is sent in an Int parameter, so it must fit in
            // the 32-bit range.
            sqlParams[2].Value = lProjectID;

            return sqlParams;
        }

        /// <summary>
        /// 按传入组装方法的存储过程参数
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="nTableID"></param>
        /// <returns></returns>
        private SqlParameter[] ColumnInsertParms(DBInfo dbInfo, int nTableID)
        {
            // Builds the twelve inputs for one column row, copying DBInfo fields by position and
            // ending with the owning table key. There is no output parameter, so the column row's
            // own key is not returned to CreateProject.
            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_C_COLID, SqlDbType.Int),
                new SqlParameter(PARM_C_COLNAME, SqlDbType.VarChar, 100),
                new SqlParameter(PARM_C_IDENTITY, SqlDbType.Int),
                new SqlParameter(PARM_C_PRIMARYKEY, SqlDbType.Int),
                new SqlParameter(PARM_C_TYPE, SqlDbType.VarChar, 50),
                new SqlParameter(PARM_C_LENTH, SqlDbType.Int),
                new SqlParameter(PARM_C_PRECISION, SqlDbType.Int),
                new SqlParameter(PARM_C_DIGITS, SqlDbType.Int),
                new SqlParameter(PARM_C_CANNULL, SqlDbType.Int),
                new SqlParameter(PARM_C_DEFAULTVALUE, SqlDbType.VarChar, 50),
                new SqlParameter(PARM_C_DESCRIPTION, SqlDbType.VarChar, 100),
                new SqlParameter(PARM_T_ID, SqlDbType.Int)
            };
            // Index 0 here is an input carrying DBInfo.Colid, not an output key as in the project
            // and table builders.
            sqlParams[0].Value = dbInfo.Colid;
            sqlParams[1].Value = dbInfo.Column;
            // Identity, PrimaryKey and CanNull go into Int parameters; the readers later turn them
            // back into flags by comparing the stored value with 1.
            sqlParams[2].Value = dbInfo.Identity;
            sqlParams[3].Value = dbInfo.PrimaryKey;
            sqlParams[4].Value = dbInfo.Type;
            sqlParams[5].Value = dbInfo.Lenth;
            sqlParams[6].Value = dbInfo.Precision;
            sqlParams[7].Value = dbInfo.Decimal_digits;
            sqlParams[8].Value = dbInfo.CanNull;
            sqlParams[9].Value = dbInfo.DefaultValue;
            sqlParams[10].Value = dbInfo.Description;
            // The table key from CreateProject's loop ties each column row to the table just
            // inserted.
            sqlParams[11].Value = nTableID;
            return sqlParams;
        }

        /// <summary>
        /// 根据项目ID获取Model集合
        /// </summary>
        /// <param name="nProjectID"></param>
        /// <returns></returns>
        public IList<ModelInfo> GetModelByPID(int nProjectID)
        {
            // Returns an empty list when the project has no models. Each row's four fields are
            // read as int, string, string, int, in the order the ModelInfo constructor takes them.
            IList<ModelInfo> list = new List<ModelInfo>();

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_P_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nProjectID;

            // The using block disposes the reader when mapping ends, including when a field read
            // throws.
            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_MODEL, sqlParams))
            {
                while (reader.Read())
                {
                    ModelInfo dbinfo = new ModelInfo(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));

                    list.Add(dbinfo);
                }
            }

            return list;
        }

        /// <summary>
        /// 根据模型ID获取Model
        /// </summary>
        /// <param name="nModelID"></param>
        /// <returns></returns>
        public ModelInfo GetModelByID(int nModelID)
        {
            // Starts with an empty ModelInfo, so a missing model yields a default object rather
            // than null. Callers must check its fields to tell the two cases apart.
            ModelInfo modelInfo = new ModelInfo();

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_M_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nModelID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_MODELBYID, sqlParams))
            {
                // If the procedure returns several rows, each one overwrites the previous
                // ModelInfo and the last row wins.
                while (reader.Read())
                {
                    modelInfo = new ModelInfo(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));
                }
            }

            return modelInfo;
        }

        /// <summary>
        /// 插入Model
        /// </summary>
        /// <param name="modelInfo"></param>
        /// <param name="nModelID"></param>
        /// <returns></returns>
        public bool InsertModel(ModelInfo modelInfo, out int nModelID)
        {
            int iRecord = -1;

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_M_ID, SqlDbType.VarChar, 50),
                new SqlParameter(PARM_M_NAME, SqlDbType.VarChar, 50),
                new SqlParameter(PARM_M_TABLE, SqlDbType.VarChar, 50),
                new SqlParameter(PARM_P_ID, SqlDbType.Int)
            };

            // The new model key comes back through @v_m_id, which is declared as VarChar of 50. It
            // therefore arrives as text and is parsed with int.Parse.
            sqlParams[0].Direction = ParameterDirection.Output;
            sqlParams[1].Value = modelInfo.ModelName;
            sqlParams[2].Value = modelInfo.TableName;
            sqlParams[3].Value = modelInfo.P_ID;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_INSERT_MODEL, sqlParams);
                        // nModelID is an out parameter, so both paths assign it: the parsed key on
                        // success, and -1 in the catch.
                        nModelID = int.Parse(sqlParams[0].Value.ToString());
                        //提交插入
                        tran.Commit();
                    }
                    catch
                    {
                        tran.Rollback();
                        nModelID = -1;
                        //出错误
                        return false;
                    }
                }
            }

            // Returns true only when exactly one row was affected. nModelID keeps the parsed key
            // even when the count differs.
            return iRecord == 1;
        }

        /// <summary>
        /// 根据项目ID获取Table集合
        /// </summary>
        /// <param name="nProjectID"></param>
        /// <returns></returns>
        public IList<TableInfo> GetTableByPID(int nProjectID)
        {
            // Each row becomes a TableInfo built from the table key, the name and the project key,
            // read by ordinal. No rows gives an empty list.
            IList<TableInfo> list = new List<TableInfo>();

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_P_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nProjectID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_PTABLE, sqlParams))
            {
                while (reader.Read())
                {
                    TableInfo tableinfo = new TableInfo(reader.GetInt32(0), reader.GetString(1),reader.GetInt32(2));

                    list.Add(tableinfo);
                }
            }

            return list;
        }
        
        /// <summary>
        /// 根据表ID获取列集合
        /// </summary>
        /// <param name="nTableID"></param>
        /// <returns></returns>
        public IList<DBInfo> GetColumnsByTID(int nTableID)
        {
            // Builds one DBInfo per stored column of a table. It fills the fields that
            // ColumnInsertParms sends, plus the row key C_ID and the table key and name.
            IList<DBInfo> list = new List<DBInfo>();

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_T_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nTableID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_PCOLUMNS, sqlParams))
            {
                while (reader.Read())
                {
                    DBInfo dbinfo = new DBInfo();
                    // C_ID at ordinal 0 is the column row's catalog key, which GetColumnByPK and
                    // InsertModelColumn take as input.
                    dbinfo.C_ID = reader.GetInt32(0);
                    dbinfo.Colid = reader.GetInt32(1);
                    dbinfo.Column = reader.GetString(2);
                    // Integer flags become booleans by comparison with 1. A stored 1 gives true,
                    // while 0 or any other number, such as 2, gives false.
                    dbinfo.Identity = reader.GetInt32(3) == 1;

                    dbinfo.PrimaryKey = reader.GetInt32(4) == 1;
                    dbinfo.Type = reader.GetString(5);
                    dbinfo.Lenth = reader.GetInt32(6);
                    dbinfo.Precision = reader.GetInt32(7);
                    dbinfo.Decimal_digits = reader.GetInt32(8);

                    dbinfo.CanNull = reader.GetInt32(9) == 1;
                    // GetString throws on a database NULL, so this mapping requires the procedure
                    // to return non-null default and description text.
                    dbinfo.DefaultValue = reader.GetString(10);
                    dbinfo.Description = reader.GetString(11);
                    dbinfo.T_ID = reader.GetInt32(12);

                    // Only this reader and GetColumnByPK read ordinal 13, the table name. The
                    // by-model readers stop at ordinal 12 and leave Tablename unset.
                    dbinfo.Tablename = reader.GetString(13);

                    list.Add(dbinfo);
                }
            }

            return list;
        }

        /// <summary>
        /// 根据列ID获取列
        /// </summary>
        /// <param name="nC_ID"></param>
        /// <returns></returns>
        public DBInfo GetColumnByPK(int nC_ID)
        {
            // Starts from an empty DBInfo, so an unknown key returns that empty object, not null.
            DBInfo dbinfo = new DBInfo();

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_C_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nC_ID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_PCOLUMNSBYPK, sqlParams))
            {
                // Only the first row is mapped; any later rows are ignored.
                if (reader.Read())
                {
                    dbinfo.C_ID = reader.GetInt32(0);
                    dbinfo.Colid = reader.GetInt32(1);
                    dbinfo.Column = reader.GetString(2);
                    dbinfo.Identity = reader.GetInt32(3) == 1;

                    dbinfo.PrimaryKey = reader.GetInt32(4) == 1;
                    dbinfo.Type = reader.GetString(5);
                    dbinfo.Lenth = reader.GetInt32(6);
                    dbinfo.Precision = reader.GetInt32(7);
                    dbinfo.Decimal_digits = reader.GetInt32(8);

                    dbinfo.CanNull = reader.GetInt32(9) == 1;
                    dbinfo.DefaultValue = reader.GetString(10);
                    dbinfo.Description = reader.GetString(11);
                    dbinfo.T_ID = reader.GetInt32(12);

                    dbinfo.Tablename = reader.GetString(13);
                }
            }

            return dbinfo;
        }

        /// <summary>
        /// 获取所有系统支持的类型
        /// </summary>
        /// <returns></returns>
        public static IList<TypeInfo> GetAllSystemType()
        {
            // This method is static and needs no instance. The procedure gets no parameters, and
            // each row becomes a TypeInfo built from an int key and a name.
            IList<TypeInfo> list = new List<TypeInfo>();

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_SYS_GETSYSTYPE, null))
            {
                while (reader.Read())
                {
                    TypeInfo typeInfo = new TypeInfo(reader.GetInt32(0), reader.GetString(1));

                    list.Add(typeInfo);
                }
            }

            return list;
        }

        /// <summary>
        /// 获取MSSQLSERVER中所有的存储过程
        /// </summary>
        /// <returns>结果表格</returns>
        public static DataTable GetAllProc(DBsetting mysetting)
        {
            // Connects to the target database, using the text of mysetting.ToString() as the
            // connection string rather than the catalog connection. It lists each routine name and
            // definition from INFORMATION_SCHEMA.ROUTINES, which covers functions as well as
            // procedures.
            using (SqlConnection myconn = new SqlConnection(mysetting.ToString()))
            {

                string strsql = @"select routine_name,routine_definition from information_Schema.routines";

                SqlDataAdapter myda = new SqlDataAdapter(strsql, myconn);

                myconn.Open();

                DataTable mydt = new DataTable();

                // Because the connection is opened before Fill, it stays open until the explicit
                // Close. If Fill throws, the using block still closes it.
                myda.Fill(mydt);

                myconn.Close();

                // The filled DataTable does not depend on the connection, so it stays usable after
                // the connection is disposed.
                return mydt;
            }
        }

        /// <summary>
        /// Runs the same query as the DBsetting overload, but the caller passes the connection
        /// string itself; GetAllProcByProject uses this form.
        /// </summary>
        public static DataTable GetAllProc(string mysetting)
        {
            using (SqlConnection myconn = new SqlConnection(mysetting))
            {

                string strsql = @"select routine_name,routine_definition from information_Schema.routines";

                SqlDataAdapter myda = new SqlDataAdapter(strsql, myconn);

                myconn.Open();

                DataTable mydt = new DataTable();

                myda.Fill(mydt);

                myconn.Close();

                return mydt;
            }
        }

        /// <summary>
        /// 获取MSSQLSERVER中所有的存储过程参数
        /// </summary>
        /// <returns>结果表格</returns>
        public static DataTable GetAllProcPara(DBsetting mysetting)
        {
            // Returns one row for each parameter of every routine in the target database, with the
            // routine name, parameter name, data type and mode.
            using (SqlConnection myconn = new SqlConnection(mysetting.ToString()))
            {

                string strsql = @"select specific_name,parameter_name,data_type,parameter_mode from INFORMATION_SCHEMA.PARAMETERS ";

                SqlDataAdapter myda = new SqlDataAdapter(strsql, myconn);

                myconn.Open();

                DataTable mydt = new DataTable();

                myda.Fill(mydt);

                myconn.Close();

                return mydt;
            }
        }

        public static DataTable GetAllProcPara(DBsetting mysetting, string routines)
        {
            using (SqlConnection myconn = new SqlConnection(mysetting.ToString()))
            {

                // The routine name is bound as the @routines parameter instead of being joined
                // into the SQL text.
                string strsql = "select specific_name,parameter_name,data_type,parameter_mode from INFORMATION_SCHEMA.PARAMETERS where SPECIFIC_NAME=@routines";

                SqlDataAdapter myda = new SqlDataAdapter(strsql, myconn);
                // A null routine name becomes an empty string, so the parameter always has a
                // value.
                myda.SelectCommand.Parameters.AddWithValue("@routines", routines ?? string.Empty);

                myconn.Open();

                DataTable mydt = new DataTable();

                myda.Fill(mydt);

                myconn.Close();

                return mydt;
            }
        }

        /// <summary>
        /// Maps each parameter of the named routine to a ParamterInfo holding its name, type, mode
        /// and maximum character length. The routine name is selected at ordinal 0 but never read.
        /// </summary>
        public static IList<ParamterInfo> GetAllProcParaList(DBsetting mysetting, string routines)
        {
            IList<ParamterInfo> list = new List<ParamterInfo>();

            using (SqlConnection myconn = new SqlConnection(mysetting.ToString()))
            {

                string strsql = "select specific_name,parameter_name,data_type,parameter_mode,character_maximum_length from INFORMATION_SCHEMA.PARAMETERS where SPECIFIC_NAME=@routines";

                SqlCommand mycomm = new SqlCommand(strsql, myconn);
                // A null routine name is replaced by an empty string before binding, as in the
                // DataTable overload.
                mycomm.Parameters.AddWithValue("@routines", routines ?? string.Empty);

                myconn.Open();

                // A reader does not open the connection the way an adapter's Fill does, so the
                // connection must already be open, as it is just above.
                using (SqlDataReader reader = mycomm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ParamterInfo paramter = new ParamterInfo();

                        paramter.P_name = reader.GetString(1);
                        paramter.P_type = reader.GetString(2);
                        paramter.P_Model = reader.GetString(3);
                        // character_maximum_length is NULL for types without a character length,
                        // and those parameters get 0. For example, an int parameter yields 0 and a
                        // varchar(50) yields 50.
                        paramter.P_Length = reader.IsDBNull(4)==true?0:reader.GetInt32(4);
                        list.Add(paramter);
                    }
                }
                myconn.Close();
                return list;
            }
        }

        /// <summary>
        /// Same as the DBsetting overload, but it takes a raw connection string.
        /// </summary>
        public static IList<ParamterInfo> GetAllProcParaList(string mysetting, string routines)
        {
            IList<ParamterInfo> list = new List<ParamterInfo>();

            using (SqlConnection myconn = new SqlConnection(mysetting))
            {

                string strsql = "select specific_name,parameter_name,data_type,parameter_mode,character_maximum_length from INFORMATION_SCHEMA.PARAMETERS where SPECIFIC_NAME=@routines";

                SqlCommand mycomm = new SqlCommand(strsql, myconn);
                mycomm.Parameters.AddWithValue("@routines", routines ?? string.Empty);

                myconn.Open();

                using (SqlDataReader reader = mycomm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ParamterInfo paramter = new ParamterInfo();

                        paramter.P_name = reader.GetString(1);
                        paramter.P_type = reader.GetString(2);
                        paramter.P_Model = reader.GetString(3);
                        // The same NULL-to-zero rule for the length applies here.
                        paramter.P_Length = reader.IsDBNull(4) == true ? 0 : reader.GetInt32(4);
                        list.Add(paramter);
                    }
                }
                myconn.Close();
                return list;
            }
        }

        /// <summary>
        /// 根据模型ID获取列集合
        /// </summary>
        /// <param name="nModelID"></param>
        /// <returns></returns>
        public IList<DBInfo> GetColumnsByMID(int nModelID)
        {
            // Returns the stored columns tied to a model. It maps ordinals 0 to 12 exactly as
            // GetColumnsByTID does, but leaves Tablename unset.
            IList<DBInfo> list = new List<DBInfo>();

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_M_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nModelID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_PCOLUMNSBYMID, sqlParams))
            {
                while (reader.Read())
                {
                    DBInfo dbinfo = new DBInfo();
                    dbinfo.C_ID = reader.GetInt32(0);
                    dbinfo.Colid = reader.GetInt32(1);
                    dbinfo.Column = reader.GetString(2);
                    dbinfo.Identity = reader.GetInt32(3) == 1;

                    dbinfo.PrimaryKey = reader.GetInt32(4) == 1;
                    dbinfo.Type = reader.GetString(5);
                    dbinfo.Lenth = reader.GetInt32(6);
                    dbinfo.Precision = reader.GetInt32(7);
                    dbinfo.Decimal_digits = reader.GetInt32(8);

                    dbinfo.CanNull = reader.GetInt32(9) == 1;
                    dbinfo.DefaultValue = reader.GetString(10);
                    dbinfo.Description = reader.GetString(11);
                    dbinfo.T_ID = reader.GetInt32(12);

                    list.Add(dbinfo);
                }
            }

            return list;
        }
        
        /// <summary>
        /// 根据模型ID获取外键列集合
        /// </summary>
        /// <param name="nModelID"></param>
        /// <returns></returns>
        public IList<DBInfo> GetFKColumnsByMID(int nModelID)
        {
            // Uses the same mapping as GetColumnsByMID but runs the model's FK column procedure.
            // Which columns come back is decided inside that procedure.
            IList<DBInfo> list = new List<DBInfo>();

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_M_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nModelID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_MODEL_PCOLUMNSSELECTFKBYMID, sqlParams))
            {
                while (reader.Read())
                {
                    DBInfo dbinfo = new DBInfo();
                    dbinfo.C_ID = reader.GetInt32(0);
                    dbinfo.Colid = reader.GetInt32(1);
                    dbinfo.Column = reader.GetString(2);
                    dbinfo.Identity = reader.GetInt32(3) == 1;

                    dbinfo.PrimaryKey = reader.GetInt32(4) == 1;
                    dbinfo.Type = reader.GetString(5);
                    dbinfo.Lenth = reader.GetInt32(6);
                    dbinfo.Precision = reader.GetInt32(7);
                    dbinfo.Decimal_digits = reader.GetInt32(8);

                    dbinfo.CanNull = reader.GetInt32(9) == 1;
                    dbinfo.DefaultValue = reader.GetString(10);
                    dbinfo.Description = reader.GetString(11);
                    dbinfo.T_ID = reader.GetInt32(12);

                    list.Add(dbinfo);
                }
            }

            return list;
        }

        /// <summary>
        /// 获取模型中所没有的字段
        /// </summary>
        /// <param name="nModelID">模型ID</param>
        /// <param name="nTableID">表ID</param>
        /// <returns></returns>
        public IList<DBInfo> GetColumnsNotInModel(int nModelID, int nTableID)
        {
            // Sends both the model key and the table key, and the procedure picks which columns to
            // return. The rows are mapped with the same thirteen-field layout as the other
            // by-model readers.
            IList<DBInfo> list = new List<DBInfo>();

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_M_ID,SqlDbType.Int),
                new SqlParameter(PARM_T_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nModelID;
            sqlParams[1].Value = nTableID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_MODELCOLUMNSNOTINMODEL, sqlParams))
            {
                while (reader.Read())
                {
                    DBInfo dbinfo = new DBInfo();
                    dbinfo.C_ID = reader.GetInt32(0);
                    dbinfo.Colid = reader.GetInt32(1);
                    dbinfo.Column = reader.GetString(2);
                    dbinfo.Identity = reader.GetInt32(3) == 1;

                    dbinfo.PrimaryKey = reader.GetInt32(4) == 1;
                    dbinfo.Type = reader.GetString(5);
                    dbinfo.Lenth = reader.GetInt32(6);
                    dbinfo.Precision = reader.GetInt32(7);
                    dbinfo.Decimal_digits = reader.GetInt32(8);

                    dbinfo.CanNull = reader.GetInt32(9) == 1;
                    dbinfo.DefaultValue = reader.GetString(10);
                    dbinfo.Description = reader.GetString(11);
                    dbinfo.T_ID = reader.GetInt32(12);

                    list.Add(dbinfo);
                }
            }

            return list;
        }      

        /// <summary>
        /// 插入模型列
        /// </summary>
        /// <param name="strmc_name"></param>
        /// <param name="nC_ID"></param>
        /// <param name="nM_ID"></param>
        /// <returns></returns>
        public bool InsertModelColumn(string strmc_name, int nC_ID,int nM_ID)
        {
            // Links one stored column to a model under the given name. The procedure returns no
            // key, and success means exactly one affected row.
            int iRecord;

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_MC_NAME, SqlDbType.VarChar, 50),
                new SqlParameter(PARM_C_ID, SqlDbType.Int),
                new SqlParameter(PARM_M_ID, SqlDbType.Int)                
            };

            sqlParams[0].Value = strmc_name;
            sqlParams[1].Value = nC_ID;
            sqlParams[2].Value = nM_ID;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // Even a single insert runs in a transaction, so a failure is rolled back
                        // before the method reports false.
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_INSERT_MODELCOLUMNSINSERT, sqlParams);
                        //提交插入
                        tran.Commit();
                    }
                    catch
                    {
                        tran.Rollback();
                        //出错误
                        return false;
                    }
                }
            }

            return iRecord == 1;
        }

        /// <summary>
        /// 插入子模型关系
        /// </summary>
        /// <param name="nParentID"></param>
        /// <param name="nChildID"></param>
        /// <param name="nPColumnID"></param>
        /// <param name="nCColumnID"></param>
        /// <returns></returns>
        public bool InsertModelRelation(int nParentID, int nChildID, int nPColumnID, int nCColumnID)
        {
            // Sends, in this order, the parent model, the child model, the parent column and the
            // child column.
            int iRecord;

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_P_ID, SqlDbType.Int),
                new SqlParameter(PARM_S_ID,SqlDbType.Int),
                new SqlParameter(PARM_P_CID,SqlDbType.Int),
                new SqlParameter(PARM_S_CID,SqlDbType.Int)
            };

            sqlParams[0].Value = nParentID;
            sqlParams[1].Value = nChildID;
            sqlParams[2].Value = nPColumnID;
            sqlParams[3].Value = nCColumnID;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_INSERT_MODELRELATIONINSERT, sqlParams);
                        //提交插入
                        tran.Commit();
                    }
                    catch
                    {
                        tran.Rollback();
                        //出错误
                        return false;
                    }
                }
            }

            return iRecord == 1;
        }

        /// <summary>
        /// 更新子模型关系
        /// </summary>
        /// <param name="nModelRelationID"></param>
        /// <param name="nParentID"></param>
        /// <param name="nChildID"></param>
        /// <param name="nPColumnID"></param>
        /// <param name="nCColumnID"></param>
        /// <returns></returns>
        public bool UpdateModelRelation(int nModelRelationID, int nParentID, int nChildID, int nPColumnID, int nCColumnID)
        {
            int iRecord;

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_MR_ID, SqlDbType.Int),
                new SqlParameter(PARM_P_ID, SqlDbType.Int),
                new SqlParameter(PARM_S_ID,SqlDbType.Int),
                new SqlParameter(PARM_P_CID,SqlDbType.Int),
                new SqlParameter(PARM_S_CID,SqlDbType.Int)
            };

            // @v_mr_id comes first and selects the relation row. The other four values follow in
            // the same order as in InsertModelRelation.
            sqlParams[0].Value = nModelRelationID;
            sqlParams[1].Value = nParentID;
            sqlParams[2].Value = nChildID;
            sqlParams[3].Value = nPColumnID;
            sqlParams[4].Value = nCColumnID;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_UPDATE_MODELRELATION, sqlParams);
                        //提交更新
                        tran.Commit();
                    }
                    catch
                    {
                        tran.Rollback();
                        //出错误
                        return false;
                    }
                }
            }

            // Returns false when the count is not exactly one, for example when no row matched the
            // relation key, as well as when the procedure throws.
            return iRecord == 1;
        }

        /// <summary>
        /// 通过模型获取表
        /// </summary>
        /// <param name="ModelID"></param>
        /// <returns></returns>
        public int GetTableIDByMID(int ModelID)
        {
            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_M_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = ModelID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_TABLEID, sqlParams))
            {
                // No row means -1 is returned; otherwise the first field of the first row is taken
                // as the table key.
                if (reader.Read() == false)
                    return -1;
                return reader.GetInt32(0);
            }
        }

        /// <summary>
        /// 根据模型ID获取模型名称集合
        /// </summary>
        /// <param name="ModelID"></param>
        /// <returns></returns>
        public IList<ModelInfo> GetSModelName(int ModelID)
        {
            // Maps each row through property setters rather than the constructor, using the same
            // int, string, string, int layout as GetModelByPID.
            IList<ModelInfo> list = new List<ModelInfo>();
            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_M_ID,SqlDbType.Int)
            };
            sqlParams[0].Value = ModelID;

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_SMODELNAME, sqlParams))
            {
                while (reader.Read())
                {
                    ModelInfo modelInfo=new ModelInfo();
                    modelInfo.M_ID = reader.GetInt32(0);
                    modelInfo.ModelName = reader.GetString(1);
                    modelInfo.TableName = reader.GetString(2);
                    modelInfo.P_ID = reader.GetInt32(3);
                    list.Add(modelInfo);
                }
            }

            return list;
        }
        
        /// <summary>
        /// 根据父模型ID获取子模型关系
        /// </summary>
        /// <param name="nParentModelID"></param>
        /// <returns></returns>
        public DataView GetChildModel(int nParentModelID)
        {
            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_P_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nParentModelID;          

           // Relation queries are filled into a DataSet table named ModelRelation rather than read
           // row by row. The first table's default view is returned, so callers reach fields by
           // column name.
           DataSet ds= SQLHelper.ExecuteDataSet(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_MODELRELATIONBYPARENTMODELID, sqlParams,"ModelRelation");
            DataView dv = ds.Tables[0].DefaultView;
            return dv;
        }

        /// <summary>
        /// 根据MR_ID获取子模型关系
        /// </summary>
        /// <param name="nMRID"></param>
        /// <returns></returns>
        public DataView GetChildModelByID(int nMRID)
        {
            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_MR_ID,SqlDbType.Int)
            };

            sqlParams[0].Value = nMRID;


            // Same DataSet approach as GetChildModel, but filtered by the relation key, so the
            // view normally holds at most one row.
            DataSet ds = SQLHelper.ExecuteDataSet(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_MODELRELATIONBYID, sqlParams, "ModelRelation");
          
            DataView dv = ds.Tables[0].DefaultView;
            return dv;

          
        }

        public IList<ProjectInfo> GetAllProject()
        {
            IList<ProjectInfo> list = new List<ProjectInfo>();

            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_SELECT_PROJECT, null))
            {
                while (reader.Read())
                {
                    // Project rows carry six fields: the creation time at ordinal 4 is read as a
                    // DateTime, and a NULL at ordinal 5 becomes an empty string. The three strings
                    // before them must not be NULL.
                    ProjectInfo project = new ProjectInfo(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetDateTime(4), reader.IsDBNull(5) ? "" : reader.GetString(5));

                    list.Add(project);
                }
            }

            return list;
        }

        /// <summary>
        /// 删除Model
        /// </summary>
        /// <param name="nModelID"></param>
        /// <returns></returns>
        public bool DeleteModel(int nModelID)
        {
            int iRecord = -1;

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_M_ID, SqlDbType.Int)
            };

            sqlParams[0].Value = nModelID;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_DELETE_MODEL, sqlParams);
                        //提交删除
                        tran.Commit();
                    }
                    catch
                    {
                        tran.Rollback();
                        //出错误
                        return false;
                    }
                }
            }

            // Any positive affected-row count counts as success, so a procedure that deletes
            // dependent rows too still reports true. A count of 0 means nothing matched.
            return iRecord >= 1;
        }

        /// <summary>
        /// 删除ModelRelation
        /// </summary>
        /// <param name="nModelRelationID"></param>
        /// <returns></returns>
        public bool DeleteModelRelation(int nModelRelationID)
        {
            int iRecord = -1;

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_MR_ID, SqlDbType.Int)
            };

            sqlParams[0].Value = nModelRelationID;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_DELETE_MODELRELATION, sqlParams);
                        //提交删除
                        tran.Commit();
                    }
                    catch
                    {
                        tran.Rollback();
                        //出错误
                        return false;
                    }
                }
            }

            // As with DeleteModel, any positive count is success and 0 means no relation row
            // matched.
            return iRecord >= 1;
        }

        /// <summary>
        /// 删除ModelColumn
        /// </summary>
        /// <param name="nModelColumnID"></param>
        /// <returns></returns>
        public bool DeleteModelColumn(int nModelColumnID)
        {
            int iRecord = -1;

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_MC_ID, SqlDbType.Int)
            };

            // @v_mc_id is the model column row key, not the stored column key @v_c_id that
            // InsertModelColumn sends.
            sqlParams[0].Value = nModelColumnID;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_DELETE_MODELCOLUMN, sqlParams);
                        //提交删除
                        tran.Commit();
                    }
                    catch
                    {
                        tran.Rollback();
                        //出错误
                        return false;
                    }
                }
            }

            // Returns true for any positive count, and false for 0 or for an exception.
            return iRecord >= 1;
        }

        /// <summary>
        /// 删除Project，关联级删除
        /// </summary>
        /// <param name="nProjectID"></param>
        /// <returns></returns>
        public bool DeleteProject(int nProjectID)
        {
            int iRecord = -1;

            SqlParameter[] sqlParams = 
            {
                new SqlParameter(PARM_P_ID, SqlDbType.Int)
            };

            sqlParams[0].Value = nProjectID;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();

                //开始事务
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The project delete runs in its own transaction, so whatever dependent
                        // rows the procedure removes are committed or rolled back together with
                        // the project row.
                        iRecord = SQLHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, SQL_DELETE_PROJECT, sqlParams);
                        //提交删除
                        tran.Commit();
                    }
                    catch
                    {
                        tran.Rollback();
                        //出错误
                        return false;
                    }
                }
            }

            // Success means at least one row was affected; a missing project gives 0 and so false.
            return iRecord >= 1;
        }

        #endregion
    }
}
