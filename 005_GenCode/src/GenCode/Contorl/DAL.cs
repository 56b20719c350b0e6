/*
 * Shows generated data-access code. Table columns with naming rules give SQL Server or Access DAL
 * code, while GenDal builds code from a DalInfo description instead. All three only choose the
 * generator and pass it to the inherited ShowCode.
 */
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// DAL层代码
    /// </summary>
    public class DAL : CodeBox
    {
        /// <summary>
        /// SQLServer表的DAL
        /// </summary>
        public void GenSqlserverDal(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new GenDAL(dbinfos, nc));
        }

        /// <summary>
        /// Access表的DAL
        /// </summary>
        public void GenAccessDal(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new GenAccessDAL(dbinfos, nc));
        }

        /// <summary>
        /// 项目中定义的DAL类及其函数
        /// </summary>
        public void GenDal(DalInfo dal)
        {
            ShowCode(new GenSuperDal(dal));
        }
    }
}
