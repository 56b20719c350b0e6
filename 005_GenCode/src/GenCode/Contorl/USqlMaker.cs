/*
 * Shows SQL for a table's columns. For SQL Server, a generator produces stored procedures through
 * the inherited ShowCode. For Access, four statements (insert, update, delete and select by
 * primary key) are built directly as text and joined with line breaks.
 */
using System;
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// SQL语句与存储过程
    /// </summary>
    public class USqlMaker : CodeBox
    {
        /// <summary>
        /// SQLServer表的存储过程
        /// </summary>
        public void GenSqlServerSQL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(new GenServerSQL(dbinfos, nc));
        }

        /// <summary>
        /// Access表的SQL语句
        /// </summary>
        public void GenAccessSQL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            ShowCode(SqlMaker.Sql_of_insert(dbinfos) + Environment.NewLine
                + SqlMaker.Sql_of_update(dbinfos) + Environment.NewLine
                + SqlMaker.Sql_of_delete(dbinfos) + Environment.NewLine
                + SqlMaker.Sql_of_select_by_pk(dbinfos));
        }
    }
}
