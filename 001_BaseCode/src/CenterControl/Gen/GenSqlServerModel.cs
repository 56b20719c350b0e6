/*
 * Writes a C# entity class for the given columns to its own output file, using the same
 * construction as the access-model generator. The constructor stores the columns, runs Init and
 * opens the ClassWriter. Makethefile then emits a using line, a namespace and a class containing
 * an empty constructor, a constructor with one parameter per column, private fields and get/set
 * properties. nc.IsExt selects the "ncstype" type lookup instead of "cstype" for every emitted
 * type. The writer is flushed and closed at the end of Makethefile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.CenterControl.Tools;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenSqlServerModel : Output
    {
        DBInfo mainDBinfo = null;
        NameContorl nc;
        IList<DBInfo> DBInfos;
        ClassWriter cw;
        /// <summary>
        /// Fixed output file for this generator. Readthefile uses it when no name is given.
        /// </summary>
        string _filename = "GenServerModel_MyFileName.lxf";
        IList<DBInfo> _dbinfos;
        DataTable dtgender;

        /// <summary>
        /// Set by Init from the first primary-key column. They remain empty when there is none.
        /// </summary>
        string maintable = string.Empty, maintype = string.Empty, maincolumn = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbinfos">数据库列表信息</param>
        /// <param name="nc">名称管理器，对类名进行管理</param>
        public GenSqlServerModel(IList<DBInfo> dbinfos, NameContorl nc)
        {
            this._dbinfos = dbinfos;
            this.nc = nc;//构造
            DBInfos = dbinfos;
            // Init enumerates _dbinfos, so it must run after that field is assigned.
            Init();
            cw = new ClassWriter(this._filename);//初始化类文件
        }
        /// <summary>
        /// Clears the previous values and then keeps only the first column marked PrimaryKey. The
        /// break stops the scan at the first match.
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
        /// 生成服务器实体文件
        /// </summary>
        public void Makethefile()
        {

            cw.WriteFullLine("using System;");//头信息
            cw.WriteStartFunction("namespace " + nc.SpcModel);//namespace
            cw.WriteStartFunction("public class " + nc.CMModel);//类信息
            // Both branches call the same four steps in the same order. The branch only changes
            // which type key NameManage.GetPara receives.
            if (nc.IsExt)//判断是否是拓展索引 如果为真
            {
                Make_Construct();
                Make_Construct_1_Ex();
                Make_Pro_Ex();
                Make_Member_Ex(); ;
                
            }
            else//如果为假
            {
                Make_Construct();//生成构造函数
                Make_Construct_1();
                Make_Pro();//生成属性
                Make_Member();
                
            }
            // Closes the class and then the namespace, matching the two WriteStartFunction calls
            // above.
            cw.WriteFinishFunction();

            cw.WriteFinishFunction();
            cw.Flush();//保存文件
            cw.Close();//关闭文件保存
        }
        public string Readthefile(string filename)
        {
            // An empty name means this generator's default file. A null name throws on .Length.
            ClassReader cr = new ClassReader(filename.Length == 0 ? _filename : filename);
            return cr.ReadAll();
        }
        /// <summary>
        /// 生成构造函数
        /// </summary>
        void Make_Construct()
        {
            cw.AppendComment("构造方法");
            cw.WriteStartFunction_Begin("public");
            cw.AppendExpression(nc.CMModel);
            cw.Write("()");
            cw.WriteStartFunction_End();
            cw.WriteFinishFunction();
        }
        /// <summary>
        /// Writes the constructor signature with one "type name" parameter per column in list
        /// order. It then writes a body that assigns each parameter to the matching field, for
        /// example "this.x=x;".
        /// </summary>
        void Make_Construct_1()
        {
            cw.AppendComment("带有参数构造方法");
            cw.WriteStartFunction_Begin("public");
            cw.AppendExpression(nc.CMModel);
            cw.BlockBegin();
            ListSeparator li = new ListSeparator(); ;
            foreach (DBInfo info in DBInfos)
            {
                li.Add(NameManage.GetPara(info,"cstype") + " " +((NameManage.GetPriName(info))));
            }
            cw.Write(li.ToString());
            cw.BlockEnd();
            cw.WriteStartFunction_End();
            // Iterates the same DBInfos list as the parameter loop, so each assignment has a
            // matching parameter.
            foreach (DBInfo info in DBInfos)
            {
                cw.WriteFullLine(string.Format("this.{0}={0};", NameManage.GetPriName(info)));
            }
            cw.WriteFinishFunction();

        }

        /// <summary>
        /// Identical to Make_Construct_1, except that parameter types use the "ncstype" lookup.
        /// </summary>
        void Make_Construct_1_Ex()
        {
            cw.AppendComment("泛型参数构造方法");
            cw.WriteStartFunction_Begin("public");
            cw.AppendExpression(nc.CMModel);
            cw.BlockBegin();
            ListSeparator li = new ListSeparator(); ;
            foreach (DBInfo info in DBInfos)
            {
                li.Add(NameManage.GetPara(info, "ncstype") + " " + ((NameManage.GetPriName(info))));
            }
            cw.Write(li.ToString());
            cw.BlockEnd();
            cw.WriteStartFunction_End();
            foreach (DBInfo info in DBInfos)
            {
                cw.WriteFullLine(string.Format("this.{0}={0};", NameManage.GetPriName(info)));
            }
            cw.WriteFinishFunction();

        }
        /// <summary>
        /// One private field per column, with its type taken from the "cstype" lookup.
        /// </summary>
        void Make_Pro()
        {

            cw.AppendComment("私有字段");
            foreach (DBInfo info in _dbinfos)
            {
                cw.WriteFullLine(string.Format("private {0} {1};", NameManage.GetPara(info,"cstype"), NameManage.GetPriName(info.Column)));
            }
        }

        /// <summary>
        /// Same as Make_Pro, but field types use "ncstype" so that they agree with the IsExt
        /// constructor and properties.
        /// </summary>
        void Make_Pro_Ex()
        {

            cw.AppendComment("私有字段");
            foreach (DBInfo info in _dbinfos)
            {
                cw.WriteFullLine(string.Format("private {0} {1};", NameManage.GetPara(info, "ncstype"), NameManage.GetPriName(info.Column)));
            }
        }
        /// <summary>
        /// For each column, writes a blank line and then a public property. Its getter returns the
        /// private name and its setter assigns value to it, so the property reads and writes the
        /// name produced by GetPriName(info).
        /// </summary>
        void Make_Member()
        {
            cw.AppendComment("公有属性");
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                DBInfo info = _dbinfos[i]; ;
                cw.WriteFullLine();
                cw.WriteStartFunction_Begin("public");
                cw.AppendExpression(NameManage.GetPara(info, "cstype"));
                cw.AppendExpression(NameManage.GetPubName(info));//属性头
                cw.WriteStartFunction_End();
                //开始添加函数体
                cw.WriteStartFunction("get");
                cw.WriteBegin("return");
                cw.AppendExpression(NameManage.GetPriName(info));
                cw.WriteExpressionEnd();
                cw.WriteFinishFunction();
                cw.WriteStartFunction("set");
                cw.WriteBegin(NameManage.GetPriName(info));
                cw.AppendExpression("= value");
                cw.WriteExpressionEnd();
                cw.WriteFinishFunction();
                //开始添加结束
                cw.WriteFinishFunction();
            }
        }

        /// <summary>
        /// Mirrors Make_Member, using the "ncstype" type for each property.
        /// </summary>
        void Make_Member_Ex()
        {
            cw.AppendComment("公有属性");
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                DBInfo info = _dbinfos[i]; ;
                cw.WriteFullLine();
                cw.WriteStartFunction_Begin("public");
                cw.AppendExpression(NameManage.GetPara(info, "ncstype"));
                cw.AppendExpression(NameManage.GetPubName(info));//属性头
                cw.WriteStartFunction_End();
                //开始添加函数体
                cw.WriteStartFunction("get");
                cw.WriteBegin("return");
                cw.AppendExpression(NameManage.GetPriName(info));
                cw.WriteExpressionEnd();
                cw.WriteFinishFunction();
                cw.WriteStartFunction("set");
                cw.WriteBegin(NameManage.GetPriName(info));
                cw.AppendExpression("= value");
                cw.WriteExpressionEnd();
                cw.WriteFinishFunction();
                //开始添加结束
                cw.WriteFinishFunction();
            }
        }

    }
}
