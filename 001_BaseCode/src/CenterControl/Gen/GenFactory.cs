/*
 * Generates the source of a factory class whose static Create method picks the data-access
 * implementation at run time. The generated code reads the "WebDAL" app setting as an assembly
 * name, loads that assembly by reflection, creates the DAL class inside it by full name, and casts
 * the result to the IDAL interface type. Init records the first primary-key column as GenDAL does,
 * but Makethefile takes its names only from NameContorl.
 */
using System;
using System.Reflection;
using System.Configuration;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.Model;
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.CenterControl.Rule;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenFactory : Output
    {
        private NameContorl nc;
        private ClassWriter cw;
        string maintable = String.Empty;
        string maintype = String.Empty;
        string maincolumn = String.Empty;
        DBInfo mainDBinfo;
        /// <summary>
        /// Default output file, also used by Readthefile when it is given an empty name.
        /// </summary>
        private string _filename = "GenFactory.lxf";
        private string _tablename = String.Empty;
        private IList<DBInfo> _dbinfos;

        public GenFactory(IList<DBInfo> dbinfos, NameContorl nc)
        {
            this.nc = nc;
            _dbinfos = dbinfos;
            this.Init();
            cw = new ClassWriter(_filename);
        }

        
        /// <summary>
        /// Takes the first column marked as a primary key, and leaves the fields empty with a fresh
        /// DBInfo when none is marked.
        /// </summary>
        private void Init()
        {
            this.mainDBinfo = new DBInfo();
            //获取主键文件
            this.maintable = String.Empty;
            this.maintype = String.Empty;
            this.maincolumn = String.Empty;

            foreach (DBInfo dbinfo in _dbinfos)
            {
                if (dbinfo.PrimaryKey)
                {
                    this.maintable = dbinfo.Tablename;
                    this.maintype = dbinfo.Type;
                    this.maincolumn = dbinfo.Column;
                    this.mainDBinfo = dbinfo;
                    break;
                }
            }
        }

        #region 抽象
        public void Makethefile()
        {
            cw.WriteFullLine("using System;");
            cw.WriteFullLine("using System.Reflection;");
            cw.WriteFullLine("using System.Configuration;");
            cw.WriteFullLine("using "+nc.SpcIDAL+";");
            cw.WriteStartFunction("namespace " + nc.SpcFactory);
            cw.WriteStartFunction("public class "+nc.CMFactory);
            // Builds the signature public static <IDAL type> Create() from three pieces.
            cw.WriteStartFunction_Begin("public static");
            cw.AppendExpression(nc.CMIDAL);
            cw.AppendExpression("Create()");
            cw.WriteStartFunction_End();
            cw.AppendComment("获取数据访问层实现类的路径");
            cw.WriteFullLine("string path = System.Web.Configuration.WebConfigurationManager.AppSettings[\"WebDAL\"];");
            // The full type name is the assembly name plus "." and the DAL class. For example,
            // assembly Web.DAL and class UserDAL give Web.DAL.UserDAL.
            cw.WriteFullLine(string.Format("string className = path + \".{0}\";",nc.CMSQLServerDAL));
            cw.AppendComment("创建数据访问层实现类的实例");
            cw.WriteFullLine(string.Format("return ({0})Assembly.Load(path).CreateInstance(className);",nc.CMIDAL));

            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            // Closes Create, the class and the namespace in that order, then flushes and closes
            // the writer.
            cw.WriteFinishFunction();
            cw.Flush();
            cw.Close();
        }

        /// <summary>
        /// Reads the whole file through ClassReader, falling back to _filename when the name is
        /// empty.
        /// </summary>
        public string Readthefile(string filename)
        {
            

            return new ClassReader(filename.Length == 0 ? _filename : filename).ReadAll();
        }
        #endregion

    }
}
