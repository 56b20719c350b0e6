/*
 * Shows generated model classes. Table columns with naming rules give SQL Server or Access model
 * code, while GenModeCode builds code from a ModelInfo instead. Every method only chooses the
 * generator and hands it to the inherited ShowCode.
 */
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// Model层代码
    /// </summary>
    public class Model : CodeBox
    {
        /// <summary>
        /// SQLServer表的Model
        /// </summary>
        public void GenSqlServerModelCode(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new GenSqlServerModel(dbinfos, nc));
        }

        /// <summary>
        /// Access表的Model
        /// </summary>
        public void GenAccessModelCode(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new GenAccessModel(dbinfos, nc));
        }

        /// <summary>
        /// 关联模型：含子模型
        /// </summary>
        public void GenModeCode(ModelInfo model)
        {
            ShowCode(new GenPSModel(model));
        }
    }
}
