/*
 * Generates the text of a C# business-layer class. Makethefile writes using directives, a
 * namespace and a class named from the NameContorl, then a static dal field and a factory method
 * that loads a data-access type by reflection. The constructor runs Init before it opens the
 * ClassWriter on _filename. Init loads the type table and finds the first primary-key column, so
 * constructing an instance already needs the database behind GenReader. Makethefile closes the
 * writer at its end, and Readthefile reads the produced text back from disk.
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
    public class GenAccessFactory : Output
    {

        NameContorl nc;

        IList<DBInfo> DBInfos;

        ClassWriter cw;
        IList<DBInfo> _dbinfos;
        /// <summary>
        /// Stays a fresh empty DBInfo when no column is flagged as primary key; otherwise it refers
        /// to that column's own entry.
        /// </summary>
        DBInfo mainDBinfo = null;
        String _filename = "GenAccessFactory_MyFileName.lxf";

        DataTable dtgender = null;
        String maintable = string.Empty;
        String maintype = string.Empty;
        String maincolumn = string.Empty;

        public GenAccessFactory(IList<DBInfo> dbinfos, NameContorl nc)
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
                // Only the first primary-key column is kept, and the break stops later key columns
                // of a composite key from overwriting it.
                if (info.PrimaryKey)
                {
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
            cw.WriteFullLine("using System.Data;");
            cw.WriteFullLine("using System.Collections.Generic;");
            cw.WriteFullLine("using System.Reflection;");
            cw.WriteFullLine();
            cw.WriteFullLine("using "+ nc.SpcModel+";");
            cw.WriteFullLine("using "+ nc.SpcIDAL+";");

            cw.WriteStartFunction("namespace " + nc.SpcBLL);
            cw.WriteStartFunction("public class " + nc.CMBLL);
            cw.WriteFullLine(string.Format("private static readonly {0} dal = DALFactory.DataAccess.{1}();",
                nc.CMIDAL, "Create" + nc.CMIDAL));
            cw.WriteStartFunction(string.Format("public static {0}.{1} Create{1}()", nc.SpcIDAL, nc.CMIDAL));
            // The emitted method reads the WebDAL app setting as an assembly name and builds the
            // type name from it. For a setting of Shop.SqlDAL and an access class GoodsAccess, it
            // creates Shop.SqlDAL.GoodsAccess.
            cw.WriteFullLine("string path = System.Web.Configuration.WebConfigurationManager.AppSettings[\"WebDAL\"];");
            cw.WriteFullLine(string.Format("string className = path + \".{0}\";", nc.CMAccessDAL));
            cw.WriteFullLine(string.Format("return ({0}.{1})Assembly.Load(path).CreateInstance(className);", nc.SpcIDAL,nc.CMIDAL));
            // These three finish calls pair with the three WriteStartFunction calls above and
            // close the method, the class and the namespace in reverse order.
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.Flush();
            cw.Close();
        }

        public String Readthefile(String filename)
        {
            // An empty argument falls back to the file this instance writes; a null argument
            // throws on the Length check.
            ClassReader cr = new ClassReader(filename.Length == 0 ? this._filename : filename);
            return cr.ReadAll();
        }
    }
}
