using System.Data;
using System.Collections.Generic;
using CYSAREX.GenCode.Model;
using System.Data.SqlClient;
using System.Collections;

namespace CYSAREX.GenCode.DBControl
{
      /// <summary>
      /// Every member takes the DBsetting as a parameter, so the interface holds no connection
      /// state. Implementations are chosen through DBControlFactory.CreateNewDBC by a type string.
      /// </summary>
      public interface IDBContorl
    {
         /// <summary>
        /// 检查数据库连接是否可用
        /// </summary>
        /// <returns></returns>
        bool CheckConnectionString(DBsetting mysetting);

        /// <summary>
        /// 取得数据库连接字符串
        /// </summary>
        /// <returns></returns>
        string GetConnectionString(DBsetting mysetting);

        /// <summary>
        /// 获取所有数据库结构
        /// </summary>
        /// <returns></returns>
        IList<DBInfo> GetAllDBInfos(DBsetting mysetting);

        /// <summary>
        /// 获取所有库名
        /// </summary>
        /// <returns></returns>
        DataTable GetAllDBS(DBsetting mysetting);

        /// <summary>
        /// 取得该数据库下的所有表
        /// </summary>
        /// <returns></returns>
        DataTable GetAllTables(DBsetting mysetting);

    }
}
