/*
 * Generates the source of a SQL Server data-access class from a DalInfo description and writes it
 * to a fixed text file. Makethefile makes three passes over the same function list: one string
 * constant per distinct stored-procedure name, one per distinct input-parameter name, then one
 * method per function. Each method body is built in a set order: the SqlParameter array, value
 * assignments by position in SetInputPara, then the execute-and-return code from SetRunType, which
 * passes list and single-record results to the reader-based generators. Those bodies refer to the
 * same upper-cased constants that the first two passes declare.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.Tools;
using System.Data.SqlClient;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl.IO;
using System.Collections;


namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenSuperDal : Interface.Output
    {
        /// <summary>
        /// Name of the model parameter in generated method signatures. GetFunInput declares it and
        /// SetInputPara reads its properties, so the two must agree.
        /// </summary>
        private const string PARAMODELINFO = "paraInfo";
        /// <summary>
        /// 参数
        /// </summary>
        private DataTable dtgender;
        private DalInfo dalinfo;
        ClassWriter cw;
        /// <summary>
        /// A fresh naming object whose model project name Init takes from the DalInfo. The
        /// namespace and class names that get written come from it.
        /// </summary>
        NameContorl nc = new NameContorl();
       

        public GenSuperDal(DalInfo theDalInfo)
        {
            dalinfo = theDalInfo;
            Init();
            // The writer creates or truncates the output file at construction time.
            cw = new ClassWriter("XmygensuperdalX.txt");
        }
        private void Init()
        {
            dtgender = GenReader.GetGenTable();
            nc.Project_Model = dalinfo.D_name;
        }
        /// <summary>
        /// Builds the constant name for a parameter, e.g. P_name "userId" gives "PARM_USERID". The
        /// same helper names both the constant and the SqlParameter reference, so the two always
        /// match.
        /// </summary>
        private string parm(ParamterInfo dbi)
        {
            if (dbi != null)
                return "PARM_"+dbi.P_name.ToUpper();
            else
                return string.Empty;
        }
        public void Makethefile()
        {     

            cw.WriteFullLine("using System;");
            cw.WriteFullLine("using System.Data;");
            cw.WriteFullLine("using System.Data.SqlClient;");
            cw.WriteFullLine("using System.Collections;");
            cw.WriteFullLine("using System.Collections.Generic;");
            cw.WriteFullLine("using " + nc.SpcSqlhelper + ";");
            cw.WriteFullLine("using " + nc.SpcModel + ";");

            // The namespace block opens only when the project namespace is not blank. The closer
            // further down checks the same condition, so the braces balance.
            if (nc.Project_Namespace.Trim() != string.Empty)
                cw.WriteStartFunction("namespace "+nc.SpcSQLServerDAL);


            cw.WriteStartFunction("public class " +nc.CMSQLServerDAL);
            cw.AppendComment("存储过程");            
            IList<FunctionInfo> Finfo = dalinfo.Functions;
            //防止同名函数产生

            Dictionary<string, string> dicJudgeProcName = new Dictionary<string, string>();
            foreach (FunctionInfo fi in Finfo)
            {
                // Stored procedures are keyed by their upper-cased name, so "GetUser" and
                // "getUser" give one constant GETUSER holding the first spelling seen. Text
                // commands get no constant because they are written as quoted literals.
                if (fi.F_type == (int)SQLDefine.SQLType.StoredProcedure && !dicJudgeProcName.ContainsKey(fi.F_define.ToUpper()))
                {
                    dicJudgeProcName.Add(fi.F_define.ToUpper(), fi.F_define);
                    cw.WriteFullLine(string.Format("private const string {0}=\"{1}\";", fi.F_define.ToUpper(),fi.F_define));
                }
            }
            cw.WriteFullLine();
            cw.AppendComment("私有变量");
            
            Dictionary<string, string> dic = new Dictionary<string,string>();
            foreach (FunctionInfo fi in Finfo)
            {
                foreach(ParamterInfo pi in fi.ParaInput)
                {
                    //消除同名参数多次生成
                    if (!dic.ContainsKey(parm(pi)))
                    {
                        dic.Add(parm(pi),pi.P_name);
                       
                        cw.WriteFullLine(string.Format("private const string {0}=\"{1}\";", parm(pi), pi.P_name));
                    }
                }

            }
            cw.WriteFullLine();
            cw.AppendComment("自定义方法");
          

            foreach (FunctionInfo fi in Finfo)
            {
                //输出函数说明
                cw.WriteStartFunction(string.Format("{0} {1} {2}({3})", fi.F_Level, fi.F_OutParaType == (int)TypeTrans.IListModel ? "IList<" + fi.F_returntype + ">" : fi.F_returntype, fi.F_name,GetFunInput(fi)));
                // Opens an array initializer. WriteFinishFunction("};") closes it, so the
                // generated code reads as one declaration ending in a semicolon.
                cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");

                // IndentChars here is the current indent after the block opened. Each SqlParameter
                // after the first therefore starts on a new line at the same depth as the first
                // one, which WriteFullLine indents.
                ListSeparator ss = new ListSeparator(",\r\n" + cw.IndentChars);
                foreach (ParamterInfo dbi in fi.ParaInput)
                {
                    // Each parameter gets its constant name, the sqldbtype text from the para row
                    // for its type, and its declared length.
                    ss.Add(string.Format("new SqlParameter({0},{1},{2})", parm(dbi),NameManage.GetPara(dbi.P_type,"sqldbtype"),dbi.P_Length));
                }
                cw.WriteFullLine(ss.ToString());
                cw.WriteFinishFunction("};");
                // Values are set by array index in parameter order, so these assignments rely on
                // the same order as the array built above.
                SetInputPara(fi);
                //执行函数
                SetRunType(fi);
                cw.WriteFinishFunction();
            }
            cw.WriteFinishFunction();

            if (nc.Project_Namespace.Trim() != string.Empty)
                cw.WriteFinishFunction();

            cw.Flush();
            cw.Close();


         
        
        
        }

        /// <summary>
        /// Returns the text between the generated method's parentheses. For single or multiple
        /// values it lists "csharpType name" for each ParaFunction entry. For a model it declares
        /// the first entry's P_type, unmapped, as paraInfo. No-result, an empty model list and any
        /// other input kind give an empty string.
        /// </summary>
        private string GetFunInput(FunctionInfo finfo)
        {
            if (finfo.F_InParaType == (int)TypeTrans.NoResult)
            {
                return string.Empty;
            }
            else if (finfo.F_InParaType == (int)TypeTrans.MultiValue || finfo.F_InParaType == (int)TypeTrans.SingleValue)
            {
                ListSeparator ls = new ListSeparator();
                foreach (ParamterInfo pi in finfo.ParaFunction)
                {
                    ls.Add(NameManage.GetPara(pi.P_type, "cstype") +" "+ pi.P_name);
                }
                return ls.ToString();
            }
            else
            {
                if (finfo.F_InParaType == (int)TypeTrans.Model)
                {
                    if (finfo.ParaFunction.Count > 0)
                        return finfo.ParaFunction[0].P_type + " paraInfo";
                }
                return string.Empty;
            }
           
        }
        
       

        /// <summary>
        /// An empty name reads the default output file. StreamReader detects the encoding from a
        /// byte-order mark and otherwise reads UTF-8, which matches the writer.
        /// </summary>
        public string Readthefile(string filename)
        {
            System.IO.FileStream fs = new System.IO.FileStream(filename.Length == 0 ? "XmygensuperdalX.txt" : filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.StreamReader sr = new System.IO.StreamReader(fs);                     
            string str = sr.ReadToEnd();            
            sr.Close();
            fs.Close();
            return str;
        }
        /// <summary>
        /// 参数放入Sqlparameter[]，不包括输出
        /// </summary>
        /// <param name="finfo"></param>
        public void SetInputPara(FunctionInfo finfo)
        {
            int inum;
            if (finfo.F_InParaType == (int)TypeTrans.Model)
            {
                inum = 0;
                foreach (ParamterInfo dbi in finfo.ParaInput)
                {
                    // For a model input each value comes from a property of paraInfo named with
                    // its first letter upper-cased, e.g. "parms[0].Value=paraInfo.UserName;" for
                    // P_name "userName".
                    cw.WriteFullLine(string.Format("parms[{0}].Value={2}.{1};", inum++, NameManage.GetPubName(dbi.P_name), PARAMODELINFO));
                }
            }
            else if (finfo.F_InParaType == (int)TypeTrans.MultiValue || finfo.F_InParaType == (int)TypeTrans.SingleValue)
            {
                inum = 0;
                // For plain inputs the values come from the method's own arguments, indexed in
                // ParaFunction order. That list must line up, position by position, with the
                // ParaInput list that built the array.
                foreach (ParamterInfo dbi in finfo.ParaFunction)
                {
                    cw.WriteFullLine(string.Format("parms[{0}].Value={1};", inum++, dbi.P_name));
                }
            }
            // The blank line is written for every input kind, including no-result, which gets no
            // assignments.
            cw.WriteFullLine();
        }


        /// <summary>
        /// 输出执行方法
        /// </summary>
        /// <param name="finfo"></param>
        public void SetRunType(FunctionInfo finfo)
        {
            // Output kind and execution kind are read from stored integers. Only the pairings
            // handled below write a statement; any other pairing leaves the generated method
            // without an execute call.
            ProcType proctype = (ProcType)finfo.F_proctype;
            switch ((TypeTrans)(finfo.F_OutParaType))
            {
                case TypeTrans.NoResult:

                    switch (proctype)
                    {
                        case ProcType.ExecuteNonquery:
                        case ProcType.Other:
                        case ProcType.SqlDataAdapterFill:
                            // Text commands pass the SQL as a quoted literal with
                            // CommandType.Text; any other kind passes the upper-cased constant
                            // with StoredProcedure. Helper "ExecuteNonQuery" and procedure
                            // "AddUser" give
                            // "SqlHelper.ExecuteNonQuery(SqlHelper.CONN_STRING_DTC_INV,
                            // CommandType.StoredProcedure,ADDUSER,parms);".
                            cw.WriteFullLine(string.Format("SqlHelper.{0}(SqlHelper.CONN_STRING_DTC_INV, CommandType.{2},{1},parms);", finfo.F_SqlHelper, finfo.F_type==(int)SQLDefine.SQLType.Text?"\"" + finfo.F_define + "\"":finfo.F_define.ToUpper(),finfo.F_type==(int)SQLDefine.SQLType.Text?"Text":"StoredProcedure"));
                            break;
                    }
                    break;
                case TypeTrans.SingleValue:
                    switch (proctype)
                    {
                        case ProcType.ExecuteScalar:
                            // The scalar result is cast to the return type as written, e.g.
                            // "return (int)SqlHelper..." when that type is "int".
                            cw.WriteFullLine(string.Format("return ({0})SqlHelper.{1}(SqlHelper.CONN_STRING_DTC_INV, CommandType.{3},{2},parms);",finfo.F_returntype, finfo.F_SqlHelper, finfo.F_type==(int)SQLDefine.SQLType.Text?"\"" + finfo.F_define + "\"":finfo.F_define.ToUpper(),finfo.F_type==(int)SQLDefine.SQLType.Text?"Text":"StoredProcedure"));
                            break;
                    }
                    break;
                case TypeTrans.IListModel:
                    switch (proctype)
                    {
                        case ProcType.ExecuteReader:
                        case ProcType.ExecuteDataset:
                            // Both execution kinds produce the same reader loop.
                            genReturnIListModel(finfo);
                            break;
                    }
                    break;
                case TypeTrans.Model:
                    switch (proctype)
                    {
                        case ProcType.ExecuteReader:
                            genReturnModel(finfo);
                            break;                        
                    }
                    break;                
            }
        }

        /// <summary>
        /// 返回列表
        /// </summary>
        /// <param name="finfo"></param>
        private void genReturnIListModel(FunctionInfo finfo)
        {
            // Writes code that reads every row of the result into a new list and returns it.
            cw.WriteFullLine(string.Format("IList<{0}> lists = new List<{0}>();", finfo.F_returntype));          

            if (finfo.F_type == (int)SQLDefine.SQLType.StoredProcedure)
            {
                cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SqlHelper.ExecuteReader(SqlHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, {0}, parms))", finfo.F_define.ToUpper()));
            }
            else if (finfo.F_type == (int)SQLDefine.SQLType.Text)
            {
                cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SqlHelper.ExecuteReader(SqlHelper.CONN_STRING_DTC_INV, CommandType.Text, \"{0}\", parms))", finfo.F_define));
            }


            cw.WriteStartFunction("while(rdr.Read())");
            cw.WriteFullLine(string.Format("{0} _info = new {0}();", finfo.F_returntype));
            int inum = 0;
            // Columns are read by ordinal in ParaOutput order, so the query's column order must
            // match that list. The accessor comes from the csreader column of the type's para row,
            // e.g. a second column "name" gives "_info.Name = rdr.<accessor>(1);".
            foreach (DBInfo dbi in finfo.ParaOutput)
            {
                cw.WriteFullLine(string.Format("_info.{0} = rdr.{2}({1});", NameManage.GetPubName(dbi), inum++, NameManage.GetPara(dbi, "csreader")));
            }
            cw.WriteFullLine("lists.Add(_info);");
            cw.WriteFinishFunction();
            // The two closers end the while loop and then the using block.
            cw.WriteFinishFunction();            
            cw.WriteFullLine("return lists;");
        }


        /// <summary>
        /// 将结果集放入model中
        /// </summary>
        /// <param name="finfo"></param>
        private void genReturnModel(FunctionInfo finfo)
        {
            // Writes code that fills a single model from the first row of the result and returns
            // it.
            cw.WriteFullLine(string.Format("{0} _info = new {0}();", finfo.F_returntype));


            if (finfo.F_type == (int)SQLDefine.SQLType.StoredProcedure)
            {
                cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SqlHelper.ExecuteReader(SqlHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, {0}, parms))", finfo.F_define.ToUpper()));
            }
            else if (finfo.F_type == (int)SQLDefine.SQLType.Text)
            {
                cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SqlHelper.ExecuteReader(SqlHelper.CONN_STRING_DTC_INV, CommandType.Text, \"{0}\", parms))", finfo.F_define));
            }
            
            // Only the first row is read. When there is no row, the generated method returns the
            // freshly built model with nothing filled in.
            cw.WriteStartFunction("if(rdr.Read())");
            int inum = 0;
            foreach (DBInfo dbi in finfo.ParaOutput)
            {
                cw.WriteFullLine(string.Format("_info.{0} = rdr.{2}({1});", NameManage.GetPubName(dbi), inum++, NameManage.GetPara(dbi, "csreader")));
            }                  
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();            
            cw.WriteFullLine("return _info;");
        }


        private void genSingleSystemTypeasavalue(FunctionInfo finfo)
        {
            // Unlike the scalar branch in SetRunType, the cast type goes through the cstype
            // mapping. The command kind comes from NameManage.GetCommandKind, which yields "Error"
            // for an unmapped kind or before FillTable has run.
            cw.WriteFullLine(string.Format("return ({0})SqlHelper.{1}(SqlHelper.CONN_STRING_DTC_INV, CommandType.{2},{3},parms);", NameManage.GetPara(finfo.F_returntype, "cstype"), finfo.F_SqlHelper, NameManage.GetCommandKind(finfo.F_type), finfo.F_type == (int)SQLDefine.SQLType.StoredProcedure ? finfo.F_define.ToUpper() : "\"" + finfo.F_define + "\""));
        }

    }
}
