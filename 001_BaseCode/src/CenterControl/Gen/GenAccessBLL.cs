/*
 * Generates the source of a business-logic class and writes it to a fixed file name. The class
 * forwards insert, update, delete, lookup-by-key and list-all calls to a data-access object. The
 * constructor finds the primary-key column before it opens the output file, so the key's C# type
 * is known when Makethefile writes the lookup method. Makethefile writes the whole class and then
 * closes the writer, so each instance produces its file only once. Readthefile reads a generated
 * file back as text.
 */
using System;
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.Tools;
using System.Data;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl.IO;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenAccessBLL : Interface.Output
    {
        NameContorl nc;
        IList<DBInfo> DBInfos;
        ClassWriter cw;

        public GenAccessBLL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            _dbinfos = dbinfos;
            this.nc = nc;
            DBInfos = dbinfos;
            Init();
            // Opening the writer here creates or truncates the output file as soon as the object
            // is built, before any text is generated.
            cw = new ClassWriter(_filename);
        }
        /// <summary>
        /// 信息表
        /// </summary>
        private IList<DBInfo> _dbinfos;
        /// <summary>
        /// 参数
        /// </summary>
        private DataTable dtgender;
        /// <summary>
        /// 住表格名
        /// </summary>
        private string maintable = string.Empty;
        /// <summary>
        /// 主键类型
        /// </summary>
        private string maintype = string.Empty;

        private string maincolumn = string.Empty;

        /// <summary>
        /// 主键表
        /// </summary>
        private DBInfo mainDBinfo = null;
        /// <summary>
        /// 文件名
        /// </summary>
        private string _filename = "GenAccessBLL_MyFileName.lxf";
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            dtgender = GenReader.GetGenTable();
            mainDBinfo = new DBInfo();
            maintable = string.Empty;
            maintype = string.Empty;
            maincolumn = string.Empty;
            // Only the first column flagged as a primary key is used. With no such column,
            // mainDBinfo stays a blank DBInfo and the three main strings stay empty.
            foreach (DBInfo dbinfo in _dbinfos)
            {
                if (dbinfo.PrimaryKey)
                {
                    maintable = dbinfo.Tablename;
                    maintype = dbinfo.Type;
                    maincolumn = dbinfo.Column;
                    mainDBinfo = dbinfo;
                    break;
                }
            }
        }
        public void Makethefile()
        {
            cw.WriteFullLine("using System;");
            cw.WriteFullLine("using System.Data;");
            cw.WriteFullLine("using System.Collections.Generic;");
            cw.WriteFullLine();
            cw.WriteFullLine("using " + nc.SpcModel + ";");
            cw.WriteFullLine("using " + nc.SpcIDAL + ";");
            cw.WriteStartFunction("namespace " +nc.SpcBLL);
            cw.WriteStartFunction("public class " + nc.CMBLL);
            // The generated class holds one shared data-access instance from a factory method
            // named "Create" plus the CMIDAL name. With CMIDAL "IX", this line calls
            // DALFactory.DataAccess.CreateIX().
            cw.WriteFullLine(string.Format("private static readonly {0} dal = DALFactory.DataAccess.{1}();", nc.CMIDAL, "Create" + nc.CMIDAL));            
            cw.WriteStartFunction(string.Format(" public void Insert({0} info)",nc.CMModel));
            cw.WriteFullLine("dal.Insert(info);");
            cw.WriteFinishFunction();
            cw.WriteStartFunction(string.Format(" public void Update({0} info)", nc.CMModel));
            cw.WriteFullLine("dal.Update(info);");
            cw.WriteFinishFunction();
            cw.WriteStartFunction(string.Format(" public void Delete({0} info)", nc.CMModel));
            cw.WriteFullLine("dal.Delete(info);");
            cw.WriteFinishFunction();
            // The key parameter type is the cstype column of the para row that matches the key
            // column's database type. It comes out as "Unknown" if no row matches or
            // NameManage.FillTable has not run.
            cw.WriteStartFunction(string.Format(" public {0} GetInfoByPK({1} id)", nc.CMModel,NameManage.GetPara(mainDBinfo,"cstype")));
            cw.WriteFullLine("return dal.GetInfoByPK(id);");
            cw.WriteFinishFunction();
            cw.WriteStartFunction(string.Format(" public IList<{0}> GetAllInfo()",nc.CMModel));
            cw.WriteFullLine("return dal.GetAllInfo();");
            cw.WriteFinishFunction();
            // These two closers end the class and namespace blocks opened at the top, which brings
            // the indentation back to zero.
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();

            cw.Flush();
            // After Close the writer takes no more writes, so a second Makethefile call on the
            // same instance fails.
            cw.Close();
           

        }
        public string Readthefile(string filename)
        {
            // An empty name falls back to the default output file that this class writes.
            ClassReader cr = new ClassReader(filename.Length == 0 ? _filename : filename);
          return  cr.ReadAll();  
        }
    }
}
