/*
 * Shows generated business-layer code for a list of table columns: each method builds a SQL Server
 * or Access generator from the columns and naming rules and hands it to the inherited ShowCode,
 * which writes and displays the output.
 */
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// BLL层代码
    /// </summary>
    public class BLL : CodeBox
    {
        /// <summary>
        /// SQLServer表的BLL
        /// </summary>
        public void GenSqlServerBLL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new GenBll(dbinfos, nc));
        }

        /// <summary>
        /// Access表的BLL
        /// </summary>
        public void GenAccessBLL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new CYSAREX.GenCode.CenterControl.Gen.GenAccessBLL(dbinfos, nc));
        }
    }
}
