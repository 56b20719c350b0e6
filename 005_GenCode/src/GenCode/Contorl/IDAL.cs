/*
 * Builds an IDAL-layer code generator from table descriptions and naming rules, for either SQL
 * Server or Access tables, and hands it to the inherited ShowCode.
 */
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// IDAL层代码
    /// </summary>
    public class IDAL : CodeBox
    {
        /// <summary>
        /// SQLServer表的IDAL
        /// </summary>
        public void GenSqlServerIDAL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new GenIDAL(dbinfos, nc));
        }

        /// <summary>
        /// Access表的IDAL
        /// </summary>
        public void GenAccessIDAL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            // The generator's name is fully qualified because the bare name would resolve to this
            // method.
            ShowCode(new CYSAREX.GenCode.CenterControl.Gen.GenAccessIDAL(dbinfos, nc));
        }
    }
}
