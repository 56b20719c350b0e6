/*
 * Reads, adds, renames and deletes DAL records for a project through stored procedures, all on the
 * SQLHelper.CONN_STRING_DTC_INV connection string. Each method builds its own SqlParameter array,
 * runs one procedure through SQLHelper and, for reads, maps result columns by position: 0 is the
 * DAL id, 1 its name and 2 the project id. GetFullDalByPK chains the single-row lookup with
 * GetAllFunctionByDal, which in turn asks GenFunctionDal for every function of that DAL. The class
 * holds no fields, so calls share no state and need no particular order.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYSAREX.GenCode.Core;
using CYSAREX.GenCode.Model;

namespace CYSAREX.GenCode.DAL
{
    public class GenDalDal
    {
        /// <summary>
        /// Returns the rows of P_DAL_GetByProID as a DataView for binding. GetAllDalByPID calls the
        /// same procedure but returns typed objects.
        /// </summary>
        public DataView GetAllDalByProject(ProjectInfo info)
        {
            SqlParameter[] param =
 {
     new SqlParameter("@p_id", SqlDbType.Int, 4)
 };
            param[0].Value = info.PID;
            return SQLHelper.ExecuteDataTable(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure,"P_DAL_GetByProID",
                param).DefaultView;
            
        }

        /// <summary>
        /// Returns an empty list, not null, when the project has no DAL rows.
        /// </summary>
        public IList<DalInfo> GetAllDalByPID(int nProjectID)
        {
            IList<DalInfo> lTempDalInfo = new List<DalInfo>();
            SqlParameter[] param =
 {
     new SqlParameter("@p_id", SqlDbType.Int, 4)
 };
            
            param[0].Value = nProjectID;
            using ( SqlDataReader sqlDataReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure,"P_DAL_GetByProID",
                param))
            {
                while ( sqlDataReader.Read() )
                {
                    DalInfo dalInfo = new DalInfo();
                    // Column positions must match the procedure's select order; a NULL name makes
                    // GetString throw instead of yielding null.
                    dalInfo.D_id = sqlDataReader.GetInt32(0);
                    dalInfo.D_name = sqlDataReader.GetString(1);
                    dalInfo.P_id = sqlDataReader.GetInt32(2);
                    lTempDalInfo.Add(dalInfo);
                }
            }
            return lTempDalInfo;
        }

        /// <summary>
        /// Each result row carries only a function id in column 0. The full FunctionInfo is fetched
        /// separately, so a DAL with 5 functions costs 1 list query plus 5 GenFunctionDal lookups,
        /// all issued while this reader is still open.
        /// </summary>
        public static IList<FunctionInfo> GetAllFunctionByDal(DalInfo info)
        {
            IList<FunctionInfo> lTempFunctionInfo = new List<FunctionInfo>();
            SqlParameter[] param =
 {
     new SqlParameter("@d_id", SqlDbType.Int, 4)
 };
            param[0].Value = info.D_id;
            using ( SqlDataReader sqlDataReader =
                SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, "P_DAL_GetFunctionByDalID",
                    param) )
            {
                while ( sqlDataReader.Read() )
                {
                    int functionid = sqlDataReader.GetInt32(0);
                    FunctionInfo functionInfo = GenFunctionDal.GetFunctionAllInfoByPK(functionid);
                    lTempFunctionInfo.Add(functionInfo);
                }
            }
            return lTempFunctionInfo;
        }

        /// <summary>
        /// Reads at most the first row and returns null when no DAL has this id, so callers must
        /// check for null.
        /// </summary>
        public static  DalInfo GetDalByPK(int d_id)
        {
            DalInfo dalInfo = null;
            SqlParameter[] param =
 {
     new SqlParameter("@d_id", SqlDbType.Int, 4)
 };
            param[0].Value = d_id;
            using ( SqlDataReader sqlDataReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure,"P_DAL_GetDalByPK",
                param))
            {
                  if ( sqlDataReader.Read() )
                  {
                      dalInfo = new DalInfo();
                      dalInfo.D_id = sqlDataReader.GetInt32(0);
                      dalInfo.D_name = sqlDataReader.GetString(1);
                      dalInfo.P_id = sqlDataReader.GetInt32(2);
                  }
            }
            return dalInfo;
        }

        /// <summary>
        /// Same lookup as GetDalByPK, but also fills Functions. When the id is not found it returns
        /// null and no function query runs.
        /// </summary>
        public static DalInfo GetFullDalByPK(int d_id)
        {
            DalInfo dalInfo = null;
            SqlParameter[] param =
 {
     new SqlParameter("@d_id", SqlDbType.Int, 4)
 };
            param[0].Value = d_id;
            using (SqlDataReader sqlDataReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, "P_DAL_GetDalByPK",
                param))
            {
                if (sqlDataReader.Read())
                {
                    dalInfo = new DalInfo();
                    dalInfo.D_id = sqlDataReader.GetInt32(0);
                    dalInfo.D_name = sqlDataReader.GetString(1);
                    dalInfo.P_id = sqlDataReader.GetInt32(2);
                    // Runs while this method's reader is still open, so the nested function
                    // queries overlap with it.
                    dalInfo.Functions = GetAllFunctionByDal(dalInfo);
                }
            }
            return dalInfo;
        }

        public static int InsertDal(DalInfo dalinfo)
        {
            SqlParameter[] param =
 {
     new SqlParameter("@d_id", SqlDbType.Int, 4),
     new SqlParameter("@d_name", SqlDbType.VarChar, 50),
     new SqlParameter("@p_id", SqlDbType.VarChar, 50)
 };
            // The id is output only, so no value is set for it before the call; the (int) cast
            // below throws if the procedure leaves it as DBNull.
            param[0].Direction = ParameterDirection.Output;
            param[1].Value = dalinfo.D_name;
            param[2].Value = dalinfo.P_id;
            SQLHelper.ExecuteNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, "P_DAL_Insert", param);

            return (int)param[0].Value;
        }

        /// <summary>
        /// Deletes inside an explicit transaction on its own connection. Any exception rolls back
        /// and yields false. Otherwise the result is true only when exactly one row was reported as
        /// affected.
        /// </summary>
        public static bool DeleteDAL(int d_id)
        {
            int ret = -1;
            SqlParameter[] param =
 {
     new SqlParameter("@v_d_id", SqlDbType.Int, 4)
 };
            param[0].Value = d_id;

            using (SqlConnection conn = new SqlConnection(SQLHelper.CONN_STRING_DTC_INV))
            {
                conn.Open();
                using (SqlTransaction trn = conn.BeginTransaction())
                {
                    try
                    {
                        // The transaction overload passes trn, so the delete runs on this
                        // connection and can be rolled back.
                        ret = SQLHelper.ExecuteNonQuery(trn, CommandType.StoredProcedure, "P_DAL_Delete", param);
                        trn.Commit();
                    }
                    catch
                    {
                        trn.Rollback();
                        return false;
                    }
                }
            }
            // A reported count of 0 (id not found) or 2 both give false, even though the
            // transaction was committed.
            return (ret == 1);
        }

        /// <summary>
        /// Renames a DAL and returns ExecuteNonQuery's affected-row count unchanged; callers decide
        /// what 0 means.
        /// </summary>
        public static int UpdateDAL(int d_id, string d_name)
        {
            SqlParameter[] param =
 {
     new SqlParameter("@v_d_id", SqlDbType.Int, 4),
     new SqlParameter("@v_d_name", SqlDbType.VarChar, 50)
 };
            param[0].Value = d_id;
            param[1].Value = d_name;


            return SQLHelper.ExecuteNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, "P_DAL_Update", param);
        }


    }
}
