/*
 * Loads model definitions for the code generator through stored procedures whose names are kept in
 * constants. GetModelByProject lists a project's models, each built from columns 0 to 2 of a
 * result row. GetFullModelbyID reads one model row and then attaches its own columns, sub-model
 * names and foreign-key columns, which it gets from three GenCodeDal queries keyed by the same id.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using CYSAREX.GenCode.Core;
using CYSAREX.GenCode.Model;

namespace CYSAREX.GenCode.DAL
{
    /// <summary>
    /// 生成模型相关的数据获取和操作
    /// </summary>
    public class GenModelDal
    {
        private const string P_MODEL_GETBYPROID = "P_Model_GetByProID";
        private  const  string  P_MODEL_MODELSELECTBYID = "P_Model_ModelSelectByID";
        public IList<ModelInfo> GetModelByProject(ProjectInfo info)
        {
            IList<ModelInfo> lTempModelInfo = new List<ModelInfo>();
            SqlParameter[] param =
 {
     new SqlParameter("@p_id", SqlDbType.Int, 4)
 };
  param[0].Value = info.PID;
            using ( SqlDataReader sqlDataReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure,P_MODEL_GETBYPROID,
                param))
            {
                while ( sqlDataReader.Read() )
                {
                    // ModelInfo is constructed from an int id and two strings, taken from columns
                    // 0, 1 and 2 in that order.
                    ModelInfo ModelInfo = new ModelInfo(sqlDataReader.GetInt32(0),sqlDataReader.GetString(1),sqlDataReader.GetString(2));
                    lTempModelInfo.Add(ModelInfo);
                }
            }
            return lTempModelInfo;
        }

        /// <summary>
        /// Never returns null: when no row matches, the default ModelInfo is kept and the three
        /// GenCodeDal lookups still run for the given id.
        /// </summary>
        public static  ModelInfo GetFullModelbyID(int modelid)
        {
            ModelInfo mi = new ModelInfo();
            SqlParameter[] param =
 {
     new SqlParameter("@v_m_id", SqlDbType.Int, 4)
 };
            param[0].Value = modelid;
            using ( SqlDataReader sqlDataReader = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure,P_MODEL_MODELSELECTBYID,
                param))
            {
                  if ( sqlDataReader.Read() )
                {
                     mi= new ModelInfo(sqlDataReader.GetInt32(0), sqlDataReader.GetString(1), sqlDataReader.GetString(2));
                  }
            }
            // These lookups run after the reader's using block ends, so each one is a separate
            // query against the given model id.
            GenCodeDal gd = new GenCodeDal();
            mi.self = gd.GetColumnsByMID(modelid);
            mi.submodel = gd.GetSModelName(modelid);
            mi.foreign = gd.GetFKColumnsByMID(modelid);

            return mi;
        }

        
        private void FillSelfColumn()
        {
            
        }

        private void FillForColumn()
        {
        }
        private void FillModel()
        {
      
        }

       



    }
}
