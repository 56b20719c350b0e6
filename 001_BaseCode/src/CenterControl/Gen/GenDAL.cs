/*
 * Generates the C# source of a data-access class for one table and writes it to a file through a
 * ClassWriter. Each constructor stores the column metadata list and a NameContorl that supplies
 * every generated name, runs Init to find the key column, and then opens the writer. Makethefile
 * is the entry point. It writes the using directives, the namespace and class blocks, and the
 * method bodies, then flushes and closes the writer. Block nesting depends only on the order of
 * paired WriteStartFunction/WriteFinishFunction calls. Every generated parameter array and reader
 * ordinal follows the order of _dbinfos, so the matching SQL must list columns in that same order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.IO;
using System.Text;
using CYSAREX.GenCode.Model;
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.IO;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenDAL:Output
    {
        /// <summary>
        /// Supplies the model and DAL namespaces and class names used in the output, and the IsExt
        /// flag that chooses which method variants Makethefile emits.
        /// </summary>
        private NameContorl nc;
        
        /// <summary>
        /// Connection-string expression pasted as text into the generated LoadDetail method; it is
        /// never evaluated here.
        /// </summary>
        private const string SQLHELPER_CONNECTION = "SqlHelper.ConnectionStringLocalTransaction";
        /// <summary>
        /// Name of the generated insert constant; Make_SqlIParameter also passes it to the
        /// generated cache lookup.
        /// </summary>
        private const string SQL_INSERT = "SQL_INSERT";
        private const string USINGMYSPACE = "using DBUtility;";

        /// <summary>
        /// These three fields hold the table, type and column name of the first primary-key column
        /// that Init finds, and stay empty when no column is marked as a key.
        /// </summary>
        string maintable = string.Empty;
        string maintype = string.Empty;
        string maincolumn = string.Empty;
        /// <summary>
        /// Init replaces this with a fresh DBInfo before scanning, so it is not null even when no
        /// key column exists.
        /// </summary>
        private DBInfo mainDBinfo = null;
        private ClassWriter cw;
        /// <summary>
        /// Default output file, used by the first constructor and by Readthefile when it is given
        /// an empty name.
        /// </summary>
        private string _filename = "GenDal_myfile.lxf";
        /// <summary>
        /// These two fields are set only by the third constructor, which also builds its own
        /// NameContorl from them.
        /// </summary>
        private string _namespacename;
        private string _classname;
        private IList<DBInfo> _dbinfos;
        /// <summary>
        /// Loaded from GenReader.GetGenTable each time Init runs.
        /// </summary>
        private DataTable dtgender;

        /// <summary>
        /// Writes to the default file name. Init runs before the writer is created, so the key
        /// fields are ready before any generation call.
        /// </summary>
        public GenDAL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            this.nc = nc;
            _dbinfos = dbinfos;
            this.Init();
            cw = new ClassWriter(_filename);
        }

        /// <summary>
        /// Same as the first constructor, but writes to the given target file.
        /// </summary>
        public GenDAL(NameContorl nc,IList<DBInfo> dbinfos, string tofilename)
        {
            _filename = tofilename;
            this.nc = nc;
            _dbinfos = dbinfos;
            this.Init();
            cw = new ClassWriter(_filename);
        }


        /// <summary>
        /// Builds a NameContorl from the namespace and class name instead of taking one from the
        /// caller.
        /// </summary>
        public GenDAL(string filename, string namespacename, string classname, IList<DBInfo> dbinfos)
        {
            _filename = filename;
            _classname = classname;
            _namespacename = namespacename;
            this.nc = new NameContorl(namespacename, classname);
            _dbinfos = dbinfos;
            this.Init();
            cw = new ClassWriter(_filename);
        }

        /// <summary>
        /// Clears the key fields and then takes the first column whose PrimaryKey flag is set. The
        /// break means that only the first key column counts: for columns [Name, Id(PK), Code(PK)],
        /// the fields describe Id.
        /// </summary>
        private void Init()
        {
            this.dtgender = GenReader.GetGenTable();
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

        public static GenDAL CreateNewMP(string filename)
        {
            return null;
        }

        /// <summary>
        /// Order matters: using lines first, then the optional namespace block, the class block,
        /// the members, and the matching closes before Flush and Close.
        /// </summary>
        public void Makethefile()
        {
            //使用的类引用
            cw.WriteFullLine("using System;");
            cw.WriteFullLine("using System.Data;");
            cw.WriteFullLine("using System.Data.SqlClient;");
            cw.WriteFullLine("using System.Collections;");
            // Imports the model namespace so the generated methods can use the model class by its
            // short name.
            cw.WriteFullLine("using " + nc.SpcModel + ";");
            cw.WriteFullLine("using System.Collections.Generic;");
            cw.WriteFullLine(GenDAL.USINGMYSPACE);
            //namespace
            if (nc.Project_Namespace.Trim() != String.Empty)
            {
                cw.WriteStartFunction("namespace " + nc.SpcSQLServerDAL);
            }
            //类
            cw.WriteStartFunction("public class " + nc.CMSQLServerDAL);
            // The extended branch emits Insert/Update that send DBNull.Value for nullable columns
            // without a value and reads that cast null for DB nulls. Both branches share
            // Make_Member and Make_Delete.
            if (nc.IsExt)
            {
                Make_Member();
                Make_Insert_Ex();
                Make_Update_Ex();
                Make_Delete();
                this.Make_GetAllInfo_List_Ex();
                this.Make_GetInfoByPK_Ex();

            }
            else
            {
                Make_Member();
                Make_Insert();
                Make_Update();
                Make_Delete();
                this.Make_GetAllInfo_List();
                this.Make_GetInfoByPK();
            }
            
            
            cw.WriteFinishFunction();
            if (nc.Project_Namespace.Trim() != String.Empty)
            {
                cw.WriteFinishFunction();
            }
            // Flushes buffered output before the writer is closed.
            cw.Flush();
            cw.Close();
        }

        private void Make_Member()
        {
            cw.AppendComment("静态常量");
            cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";", SQL_INSERT, "sp_Module_Insert"));
            cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";", "SQL_UPDATE", "sp_Module_Update"));
            cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";", "SQL_DELETE", "sp_Module_DELETE"));
            cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";", "SQL_SELECT_ALL", "sp_Module_SELECT"));
            cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";", "SQL_GETINFOBYPK", SqlMaker.Sql_of_select_by_pk(_dbinfos)));
            foreach (var info in _dbinfos)
            {
                cw.WriteFullLine(string.Format("private const string {0} = \"@{1}\";",parm(info), info.Column));
            }
        }

        /// <summary>
        /// Returns the name of the generated parameter constant, the column name upper-cased after
        /// "PARM_" (Age becomes PARM_AGE). Returns an empty string when the DBInfo or its Column is
        /// null.
        /// </summary>
        private string parm(DBInfo dbi)
        {
            if (dbi != null && dbi.Column != null)
            {
                return "PARM_" + dbi.Column.ToUpper();
            }

            return String.Empty;
        }

        /// <summary>
        /// Emits Insert, which builds a SqlParameter array with type and length and assigns values
        /// from the model. Identity columns are skipped in both loops so that array slots and Value
        /// assignments stay aligned.
        /// </summary>
        private void Make_Insert()
        {
            cw.WriteStartFunction(string.Format("public int Insert({0} info)//增加信息",nc.CMModel));
            cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
            int i = 0;
            for (; i < _dbinfos.Count; i++)
            {
                DBInfo dbinfo = _dbinfos[i];
                if (dbinfo.Identity == false)
                {
                    if (i<_dbinfos.Count)
                    {
                        cw.WriteFullLine(string.Format("new SqlParameter({0},{1},{2}),", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype"), dbinfo.Lenth));
                    }
                    else
                    {
                        cw.WriteFullLine(string.Format("new SqlParameter({0},{1},{2})", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype"), dbinfo.Lenth));
                    }
                }
                
            }
            // Closes the array initializer brace and then ends the declaration statement.
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            // Counts only non-identity columns, so it gives the array slot rather than the column
            // position. With [Id identity, Name, Age], Name goes to parms[0] and Age to parms[1].
            int index = 0;
            for (int i2 = 0; i2 < _dbinfos.Count; i2++)
            {
                if (_dbinfos[i2].Identity == false)
                {
                    cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", index, NameManage.GetPubName(_dbinfos[i2])));
                    index++;
                }
            }
            cw.WriteFullLine();
            // The generated Insert runs SQL_INSERT as a stored procedure and returns the
            // ReturnNonQuery result.
            cw.WriteFullLine(string.Format("return SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SQL_INSERT,parms);",
                                            NameManage.GetPara(this.maintype, "cstype")));
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Extended Insert: parameters carry only a type, with no length, and the generated method
        /// returns void and runs SQL_INSERT with CommandType.Text.
        /// </summary>
        private void Make_Insert_Ex()
        {
            cw.WriteStartFunction(string.Format("public void Insert({0} info)//增加信息", nc.CMModel));
            cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
            int i = 0;
            for (; i < _dbinfos.Count; i++)
            {
                DBInfo dbinfo = _dbinfos[i];
                if (dbinfo.Identity == false)
                {
                    if (i < _dbinfos.Count)
                    {
                        cw.WriteFullLine(string.Format("new SqlParameter({0},{1}),", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
                    }
                    else
                    {
                        cw.WriteFullLine(string.Format("new SqlParameter({0},{1})", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
                    }
                }

            }
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            int index = 0;
            for (int i2 = 0; i2 < _dbinfos.Count; i2++)
            {
                if (_dbinfos[i2].Identity == false)
                {
                    // Nullable columns get an if/else that reads HasValue, so the model property
                    // for a CanNull column must be a Nullable type for the generated code to
                    // compile.
                    if (!_dbinfos[i2].CanNull)
                    {
                        cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", index, NameManage.GetPubName(_dbinfos[i2])));
                    }
                    else
                    {
                        cw.WriteStartFunction(string.Format("if(info.{0}.HasValue == true)", NameManage.GetPubName(_dbinfos[i2])));
                        cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", index, NameManage.GetPubName(_dbinfos[i2])));
                        cw.WriteFinishFunction();
                        cw.WriteStartFunction("else");
                        // A model value with no value is sent as DBNull.Value rather than as a C#
                        // null.
                        cw.WriteFullLine(string.Format("parms[{0}].Value = System.DBNull.Value ;", index));
                        cw.WriteFinishFunction();
                    }
                    
                    index++;
                }
            }
            cw.WriteFullLine();
            cw.WriteFullLine(string.Format("SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_INSERT,parms);"));
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits Update, which sends every column, including identity and key columns, so array
        /// slots match positions in _dbinfos one for one.
        /// </summary>
        private void Make_Update()
        {
            cw.WriteStartFunction(string.Format("public void Update({0} info)//修改信息",nc.CMModel));
            cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
            foreach (DBInfo dbinfo in _dbinfos)
            {
                cw.WriteFullLine(string.Format("new SqlParameter({0},{1},{2}),",  parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype"), dbinfo.Lenth));
            }
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            int index = 0;
            // Since no column is skipped here, index always equals i.
            for (int i = 0; i < _dbinfos.Count;i++ )
            {
                cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", index, NameManage.GetPubName(_dbinfos[i])));
                index++;
            }
            cw.WriteFullLine();
            cw.WriteFullLine(string.Format("SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_UPDATE,parms);"));
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Extended Update: parameters carry no length, and nullable columns fall back to
        /// DBNull.Value as in Make_Insert_Ex.
        /// </summary>
        private void Make_Update_Ex()
        {
            cw.WriteStartFunction(string.Format("public void Update({0} info)//修改信息", nc.CMModel));
            cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
            foreach (DBInfo dbinfo in _dbinfos)
            {
                cw.WriteFullLine(string.Format("new SqlParameter({0},{1}),", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
            }
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            int index = 0;
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                if (!_dbinfos[i].CanNull)
                {
                    cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", index, NameManage.GetPubName(_dbinfos[i])));
                }
                else
                {
                    cw.WriteStartFunction(string.Format("if(info.{0}.HasValue == true)",  NameManage.GetPubName(_dbinfos[i])));
                    cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", index, NameManage.GetPubName(_dbinfos[i])));
                    cw.WriteFinishFunction();
                    cw.WriteStartFunction("else");
                    cw.WriteFullLine(string.Format("parms[{0}].Value = System.DBNull.Value ;", index));
                    cw.WriteFinishFunction();
                }
                
                index++;
            }
            cw.WriteFullLine();
            cw.WriteFullLine(string.Format("SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_UPDATE,parms);"));
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits Delete, which puts only primary-key columns into the parameter array and returns
        /// the ReturnNonQuery result for SQL_DELETE.
        /// </summary>
        private void Make_Delete()
        {
            cw.WriteStartFunction(string.Format("public int Delete({0} info)//通过主键删除信息",nc.CMModel));
            cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
            foreach (DBInfo dbinfo in _dbinfos)
            {
                if (dbinfo.PrimaryKey)
                {
                    cw.WriteFullLine(string.Format("new SqlParameter({0},{1} ,{2})",
                        parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype"), dbinfo.Lenth));
                }
            }
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            // k numbers key columns only. With two key columns they fill parms[0] and parms[1],
            // whatever their positions in _dbinfos.
            int k = 0;
            for (int i = 0; i < _dbinfos.Count;i++)
            {
                if (_dbinfos[i].PrimaryKey)
                {
                    cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", k++, NameManage.GetPubName(_dbinfos[i])));
                }
            }
            cw.WriteFullLine();
            cw.WriteFullLine(string.Format("return SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_DELETE,parms);"));
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits a GetDetail method that takes the key value, appends it to a select over
        /// maintable, and returns the first row of the first table from ExecuteSql4Ds. Any
        /// exception is rethrown with "Error in the Database" prefixed to its message.
        /// </summary>
        private void Make_GetDetail()
        {
            cw.WriteFullLine();
            cw.WriteStartFunction_Begin("public DataRow GetDetail(");
            // Parameter type and name come from the key column's raw Type and Column strings.
            cw.AppendExpression(this.maintype);
            cw.AppendExpression(this.maincolumn);
            cw.Write(")");
            cw.WriteStartFunction_End();
            //Start
            cw.WriteStartFunction("try");
            cw.WriteFullLine(string.Format("strSQL = \"select * from {0} where {1}=\" + {1};",this.maintable,this.maincolumn));
            cw.WriteFullLine(string.Format("return ExecuteSql4Ds(strSQL).Tables[0].Rows[0];"));
            cw.WriteFinishFunction();
            cw.WriteStartFunction("catch(Exception e)");
            cw.WriteFullLine(string.Format("throw(new Exception(\"Error in the Database\"+e.Message)) ;"));
            cw.WriteFinishFunction();

            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits LoadDetail, which queries by key using the select-by-key SQL from SqlMaker and, on
        /// the first row, copies each column by ordinal into the generated object's own properties.
        /// </summary>
        private void Make_LoadDetail()
        {
            cw.WriteFullLine();
            cw.WriteStartFunction_Begin("public void LoadDetail(");
            cw.AppendExpression(NameManage.GetPara(this.mainDBinfo, "cstype"));
            cw.AppendExpression(this.maincolumn);
            cw.Write(")");
            cw.WriteStartFunction_End();
            //Start
            cw.AppendComment("Create a parameter");
            // The parameter name is "@" plus the key column, quoted by PutOutString so that it
            // becomes a string literal in the output.
            cw.WriteFullLine(string.Format("SqlParameter parm = new SqlParameter({0}, {1}, {2});",
                    PutOutString("@" + this.mainDBinfo.Column),
                    NameManage.GetPara(this.mainDBinfo, "sqldbtype"), 
                    this.mainDBinfo.Lenth));
            cw.AppendComment("Bind the parameter");
            cw.WriteFullLine("parm.Value = " + this.maincolumn + ";");
            cw.AppendComment("Execute the query");
            cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SqlHelper.ExecuteReader({0}, CommandType.Text, {1}, parm))",
                                    SQLHELPER_CONNECTION, PutOutString(SqlMaker.Sql_of_select_by_pk(_dbinfos))));
            cw.WriteStartFunction(string.Format("if (rdr.Read())"));

            // Reader ordinals follow _dbinfos order, so the select-by-key SQL must return columns
            // in that order.
            int index = 0;
            foreach (DBInfo dbinfo in _dbinfos)
            {
                // Nullable columns get an IsDBNull check that assigns null. Other columns use the
                // typed getter from NameManage's "csreader" entry.
                if (!dbinfo.CanNull)
                {
                    cw.WriteFullLine(string.Format("this.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo), NameManage.GetPara(dbinfo, "csreader"), index));
                }
                else
                {
                    cw.WriteFullLine("if (rdr.IsDBNull(" + index + "))");
                    cw.WriteFullLine("    " + NameManage.GetPubName(dbinfo) + " = null;");
                    cw.WriteFullLine("else");
                    cw.WriteFullLine(string.Format( "    {0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo), NameManage.GetPara(dbinfo, "csreader"), index));
                    
                }
                index++;
            }
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits a GetAllInfor method that reads every row into a list of models. The
        /// IsDBNull-to-null branch applies only to nullable columns whose "isvalue" lookup in
        /// NameManage returns "true".
        /// </summary>
        private void Make_GetAllInfo_1()
        {
            cw.WriteStartFunction("public IList<"+nc.CMModel+"> GetAllInfor()//得到所有信息,返回泛型集合");
            cw.WriteFullLine(string.Format("List<{0}> lists = new List<{1}>();", nc.CMModel, nc.CMModel));
            cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SqlHelper.ExecuteReader(SqlHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SP_SELECT_ALL_))"));
            cw.WriteStartFunction(" while (rdr.Read())");
            cw.WriteFullLine(string.Format("{0} model=new {0}();", nc.CMModel, nc.CMModel));
            int index = 0;
            foreach (DBInfo dbinfo in _dbinfos)
            {
                if (dbinfo.CanNull &&
                    NameManage.GetPara(dbinfo, "isvalue") == "true")
                {
                    cw.WriteFullLine(string.Format("model.{0}=rdr.IsDBNull({1}) ?null:rdr.{2}({3});",
                        NameManage.GetPubName(dbinfo.Column),index,NameManage.GetPara(dbinfo,"csreader"),index));
                }
                else
                cw.WriteFullLine(string.Format("model.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), index));
                index++;
            }
            cw.WriteFullLine("lists.Add(model);");
            cw.WriteFinishFunction();
            cw.WriteFullLine("return lists;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits a GetAllInfo(string con) method that selects all rows of maintable, appends "
        /// where " plus con when con is not empty, fills a DataTable, and returns its DefaultView.
        /// Errors are rethrown with the same prefix as GetDetail.
        /// </summary>
        private void Make_GetAllInfo_2()
        {
            cw.WriteStartFunction("public DataView GetAllInfo(string con)");
            cw.WriteBegin(string.Format("string strSQL = \"Select * from {0}\"",this.maintable));
            cw.WriteExpressionEnd();
            cw.WriteStartFunction("if (con != string.Empty)");
            cw.WriteFullLine("strSQL += \" where \" + con;");
            cw.WriteFinishFunction();
            cw.WriteStartFunction("try");
            cw.WriteStartFunction("using (SqlConnection conn = new SqlConnection(SqlHelper.ConnectionStringLocalTransaction))");
            cw.WriteFullLine("SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);");
            cw.WriteFullLine("DataTable dt = new DataTable();");
            cw.WriteFullLine("conn.Open();");
            cw.WriteFullLine("sda.Fill(dt);");
            cw.WriteFullLine("return dt.DefaultView;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.WriteStartFunction("catch(Exception e)");
            cw.WriteFullLine(string.Format("throw(new Exception(\"Error in the Database\"+e.Message)) ;"));
            cw.WriteFinishFunction();

            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Returns the whole text of the named file, or of _filename when the name is empty. A null
        /// name throws when its Length is read.
        /// </summary>
        public string Readthefile(string filename)
        {
            if (filename.Length == 0)
            {
                filename = this._filename;
            }
            FileStream mystream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(mystream);
            string res = string.Empty;
            res = reader.ReadToEnd();
            reader.Close();
            mystream.Close();
            return res;
        }

        /// <summary>
        /// Emits GetIParameters, which first asks SqlHelper for parameters cached under SQL_INSERT
        /// and builds a new array only when that returns null. Identity columns are skipped.
        /// </summary>
        private void Make_SqlIParameter()
        {
            cw.WriteStartFunction("private static SqlIParameter[] GetIParameters()");
            cw.WriteFullLine("SqlParameter[] parms = SqlHelper.GetCachedParameters(SQL_INSERT);");
            cw.WriteFullLine();
            cw.WriteStartFunction("if (parms == null)");
            cw.WriteStartFunction("parms = new SqlParameter[] ");
            // Once the first element is written, every later element starts with a comma, so the
            // list has separators only between items.
            bool firstrow = false;
            foreach (DBInfo dbinfo in _dbinfos)
            {
                if (dbinfo.Identity == false)
                {
                    if (firstrow)
                    {
                        cw.WriteFullLine(string.Format(",new SqlParameter({0}, {1} , {2})", dbinfo.Column, NameManage.GetPara(dbinfo, "sqldbtype"), dbinfo.Lenth));
                    }
                    else
                    {
                        cw.WriteFullLine(string.Format("new SqlParameter({0}, {1} , {2})", dbinfo.Column, NameManage.GetPara(dbinfo, "sqldbtype"), dbinfo.Lenth));
                    }
                    firstrow = true;
                }
            }
            // Closes the initializer with "};", which ends the assignment statement in one step.
            cw.WriteFinishFunction("};");

            cw.WriteFinishFunction();

            cw.WriteFinishFunction();
        }
        #region 公用

        private string PutOutString(string str)
        {
            return "\"" + str + "\"";
        }

        #endregion

        #region 拓展方法

        /// <summary>
        /// Extended list reader: runs SQL_SELECT_ALL and builds one model per row, reading columns
        /// by ordinal in _dbinfos order.
        /// </summary>
        private void Make_GetAllInfo_List_Ex()
        {
            cw.WriteStartFunction("public IList<" + nc.CMModel + "> GetAllInfo()//得到所有信息,返回泛型集合");
            cw.WriteFullLine(string.Format("List<{0}> lists = new List<{0}>();", nc.CMModel));
            cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_SELECT_ALL))"));
            cw.WriteStartFunction(" while (rdr.Read())");
            cw.WriteFullLine(string.Format("{0} model=new {0}();", nc.CMModel));
            int index = 0;
            foreach (DBInfo dbinfo in this._dbinfos)
            {
                if (dbinfo.CanNull)
                {
                    // The null is cast to the "ncstype" type because a conditional expression
                    // needs a common type between null and the reader's value-type result.
                    cw.WriteFullLine(string.Format("model.{0}=rdr.IsDBNull({1}) ?({2})null:rdr.{3}({4});",
                        NameManage.GetPubName(dbinfo.Column), index, NameManage.GetPara(dbinfo, "ncstype"), NameManage.GetPara(dbinfo, "csreader"), index));
                }
                else
                    cw.WriteFullLine(string.Format("model.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), index));
                index++;
            }
            cw.WriteFullLine("lists.Add(model);");
            cw.WriteFinishFunction();
            cw.WriteFullLine("return lists;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Plain list reader: every column is read with its typed getter and has no IsDBNull check.
        /// </summary>
        private void Make_GetAllInfo_List()
        {
            cw.WriteStartFunction("public IList<" + nc.CMModel + "> GetAllInfo()//得到所有信息,返回泛型集合");
            cw.WriteFullLine(string.Format("List<{0}> lists = new List<{0}>();", nc.CMModel));
            cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_SELECT_ALL))"));
            cw.WriteStartFunction(" while (rdr.Read())");
            cw.WriteFullLine(string.Format("{0} model=new {0}();", nc.CMModel));
            int index = 0;
            foreach (DBInfo dbinfo in this._dbinfos)
            {
                cw.WriteFullLine(string.Format("model.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), index));
                index++;
            }
            cw.WriteFullLine("lists.Add(model);");
            cw.WriteFinishFunction();
            cw.WriteFullLine("return lists;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Extended GetInfoByPK: binds the id to a single parameter named after mainDBinfo and runs
        /// SQL_GETINFOBYPK. It returns a filled model for the first row, or null when no row comes
        /// back.
        /// </summary>
        private void Make_GetInfoByPK_Ex()
        {
            // The cstype and sqldbtype lookups use maintype, the key column's raw type string,
            // instead of the DBInfo itself.
            cw.WriteStartFunction(string.Format("public {0}  GetInfoByPK({1} id)", nc.CMModel, NameManage.GetPara(this.maintype, "cstype")));
            cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
            cw.WriteFullLine(string.Format("new SqlParameter({0},{1})",parm(this.mainDBinfo), 
                            NameManage.GetPara(this.maintype, "sqldbtype")));
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            cw.WriteFullLine("parms[0].Value = id;");
            cw.WriteFullLine(string.Format("{0} info = null;", nc.CMModel));
            cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_GETINFOBYPK,parms))"));
            cw.WriteStartFunction(" if (rdr.Read())");
            cw.WriteFullLine(string.Format("info = new {0}();", nc.CMModel));
            int index = 0;
            foreach (DBInfo dbinfo in this._dbinfos)
            {
                if (dbinfo.CanNull)
                {
                    cw.WriteFullLine(string.Format("info.{0}=rdr.IsDBNull({1}) ?({2})null:rdr.{3}({4});",
                        NameManage.GetPubName(dbinfo.Column), index, NameManage.GetPara(dbinfo, "ncstype"), NameManage.GetPara(dbinfo, "csreader"), index));
                }
                else
                cw.WriteFullLine(string.Format("info.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), index));
                index++;
            }
            // Closes the if and the using blocks, so the generated info stays null when Read
            // returns false.
            cw.WriteFinishFunction();
            cw.WriteFullLine("return info;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Plain GetInfoByPK: same query and parameter as the extended form, but every column is
        /// read directly with no null handling.
        /// </summary>
        private void Make_GetInfoByPK()
        {
            cw.WriteStartFunction(string.Format("public {0}  GetInfoByPK({1} id)", nc.CMModel, NameManage.GetPara(this.maintype, "cstype")));
            cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
            cw.WriteFullLine(string.Format("new SqlParameter({0},{1})", parm(this.mainDBinfo),
                            NameManage.GetPara(this.maintype, "sqldbtype")));
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            cw.WriteFullLine("parms[0].Value = id;");
            cw.WriteFullLine(string.Format("{0} info = null;", nc.CMModel));
            cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_GETINFOBYPK,parms))"));
            cw.WriteStartFunction(" if (rdr.Read())");
            cw.WriteFullLine(string.Format("info = new {0}();", nc.CMModel));
            int index = 0;
            foreach (DBInfo dbinfo in this._dbinfos)
            {
                cw.WriteFullLine(string.Format("info.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), index));
                index++;
            }
            cw.WriteFinishFunction();
            cw.WriteFullLine("return info;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        #endregion



    }
}
