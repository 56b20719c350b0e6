/*
 * Shows generated factory-layer code for a table's columns: each method builds the SQL Server or
 * Access factory generator with the naming rules and passes it to the inherited ShowCode, which
 * writes it and displays the result.
 */
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// 工厂层代码
    /// </summary>
    public class Factory : CodeBox
    {
        /// <summary>
        /// SQLServer表的工厂
        /// </summary>
        public void GenSqlServerFactory(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new GenFactory(dbinfos, nc));
        }

        /// <summary>
        /// Access表的工厂
        /// </summary>
        public void GenAccessFactory(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new CYSAREX.GenCode.CenterControl.Gen.GenAccessFactory(dbinfos, nc));
        }
    }
}
