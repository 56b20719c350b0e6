/*
 * Caches the type-mapping table in a static field and looks up a named column of the row whose
 * first column matches a database type.
 */
using System;
using System.Data;
using CYSAREX.GenCode.Model;
namespace CYSAREX.GenCode.CenterControl.Rule
{
    public class GenTable
    {
        static DataTable dtgender = null;
        /// <summary>
        /// Must run before either GetPara overload, because both read dtgender.Rows and would throw
        /// on a null table.
        /// </summary>
        public static void SysBeginRun()
        {
            dtgender = GenReader.GetGenTable();
        }
        public static string GetPara(DBInfo db, string Column)
        {
            string strType = db.Type;
            foreach (DataRow row in dtgender.Rows)
            {
                if (row[0].ToString() == strType)
                    return row[Column].ToString();
            }
            return "Unknown";
        }
        public static string GetPara(string strType, string Column)
        {
            foreach (DataRow row in dtgender.Rows)
            {
                if (row[0].ToString() == strType)
                    return row[Column].ToString();
            }
            // Unlike the DBInfo overload, which returns Unknown, this overload throws on a miss.
            throw new Exception("unknow type");
        }
    }
}
