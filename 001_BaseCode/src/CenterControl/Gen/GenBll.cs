/*
 * Generates a business-layer C# class that forwards calls to a data-access object, and writes it
 * to a fixed output file. Init records the first primary-key column, and the type of that column
 * becomes the parameter type of GetInfoByPK. Makethefile writes the using lines, the model and
 * IDAL namespace imports, a static dal field obtained from DALFactory.DataAccess, and five
 * one-line pass-through methods, then flushes and closes the writer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.Model;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenBll : Output
    {

        DBInfo mainDBinfo = null;
        NameContorl nc;
        IList<DBInfo> DBInfos;
        ClassWriter cw;
        string _filename = "GensqlserverBLL_MyFileName.lxf";
        IList<DBInfo> _dbinfos;
        DataTable dtgender;

        string maintable = string.Empty, maintype = string.Empty, maincolumn = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbinfos">数据库列表信息</param>
        /// <param name="nc">名称管理器，对类名进行管理</param>
        public GenBll(IList<DBInfo> dbinfos, NameContorl nc)
        {
            this._dbinfos = dbinfos;
            this.nc = nc;//构造
            DBInfos = dbinfos;
            Init();
            cw = new ClassWriter(this._filename);//初始化类文件
        }

        /// <summary>
        /// Records the table, type and name of the first primary-key column. If no column is
        /// flagged, all three stay empty.
        /// </summary>
        private void Init()
        {
            dtgender = GenReader.GetGenTable();
            mainDBinfo = new DBInfo();
            maintable = string.Empty;
            maintype = string.Empty;
            maincolumn = string.Empty;
            foreach (DBInfo info in _dbinfos)
            {
                if (info.PrimaryKey)
                {
                    maintable = info.Tablename;
                    maintype = info.Type;
                    maincolumn = info.Column;
                    mainDBinfo = info;
                    break;
                }
            }
        }
        /// <summary>
        /// 生成Bll
        /// </summary>
        public void Makethefile()
        {
            cw.WriteFullLine("using System;");
            cw.WriteFullLine("using System.Data;");
            cw.WriteFullLine("using System.Collections.Generic;");
            cw.WriteFullLine();
            cw.WriteFullLine("using " + nc.SpcModel + ";");
            cw.WriteFullLine("using " + nc.SpcIDAL + ";");
            cw.WriteStartFunction("namespace " + nc.SpcBLL);
            cw.WriteStartFunction("public class " + nc.CMBLL);
            // The factory method name is "Create" plus the interface name. For example, nc.CMIDAL
            // "IUser" produces "private static readonly IUser dal =
            // DALFactory.DataAccess.CreateIUser();".
            cw.WriteFullLine(string.Format("private static readonly {0} dal = DALFactory.DataAccess.{1}();", nc.CMIDAL, "Create" + nc.CMIDAL));
            //插入
            cw.WriteStartFunction(string.Format(" public void Insert({0} info)",nc.CMModel));
            cw.WriteFullLine("dal.Insert(info);");
            cw.WriteFinishFunction();

            //更新
            cw.WriteStartFunction(string.Format(" public void Update({0} info)", nc.CMModel));
            cw.WriteFullLine("dal.Update(info);");
            cw.WriteFinishFunction();

            //删除
            cw.WriteStartFunction(string.Format(" public void Delete({0} info)", nc.CMModel));
            cw.WriteFullLine("dal.Delete(info);");
            cw.WriteFinishFunction();

            //查询单个
            cw.WriteStartFunction(string.Format(" public {0} GetInfoByPK({1} id)", nc.CMModel,NameManage.GetPara(maintype,"cstype")));
            cw.WriteFullLine("return dal.GetInfoByPK(id);");
            cw.WriteFinishFunction();

            //查询所有
            cw.WriteStartFunction(string.Format(" public IList<{0}> GetAllInfo()",nc.CMModel));
            cw.WriteFullLine("return dal.GetAllInfo();");
            cw.WriteFinishFunction();

            // Closes the class and then the namespace, matching the two WriteStartFunction calls
            // at the top.
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.Flush();//保存文件
            cw.Close();//关闭文件保存
        }
        /// <summary>
        /// Reads back the file this class writes to.
        /// </summary>
        public string Readthefile(string filename)
        {
            ClassReader cr = new ClassReader(_filename);
            return cr.ReadAll();
        }

    }
}
