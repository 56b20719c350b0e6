/*
 * Generates the text of a C# model class for one table. Makethefile writes, in this order, a
 * parameterless constructor, a constructor taking every column, one private field per column and a
 * public get/set property per column. Both constructors run Init, which loads the type table and
 * records the first primary-key column, before opening the ClassWriter. Field names are an
 * underscore plus the lowercased column, and property names uppercase the first letter. GetMyType
 * picks the nullable or plain C# type through NameManage, so assignments, fields and properties
 * agree on names and types.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.CenterControl.Tools;
using CYSAREX.GenCode.CenterControl.Rule;
namespace CYSAREX.GenCode.CenterControl.Rule
{
    public class GenModel : Output
    {

        /// <summary>
        /// The one-argument constructor keeps this default instance, so its namespace and class
        /// names come from a fresh NameContorl.
        /// </summary>
        NameContorl nc = new NameContorl();

        IList<DBInfo> DBInfos;

        ClassWriter cw;
        IList<DBInfo> _dbinfos;
        DBInfo mainDBinfo = null;
        String _filename = "GenModel_MyFileName.lxf";

        DataTable dtgender = null;

        String maintable = string.Empty;
        String maintype = string.Empty;
        String maincolumn = string.Empty;

        public GenModel(IList<DBInfo> dbinfos)
        {
            this._dbinfos = dbinfos;
            this.DBInfos = dbinfos;
            this.Init();
            cw = new ClassWriter(_filename);

        }

        public GenModel(IList<DBInfo> dbinfos, NameContorl nc)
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


            foreach (DBInfo info in this._dbinfos)
            {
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
            cw.WriteFullLine("using System.Collections;");
            cw.WriteFullLine("using System.Collections.Generic;");
            cw.WriteStartFunction("namespace " + nc.SpcModel);
            cw.WriteStartFunction("public class " + nc.CMModel);


            Make_Construct();

            Make_Construct_1();

            Make_Pro();

            Make_Member();

            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.Flush();
            cw.Close();
        }

        private void Make_Construct_1()
        {
            string tmp = "";
            cw.AppendComment("构造方法");
            cw.WriteStartFunction_Begin("public");
            cw.AppendExpression(nc.CMModel);
            cw.BlockBegin();

            // Parameters are joined with commas and the last one gets none. For example, columns
            // Id and Name give <type> m_Id,<type> m_Name.
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                DBInfo info = _dbinfos[i];
                if (i != _dbinfos.Count - 1)
                {
                    tmp = tmp + GetMyType(info) + " m_" + _dbinfos[i].Column + ",";
                }
                else
                {
                    tmp = tmp + GetMyType(info) + " m_" + _dbinfos[i].Column;
                }
            }



            cw.Write(tmp);

            cw.BlockEnd();
            cw.WriteStartFunction_End();

            for (int i = 0; i < _dbinfos.Count; i++)
            {
                // Each assignment targets the field name Make_Pro declares, because getCS_pri_name
                // and getCS_pri_name_new both lowercase the column after an underscore.
                cw.WriteFullLine(string.Format("this.{0}={1};", getCS_pri_name(i), "m_" + _dbinfos[i].Column));
            }

            cw.WriteFinishFunction();
        }


        private void Make_Pro()
        {
            cw.AppendComment("私有字段");
            foreach (DBInfo info in _dbinfos)
            {
                // Columns that differ only by letter case map to the same field name, so column
                // names must differ beyond case.
                cw.WriteFullLine(string.Format("private {0} {1};", GetMyType(info), getCS_pri_name_new(info.Column)));
            }
        }

        private void Make_Construct()
        {
            cw.AppendComment("构造方法");
            cw.WriteStartFunction_Begin("public");
            cw.AppendExpression(nc.CMModel);
            cw.Write("()");
            cw.WriteStartFunction_End();
            cw.WriteFinishFunction();
        }

        private void Make_Member()
        {
            cw.AppendComment("公有属性");
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                DBInfo info = _dbinfos[i];



                cw.WriteFullLine();
                cw.WriteStartFunction_Begin("public");
                cw.AppendExpression(GetMyType(info));//数据类型

                // For example, a column userName becomes the property UserName backed by the field
                // _username.
                cw.AppendExpression(getCS_pub_name(i));
                cw.WriteStartFunction_End();
                cw.WriteStartFunction("get");
                cw.WriteBegin("return");
                cw.AppendExpression(getCS_pri_name(i));
                cw.WriteExpressionEnd();
                cw.WriteFinishFunction();
                cw.WriteStartFunction("set");
                cw.WriteBegin(getCS_pri_name(i));
                cw.AppendExpression("= value");
                cw.WriteExpressionEnd();
                cw.WriteFinishFunction();
                cw.WriteFinishFunction();
            }
        }


        private string getCS_pub_name(int  i)
        {
            return UpFirstChar(this._dbinfos[i].Column);
        }

        private string getCS_pri_name(int i)
        {
            return ("_" + this._dbinfos[i].Column.ToLower());
        }

        private string getCS_pri_name_new(string column)
        {
            return ("_" + column.ToLower());
        }


        private string getCStype(int i)
        {
            return NameManage.GetPara( this._dbinfos[i],"cstype");
        }


        public string Readthefile(String filename)
        {
            // Returns the complete text that Makethefile wrote.
            ClassReader cr = new ClassReader(this._filename);
            return cr.ReadAll();
        }

        #region utility
        /// <summary>
        /// Returns the cspiefix of the first row whose first column equals the type, or UNKNOW when
        /// no row matches.
        /// </summary>
        private string _get_CSharp_piefix_new(string strType)
        {
            for (int i = 0; i < dtgender.Rows.Count; i++)
            {
                if (dtgender.Rows[i][0].ToString() == strType)
                    return dtgender.Rows[i]["cspiefix"].ToString();
            }
            return "UNKNOW";

        }

        private string UpFirstChar(string strvalue)
        {
            // An empty column name throws here, since Substring(0,1) needs at least one character.
            return strvalue.Substring(0,1).ToUpper() + strvalue.Substring(1 ,strvalue.Length - 1);
        }

        /// <summary>
        /// Does the same first-match lookup as above, but returns any named column of the matching
        /// row.
        /// </summary>
        private string GetPara(string strType, string Column)
        {
            for (int i = 0; i < dtgender.Rows.Count; i++)
            {
                if (dtgender.Rows[i][0].ToString() == strType)
                    return dtgender.Rows[i][Column].ToString();
            }
            return "UNKNOW";
        }


        private string GetPrefix(string strColType)
        {
            string lis = null;
            // Reads a fresh copy of the type table on each call instead of the dtgender loaded in
            // Init, and matches on the sqltype column.
            DataTable dt = GenReader.GetGenTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Without a break the last matching row wins, and null comes back when no row
                // matches.
                if (dt.Rows[i]["sqltype"].ToString().Equals(strColType))
                    lis = dt.Rows[i]["cspiefix"].ToString();
            }
            return lis;
        }

        private string GetMyType(DBInfo dbInfo)
        {
            // Nullable columns take the ncstype mapping and all other columns take cstype.
            if (dbInfo.CanNull)
                return NameManage.GetPara(dbInfo, "ncstype");

            return NameManage.GetPara(dbInfo,"cstype");
        }
        #endregion
    }
}
