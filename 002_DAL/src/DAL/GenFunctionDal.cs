/*
 * Stores and loads code-generation function records and their parameter lists through stored
 * procedures, using the connection string SQLHelper.CONN_STRING_DTC_INV. Every database call goes
 * through SQLHelper with CommandType.StoredProcedure. Each call builds an SqlParameter array whose
 * order matches the indexes used to fill it. Most write methods open a connection and a
 * transaction, commit on success, and in a catch roll back and report failure as -1 or false
 * instead of throwing. The read methods map reader columns by ordinal into FunctionInfo,
 * ParamterInfo and DBInfo objects. GetFunctionAllInfoByPK combines the function row with three
 * separate parameter queries, so a caller gets the whole record from one call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.Core;

namespace CYSAREX.GenCode.DAL
{
    /// <summary>
    /// Every member is static and the only fields are constant procedure names, so no state carries
    /// over between calls.
    /// </summary>
    [Serializable]
    public class GenFunctionDal
    {
        /// <summary>
        /// 函数存储过程名称
        /// </summary>
        private const string P_FUNCTION_INSERTBASE = "P_Function_insertBase";
        /// <summary>
        /// Each constant is passed verbatim as a stored procedure name, so it must match the
        /// database object exactly, spelling included (for example Paramter and ParaDelect);
        /// editing a string changes which procedure is called.
        /// </summary>
        private const string P_FUNCTION_DELETE = "P_Function_Delete";
        private const string P_FUNCTION_GETBYPK = "P_Function_GetFunctionByPK";
        private const string P_PARAMETER_GETBYFUNCID = "P_Paramter_GetParamByFuncID";
        private const string P_PARAMETER_INSERT = "P_Paramter_Insert";
        private const string P_PARAMETER_UPDATE = "P_Paramter_Update";
        private const string P_PARAMETER_DELETE = "P_Paramter_Delete";
        private const string P_PARAINPUT_INSERT = "P_Parainput_Insert";
        /// <summary>
        /// Used only by GetSQLMethod, which looks up SQL text by procedure type and input type.
        /// </summary>
        private const string P_SQLHELP_SELECT = "P_Function_SQLHelpSelect";
        /// <summary>
        /// Used by InsertFunctionPara, once per parameter inside a single transaction.
        /// </summary>
        private const string P_PPARAMTER_INSERT= "P_Function_pParamterInsert";
        /// <summary>
        /// Used by InsertParaOutput to record which column each output value comes from.
        /// </summary>
        private const string P_PARAOUTPUT_INSERT = "P_Function_ParaoutputInsert";
        private const string P_FUNCTION_DELETEPARA = "P_Function_ParaDelect";
        private const string P_FUNCTION_UPDATE = "P_Function_pFunctionUpdate";
        /// <summary>
        /// Shared by GetParaOutput, which maps each returned row into a DBInfo column description.
        /// </summary>
        private const string P_FUNCTION_GETOUTPARABYPK = "P_Function_GetOutparaByPK";
        /// <summary>
        /// Shared by GetParaInput, which maps each returned row into a ParamterInfo with length and
        /// model.
        /// </summary>
        private const string P_FUNCTION_GETINPARABYPK = "P_Function_GetinparaByPK";
        /// <summary>
        /// 存储过程插入函数信息
        /// </summary>
        /// <param name="finfo"></param>
        /// <returns></returns>
        public  static int InsertFunction(FunctionInfo finfo)
        {
            // The assignments below fill this array by position, so adding or reordering an entry
            // means shifting every index that follows. Index 0 is @f_id and index 7 is @d_id,
            // which places F_proctype at index 8 here but at 7 in UpdateFunction.
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@f_id",SqlDbType.Int,4),
                new SqlParameter("@f_level",SqlDbType.VarChar,50),
                new SqlParameter("@f_state",SqlDbType.Bit,1),
                new SqlParameter("@f_name",SqlDbType.VarChar,50),
                new SqlParameter("@f_type",SqlDbType.Int,4),
                new SqlParameter("@f_define",SqlDbType.VarChar,500),
                new SqlParameter("@f_returntype",SqlDbType.VarChar,50),
                new SqlParameter("@d_id",SqlDbType.Int,4),
                new SqlParameter("@f_proctype",SqlDbType.Int,4),
                new SqlParameter("@f_inparatype",SqlDbType.Int,4),
                new SqlParameter("@f_outparatype",SqlDbType.Int,4),
                new SqlParameter("@f_sqlhelper",SqlDbType.VarChar,50),
            };
            // @f_id gets no input value; the procedure writes the new function key into it, and
            // the method reads it back after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = finfo.F_Level;
            parameters[2].Value = finfo.F_state;
            parameters[3].Value = finfo.F_name;
            parameters[4].Value = finfo.F_type;
            parameters[5].Value = finfo.F_define;
            parameters[6].Value = finfo.F_returntype;
            parameters[7].Value = finfo.D_id;
            parameters[8].Value = finfo.F_proctype;
            parameters[9].Value = finfo.F_InParaType;
            parameters[10].Value = finfo.F_OutParaType;
            parameters[11].Value = finfo.F_SqlHelper;

            using (SqlConnection tConnection = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                tConnection.Open();
                using( SqlTransaction tTransaction = tConnection.BeginTransaction())
                {
                    try
                    {
                        SQLHelper.ExecuteNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_FUNCTION_INSERTBASE, parameters);
                        tTransaction.Commit();
                        // Returns the key the procedure wrote back. The cast to int throws if the
                        // procedure left @f_id unset, and the catch below then turns that into -1.
                        return (int)parameters[0].Value;
                    }
                    catch
                    {
                        // Any exception, from the insert or from the cast, becomes -1, so callers
                        // must check for -1 before using the result as a function ID.
                        tTransaction.Rollback();
                        return -1;
                    }
                }
            }
        }
        /// <summary>
        /// 存储过程根据PK删除函数信息
        /// </summary>
        /// <param name="f_id"></param>
        /// <returns></returns>
        public static bool DeleteFunction(int f_id)
        {
            int nResult = -1;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_f_id",SqlDbType.Int,4)
            };
            parameters[0].Value = f_id;
            using (SqlConnection tConn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                tConn.Open();
                using (SqlTransaction tTran = tConn.BeginTransaction())
                {
                    try
                    {
                        // Unlike the insert, this call runs on tTran, so the delete and the commit
                        // share one connection and one transaction.
                        nResult = SQLHelper.ExecuteNonQuery(tTran, CommandType.StoredProcedure, P_FUNCTION_DELETE, parameters);
                        tTran.Commit();
                    }
                    catch 
                    {
                        tTran.Rollback();
                        // On failure the rollback undoes the delete and false is returned, so no
                        // exception reaches the caller.
                        return false;
                    }
                }
            }
            // True only when the count SQLHelper returns is exactly 1. A count of 0 (no such ID)
            // or 2 gives false, even after a successful commit.
            return nResult == 1;
        }
        /// <summary>
        /// 根据函数ID查询函数的信息
        /// </summary>
        /// <param name="f_id"></param>
        /// <returns></returns>
        public  static FunctionInfo GetFunctionByPK(int f_id)
        {
            // Stays null when the procedure returns no row, so callers receive null rather than an
            // empty FunctionInfo.
            FunctionInfo finfo = null;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_f_id",SqlDbType.Int,4)
            };
            parameters[0].Value = f_id;
            using (SqlDataReader tDataReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_FUNCTION_GETBYPK, parameters))
            {
                // Only the first row is mapped; any further rows the procedure returns are
                // ignored.
                if (tDataReader.Read())
                {
                    finfo = new FunctionInfo();
                    // The ordinals 0 through 11 must follow the column order of
                    // P_Function_GetFunctionByPK's result set. Apart from columns 9 and 10, each
                    // column is read with no NULL check, so a NULL there makes the reader throw.
                    finfo.F_id = tDataReader.GetInt32(0);
                    finfo.F_Level = tDataReader.GetString(1);
                    finfo.F_state = tDataReader.GetBoolean(2);
                    finfo.F_name = tDataReader.GetString(3);
                    finfo.F_type = tDataReader.GetInt32(4);
                    finfo.F_define = tDataReader.GetString(5);
                    finfo.F_returntype = tDataReader.GetString(6);
                    finfo.D_id = tDataReader.GetInt32(7);
                    finfo.F_proctype = tDataReader.GetInt32(8);

                    // A NULL input-parameter type is stored as -1, because an int property cannot
                    // hold NULL. Callers treat -1 as "not set".
                    if (tDataReader.IsDBNull(9))
                        finfo.F_InParaType = -1;
                    else
                    finfo.F_InParaType = tDataReader.GetInt32(9);

                    // Same -1 rule for the output-parameter type in column 10.
                    if (tDataReader.IsDBNull(10))
                        finfo.F_OutParaType = -1;
                    else
                    finfo.F_OutParaType = tDataReader.GetInt32(10);

                    finfo.F_SqlHelper = tDataReader.GetString(11);
                }
            }
            return finfo;
        }

        /// <summary>
        /// Loads the same function row as GetFunctionByPK, then fills its three parameter
        /// collections with three further database calls. Each call opens its own reader, so the
        /// four reads are not in one transaction.
        /// </summary>
        public static FunctionInfo GetFunctionAllInfoByPK(int f_id)
        {
            FunctionInfo finfo = null;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_f_id",SqlDbType.Int,4)
            };
            parameters[0].Value = f_id;
            // Same procedure and same column mapping as GetFunctionByPK, so a change to that
            // result set must be made in both places.
            using (SqlDataReader tDataReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_FUNCTION_GETBYPK, parameters))
            {
                if (tDataReader.Read())
                {
                    finfo = new FunctionInfo();
                    finfo.F_id = tDataReader.GetInt32(0);
                    finfo.F_Level = tDataReader.GetString(1);
                    finfo.F_state = tDataReader.GetBoolean(2);
                    finfo.F_name = tDataReader.GetString(3);
                    finfo.F_type = tDataReader.GetInt32(4);
                    finfo.F_define = tDataReader.GetString(5);
                    finfo.F_returntype = tDataReader.GetString(6);
                    finfo.D_id = tDataReader.GetInt32(7);
                    finfo.F_proctype = tDataReader.GetInt32(8);

                    if (tDataReader.IsDBNull(9))
                        finfo.F_InParaType = -1;
                    else
                        finfo.F_InParaType = tDataReader.GetInt32(9);

                    if (tDataReader.IsDBNull(10))
                        finfo.F_OutParaType = -1;
                    else
                        finfo.F_OutParaType = tDataReader.GetInt32(10);

                    finfo.F_SqlHelper = tDataReader.GetString(11);
                }
            }

            // Stops before the parameter queries when the ID has no row, so an unknown ID costs
            // one query and returns null.
            if (finfo == null)
                return null;

            // GetParamByFuncID returns null when its query throws, so ParaFunction can be null
            // even when the function row exists.
            finfo.ParaFunction = GetParamByFuncID(f_id);

            // GetParaInput and GetParaOutput have no try block. An exception from either
            // propagates to the caller, and no partly filled FunctionInfo is returned.
            finfo.ParaInput = GetParaInput(f_id);
            finfo.ParaOutput = GetParaOutput(f_id);

            return finfo;
        }

        private static IList<ParamterInfo> GetParaInput(int f_id)
        {
            // Returns an empty list, not null, when the function has no input parameters.
            IList<ParamterInfo> paraInputs=new List<ParamterInfo>();
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_f_id",SqlDbType.Int,4),
            };
            parameters[0].Value = f_id;
            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_FUNCTION_GETINPARABYPK, parameters))
            {
                while (reader.Read())
                {
                    ParamterInfo param = new ParamterInfo();
                    // Column order here puts the name at ordinal 2 and the type at ordinal 3, the
                    // reverse of GetParamByFuncID, because the two procedures return different
                    // layouts.
                    param.P_id = reader.GetInt32(0);
                    param.F_id = reader.GetInt32(1);
                    param.P_name = reader.GetString(2);
                    param.P_type = reader.GetString(3);
                    // P_Length is read as a non-null int, so a NULL length in the database makes
                    // the reader throw.
                    param.P_Length = reader.GetInt32(4);
                    param.P_Model = reader.GetString(5);
                    paraInputs.Add(param);
                }
            }
            return paraInputs;
        }

        /// <summary>
        /// 获取输出参数
        /// </summary>
        /// <param name="f_id"></param>
        private static IList<DBInfo> GetParaOutput(int f_id)
        {
            // An empty list is returned when no output columns are recorded for the function.
            IList<DBInfo> dbInfos = new List<DBInfo>();

            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_f_id",SqlDbType.Int,4),
            };
            parameters[0].Value = f_id;

            
            using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_FUNCTION_GETOUTPARABYPK, parameters))
            {
                while (reader.Read())
                {
                    DBInfo dbinfo = new DBInfo();
                    // Thirteen ordinals, 0 through 12, must match P_Function_GetOutparaByPK's
                    // column order exactly.
                    dbinfo.C_ID = reader.GetInt32(0);
                    dbinfo.Colid = reader.GetInt32(1);
                    dbinfo.Column = reader.GetString(2);
                    // The identity, primary-key and nullable flags arrive as integers, and only 1
                    // maps to true. For example, 0 gives false, and so would 2.
                    dbinfo.Identity = reader.GetInt32(3)==1;
                    dbinfo.PrimaryKey = reader.GetInt32(4)==1;
                    dbinfo.Type = reader.GetString(5);
                    dbinfo.Lenth = reader.GetInt32(6);
                    dbinfo.Precision = reader.GetInt32(7);
                    dbinfo.Decimal_digits = reader.GetInt32(8);
                    dbinfo.CanNull = reader.GetInt32(9)==1;
                    // The default value and description are read with GetString, so both columns
                    // must be non-NULL in the result.
                    dbinfo.DefaultValue = reader.GetString(10);
                    dbinfo.Description = reader.GetString(11);
                    dbinfo.T_ID = reader.GetInt32(12);

                    dbInfos.Add(dbinfo);
                    
                }
                
            }

            return dbInfos;
        }

        private static IList<DBInfo> GetParaOutput2(int f_id)
        {
            IList<DBInfo> dbInfos = new List<DBInfo>();

            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@f_id",SqlDbType.Int,4),
            };
            parameters[0].Value = f_id;

            try
            {
                using (SqlDataReader reader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, "", parameters))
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

                        dbInfos.Add(dbinfo);

                    }

                } 
            }
            catch 
            {
                return null;
            }

            return dbInfos;
        }
        /// <summary>
        /// 根据函数ID查询函数的参数
        /// </summary>
        /// <param name="f_id"></param>
        /// <returns></returns>
        public  static IList<ParamterInfo> GetParamByFuncID(int f_id)
        {
            // No rows gives an empty list, while any exception gives null. Callers can tell "no
            // parameters" apart from "query failed".
            IList<ParamterInfo> lsInfos=new List<ParamterInfo>();
            // A new ParamterInfo is created on each row, so list entries are separate objects even
            // though one variable is reused.
            ParamterInfo info= null;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_f_id",SqlDbType.Int,4)
            };
            parameters[0].Value = f_id;
            try
            {
                using (SqlDataReader tReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_PARAMETER_GETBYFUNCID, parameters))
                {
                    while (tReader.Read())
                    {
                        info = new ParamterInfo();
                        info.P_id = tReader.GetInt32(0);
                        // Only the id, type, name and function ID are mapped; length and model are
                        // left at their defaults in this lookup.
                        info.P_type = tReader.GetString(1);
                        info.P_name = tReader.GetString(2);
                        info.F_id = tReader.GetInt32(3);
                        lsInfos.Add(info);
                    }
                }
            }
            catch 
            {
                return null;
            }
            return lsInfos;
        }
        /// <summary>
        /// 存储过程插入参数信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public  static int InsertParameter(ParamterInfo info)
        {
            // Stays -1 if building the parameters or the call throws, so -1 means failure.
            // Otherwise it holds the row count SQLHelper reports.
            int nResult = -1;
            try
            {
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@v_p_type",SqlDbType.VarChar,50),
                    new SqlParameter("@v_p_name",SqlDbType.VarChar,50),
                    new SqlParameter("@v_f_id",SqlDbType.Int,4)
                };
                // No transaction is used here; the insert runs on its own connection through
                // SQLHelper.
                parameters[0].Value = info.P_type;
                parameters[1].Value = info.P_name;
                parameters[2].Value = info.F_id;

                nResult = SQLHelper.ExecuteNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_PARAMETER_INSERT, parameters);
            }
            catch 
            {
                return nResult;
            }
            return nResult;
        }
        /// <summary>
        /// 存储过程更新参数信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public  static int UpdateParameter(ParamterInfo info)
        {
            // Same result rule as InsertParameter: -1 on any exception, otherwise the reported row
            // count.
            int nResult = -1;
            try
            {
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@v_p_id",SqlDbType.Int,4),
                    new SqlParameter("@v_p_type",SqlDbType.VarChar,50),
                    new SqlParameter("@v_p_name",SqlDbType.VarChar,50),
                };
                // The row is located by P_id, so an info whose P_id is missing from the table
                // updates nothing and returns 0.
                parameters[0].Value = info.P_id;
                parameters[1].Value = info.P_type;
                parameters[2].Value = info.P_name;

                nResult = SQLHelper.ExecuteNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_PARAMETER_UPDATE, parameters);
            }
            catch 
            {
                return nResult;
            }
            return nResult;
        }
        /// <summary>
        /// 存储过程删除参数信息
        /// </summary>
        /// <param name="p_id"></param>
        /// <returns></returns>
        public  static bool DeleteParameter(int p_id)
        {
            // Returns false on exception and also when the delete reports any count other than
            // exactly 1.
            int nResult = -1;
            try
            {
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@v_p_id",SqlDbType.Int,4)
                };
                parameters[0].Value = p_id;

                nResult = SQLHelper.ExecuteNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_PARAMETER_DELETE, parameters);
            }
            catch 
            {
                return false;
            }
            return nResult == 1;
        }

        /// <summary>
        /// Inserts every input parameter of one function in a single transaction, so either all
        /// rows are written or the rollback removes them all. The return value is the row count
        /// from the last insert only, or -1 on failure. An empty list commits nothing and also
        /// returns -1.
        /// </summary>
        public static int InsertParainput(int nF_ID, IList<ParamterInfo> lsInfos)
        {
            int nResult = -1;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_f_id",SqlDbType.Int,4),
                new SqlParameter("@v_p_name",SqlDbType.VarChar,50),
                new SqlParameter("@v_p_type",SqlDbType.VarChar,50),
                new SqlParameter("@v_p_lenth",SqlDbType.Int,4),
                new SqlParameter("@v_p_model",SqlDbType.VarChar,50)
            };

            using (SqlConnection tConn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                tConn.Open();
                using (SqlTransaction tTran = tConn.BeginTransaction())
                {
                    try
                    {
                        // The function ID is set once before the loop; only the other four values
                        // change per item, because the same SqlParameter array is reused for every
                        // call.
                        parameters[0].Value = nF_ID;
                        foreach (ParamterInfo item in lsInfos)
                        {
                            //去掉前缀，如果有的话
                            if (item.P_name.StartsWith("@v_"))
                                parameters[1].Value = item.P_name.Substring(3, item.P_name.Length - 3);
                            else
                                if (item.P_name.StartsWith("@"))
                                    parameters[1].Value = item.P_name.Substring(1, item.P_name.Length - 1);
                                else
                                    parameters[1].Value = item.P_name;

                            parameters[2].Value = item.P_type;
                            // The match is exact and case-sensitive: "int" and "bigint" are stored
                            // with length 4, while "INT" or any other type keeps its own P_Length.
                            if(item.P_type.Equals("int")||item.P_type.Equals("bigint"))
                                parameters[3].Value = 4;
                            else
                            parameters[3].Value = item.P_Length;
                            parameters[4].Value = item.P_Model;

                            // Runs on tTran, so each insert joins the shared transaction that the
                            // commit after the loop finalizes.
                            nResult = SQLHelper.ExecuteNonQuery(tTran, CommandType.StoredProcedure, P_PARAINPUT_INSERT, parameters);
                        }
                        tTran.Commit();
                    }
                    catch 
                    {
                        // A failure on any item rolls back every row already inserted in this
                        // batch.
                        tTran.Rollback();
                        return -1;
                    }
                }
            }
            return nResult;
        }

        /// <summary>
        /// Records, in one transaction, which table column supplies each output value of the
        /// function. It returns the last insert's row count, or -1 on failure or for an empty list.
        /// </summary>
        public static int InsertParaOutput(int nF_ID, IList<DBInfo> lsInfos)
        {
            int nResult = -1;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@f_id",SqlDbType.Int),
                new SqlParameter("@c_id",SqlDbType.Int),
                new SqlParameter("@p_name",SqlDbType.VarChar,50)
            };
            // The function ID is fixed for the whole batch; only the column ID and column name
            // change per item.
            parameters[0].Value = nF_ID;
            using (SqlConnection tConn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                tConn.Open();
                using (SqlTransaction tTran = tConn.BeginTransaction())
                {
                    try
                    {
                        foreach (DBInfo item in lsInfos)
                        {
                            parameters[1].Value = item.C_ID;
                            parameters[2].Value = item.Column;

                            nResult = SQLHelper.ExecuteNonQuery(tTran, CommandType.StoredProcedure, P_PARAOUTPUT_INSERT, parameters);
                        }
                        tTran.Commit();
                    }
                    catch 
                    {
                        tTran.Rollback();
                        return -1;
                    }
                }
            }
            return nResult;
        }
        /// <summary>
        /// 根据存储过程及输入类型获取动态SQL语句
        /// </summary>
        /// <param name="nProcType"></param>
        /// <param name="nInputType"></param>
        /// <returns></returns>
        public static string GetSQLMethod(int nProcType, int nInputType)
        {
            // strSQL is never null on return: a missing row and any exception both return an empty
            // string, and a found row returns column 0.
            string strSQL = null;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_pt_id",SqlDbType.Int,4),
                new SqlParameter("@v_tt_id",SqlDbType.Int,4)
            };
            parameters[0].Value = nProcType;
            parameters[1].Value = nInputType;
            try
            {
                using (SqlDataReader tReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_SQLHELP_SELECT, parameters))
                {
                    // Only the first matching row counts, so if several rows share the same
                    // procedure type and input type, the first one the procedure returns wins.
                    if (tReader.Read())
                    {
                        strSQL = tReader.GetString(0);
                    }
                    else
                        return "";
                }
            }
            catch 
            {
                return "";
            }
            return strSQL;
        }

        /// <summary>
        /// 函数参数集合的增加
        /// </summary>
        /// <param name="nF_ID"></param>
        /// <param name="lsInfos"></param>
        /// <returns></returns>
        public static int InsertFunctionPara(int nF_ID, IList<ParamterInfo> lsInfos)
        {
            // Inserts each function parameter as a type and a name in one transaction. It returns
            // the last insert's row count, -1 on failure, or -1 for an empty list.
            int nResult = -1; ;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@f_id",SqlDbType.Int),
                new SqlParameter("@p_type",SqlDbType.VarChar,50),
                new SqlParameter("@p_name",SqlDbType.VarChar,50)
            };
            parameters[0].Value = nF_ID;
            using (SqlConnection tConn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                tConn.Open();
                using (SqlTransaction tTran = tConn.BeginTransaction())
                {
                    try
                    {
                        foreach (ParamterInfo item in lsInfos)
                        {
                            parameters[1].Value = item.P_type;
                            // Strips the same prefixes as InsertParainput, with "@v_" checked
                            // before "@". For example, "@v_id" is saved as "id".
                            if (item.P_name.StartsWith("@v_"))
                                parameters[2].Value = item.P_name.Substring(3, item.P_name.Length - 3);
                            else if (item.P_name.StartsWith("@"))
                                parameters[2].Value = item.P_name.Substring(1, item.P_name.Length - 1);
                            else
                                parameters[2].Value = item.P_name;
                            // Each insert runs on tTran, so one failing item rolls back all
                            // earlier items in the batch.
                            nResult = SQLHelper.ExecuteNonQuery(tTran, CommandType.StoredProcedure, P_PPARAMTER_INSERT, parameters);
                        }
                        tTran.Commit();
                    }
                    catch 
                    {
                        tTran.Rollback();
                        return -1;
                    }
                }
            }
            return nResult;
        }

        /// <summary>
        /// 根据PK删除函数参数
        /// </summary>
        /// <param name="nF_ID"></param>
        /// <returns></returns>
        public static bool DeletePara(int nF_ID)
        {
            // Removes every parameter row of the function in one transaction.
            int nResult = -1;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@v_f_id",SqlDbType.Int,4)
            };
            parameters[0].Value = nF_ID;
            using(SqlConnection tConn=new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                tConn.Open();
                using (SqlTransaction tTran = tConn.BeginTransaction())
                {
                    try
                    {
                        nResult = SQLHelper.ExecuteNonQuery(tTran, CommandType.StoredProcedure, P_FUNCTION_DELETEPARA, parameters);
                        tTran.Commit();
                    }
                    catch 
                    {
                        tTran.Rollback();
                        return false;
                    }
                }
            }
            // Any non-negative count counts as success, so a function with no parameter rows
            // (count 0) still returns true; only an exception gives false.
            return nResult >= 0;
        }

        public static bool UpdateFunction(FunctionInfo finfo)
        {
            int nResult = -1;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@f_id",SqlDbType.Int,4),
                new SqlParameter("@f_level",SqlDbType.VarChar,50),
                new SqlParameter("@f_state",SqlDbType.Bit,1),
                new SqlParameter("@f_name",SqlDbType.VarChar,50),
                new SqlParameter("@f_type",SqlDbType.Int,4),
                new SqlParameter("@f_define",SqlDbType.VarChar,500),
                new SqlParameter("@f_returntype",SqlDbType.VarChar,50),
                new SqlParameter("@f_proctype",SqlDbType.Int,4),
                new SqlParameter("@f_inparatype",SqlDbType.Int,4),
                new SqlParameter("@f_outparatype",SqlDbType.Int,4),
                new SqlParameter("@f_sqlhelper",SqlDbType.VarChar,50),
            };
            // F_id is an input here, used to find the row, unlike the output @f_id in
            // InsertFunction.
            parameters[0].Value = finfo.F_id;
            parameters[1].Value = finfo.F_Level;
            parameters[2].Value = finfo.F_state;
            parameters[3].Value = finfo.F_name;
            parameters[4].Value = finfo.F_type;
            parameters[5].Value = finfo.F_define;
            parameters[6].Value = finfo.F_returntype;
            parameters[7].Value = finfo.F_proctype;
            // The -1 that GetFunctionByPK uses for NULL parameter types is sent back as -1, not as
            // NULL, if the FunctionInfo came from that method.
            parameters[8].Value = finfo.F_InParaType;
            parameters[9].Value = finfo.F_OutParaType;
            parameters[10].Value = finfo.F_SqlHelper;

            using (SqlConnection tConn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                tConn.Open();
                using (SqlTransaction tTran = tConn.BeginTransaction())
                {
                    try
                    {
                        nResult = SQLHelper.ExecuteNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_FUNCTION_UPDATE, parameters);
                        tTran.Commit();
                    }
                    catch 
                    {
                        tTran.Rollback();
                        return false;
                    }
                }
            }
            // True only when exactly one row was updated, so an ID with no matching row gives
            // false.
            return nResult == 1;
        }
    }
}
