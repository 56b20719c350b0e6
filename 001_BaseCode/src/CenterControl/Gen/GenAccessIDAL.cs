/*
 * Generates the text of a C# data-access interface for the model type named by the NameContorl. It
 * declares insert, update, delete, single-row lookup by key and list-all methods. The constructor
 * runs Init, which reads the type table and records the first primary-key column, and only then
 * opens the ClassWriter. Makethefile relies on that recorded type for the key parameter and closes
 * the writer when done.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.CenterControl.Tools;
using CYSAREX.GenCode.CenterControl.IO;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenAccessIDAL : Output
    {
        NameContorl nc;

        IList<DBInfo> DBInfos;

        ClassWriter cw;
        IList<DBInfo> _dbinfos;
        DBInfo mainDBinfo = null;
        String _filename= "GenAccessIDAL_MyFileName.lxf";

        DataTable dtgender = null;

        String maintable = string.Empty;
        String maintype = string.Empty;
        String maincolumn = string.Empty;

        public GenAccessIDAL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            this._dbinfos = dbinfos;
            this.nc = nc;
            this.DBInfos = dbinfos;
            this.Init();
            cw = new ClassWriter(_filename);

        }

        private void Init()
        {
            this.dtgender = GenReader.GetGenTable();
            this.mainDBinfo = new DBInfo();
            maintable = string.Empty;
            maintype = string.Empty;
            maincolumn = string.Empty;


            //寻找关键字段
            foreach (DBInfo info in this._dbinfos)
            {
                if (info.PrimaryKey)
                {
                    // maintype feeds the GetInfoByPK parameter type, so the first primary-key
                    // column decides that type even when the key is composite.
                    maintable = info.Tablename;
                    maintype = info.Type;
                    maincolumn = info.Column;
                    this.mainDBinfo = info;
                    break;
                }
            }

        }

        public void Makethefile()
        {
            cw.WriteFullLine("using System;");
            cw.WriteFullLine("using System.Collections.Generic;");
            cw.WriteFullLine("using " + nc.SpcModel + ";");
            cw.WriteStartFunction("namespace " + nc.SpcIDAL);
            cw.WriteStartFunction("public interface " + nc.CMIDAL);
            cw.WriteFullLine(string.Format("void Insert ({0} info);", nc.CMModel));
            cw.WriteFullLine(string.Format("void Update ({0} info);", nc.CMModel));
            cw.WriteFullLine(string.Format("void Delete ({0} info);", nc.CMModel));
            // The key's database type is mapped to a C# type through the cstype column of the type
            // table. A key whose type maps to int yields a declaration ending in GetInfoByPK (int
            // id);.
            cw.WriteFullLine(string.Format("{0} GetInfoByPK ({1} id);", nc.CMModel, NameManage.GetPara(this.maintype, "cstype")));
            cw.WriteFullLine(string.Format("IList<{0}> GetAllInfo ();", nc.CMModel));
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.Flush();
            cw.Close();
        }

        public String Readthefile(String filename)
        {
            // An empty name reads this generator's own output file.
            ClassReader cr = new ClassReader(filename.Length == 0 ? this._filename : filename);
            return cr.ReadAll();
        }
    }
}
