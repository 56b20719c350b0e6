/*
 * Generates the source text of a data-access class that reads and writes one table through OleDb
 * parameters and a SQLHelper class, using column descriptions (DBInfo) supplied by the caller. A
 * constructor stores the columns and a NameContorl, runs Init to find the primary-key column, and
 * then opens a ClassWriter on the target file. Makethefile writes the using lines, an optional
 * namespace block and the class, then calls the member generators in a fixed order, because
 * ClassWriter emits text in the sequence it is called. NameContorl.IsExt chooses between the plain
 * generators and the _Ex generators, which add null handling for columns marked CanNull.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl.Rule;
using System.Collections;
using CYSAREX.GenCode.CenterControl.Interface;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenAccessDAL : Output 
    {
        /// <summary>
        /// Supplies every name written into the output, such as the model class (CMModel), the
        /// generated class name (CMAccessDAL) and the namespaces.
        /// </summary>
        private NameContorl nc;
        /// <summary>
        /// Output writer opened on _filename in each constructor; Makethefile flushes and closes
        /// it, so each instance can write its file once.
        /// </summary>
        private ClassWriter cw;
        /// <summary>
        /// Default target file name; every constructor assigns it again before the writer is
        /// created.
        /// </summary>
        private string _filename = "GenAccessDal.lxf";
        private string _namespacename;
        private string _classname;
        private IList<DBInfo> _dbinfos;
        /// <summary>
        /// Filled by Init from GenReader.GetGenTable().
        /// </summary>
        private DataTable dtgender;

        /// <summary>
        /// These four fields describe the primary-key column that Init finds; Update, Delete,
        /// GetInfoByPK and the detail generators all read them.
        /// </summary>
        private string maintable = string.Empty;
        private string maintype = string.Empty;
        private string maincolumn = string.Empty;
        private DBInfo mainDBinfo = null;
        /// <summary>
        /// Connection-string expression written verbatim into the generated LoadDetail method.
        /// </summary>
        const string SQLHELPER_CONNECTION = "SQLHelper.ConnectionStringLocalTransaction";
        /// <summary>
        /// Name of the generated insert constant; Make_Member declares it and the Insert generators
        /// refer to it by the same text.
        /// </summary>
        const string SQL_INSERT = "SQL_INSERT";
        private const string USINGMYSPACE = "using DBUtility;";
        
        public GenAccessDAL(NameContorl nc, IList<DBInfo> dbinfos, string tofilename)
        {
            // Init must run before the writer is opened and before any Make_ method, because the
            // generators read the key fields it sets.
            this._filename = tofilename;
            this.nc = nc;
            _dbinfos = dbinfos;
            Init();
            cw = new ClassWriter(_filename);
        }

        /// <summary>
        /// 初始化生成类SQLDAL.cs
        /// </summary>
        /// <param name="dbinfos">表类型信息</param>
        public GenAccessDAL(IList<DBInfo> dbinfos, NameContorl nc)
        {
            // Uses the fixed default file name instead of taking one from the caller.
            this._filename = "GenAccessDal.lxf";
            this.nc = nc;
            _dbinfos = dbinfos;
            Init();
            cw = new ClassWriter(_filename);
        }

        /// <summary>
        /// 初始化生成类SQLDAL.cs
        /// </summary>
        /// <param name="dbinfos">表类型信息</param>
        public GenAccessDAL(string filename, string namespacename, string classname, IList<DBInfo> dbinfos)
        {
            this._filename = filename;
            this._classname = classname;
            this._namespacename = namespacename;
            // Only this constructor builds its own NameContorl, from the namespace and class names
            // it is given, and fills _namespacename and _classname.
            this.nc = new NameContorl(namespacename, classname);
            _dbinfos = dbinfos;
            Init();
            cw = new ClassWriter(_filename);
        }

        /// <summary>
        /// Scans the columns in order and keeps the first one with PrimaryKey set, so with several
        /// flagged columns the earliest one wins. When no column is flagged, the key fields stay as
        /// empty strings and mainDBinfo stays a fresh DBInfo, which the key-based generators then
        /// use as they are.
        /// </summary>
        private void Init()
        {
            dtgender = GenReader.GetGenTable();
            // These values are reset first, so calling Init again never leaves a key from an
            // earlier column list.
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
        /// Writes the whole output file and then closes the writer; a second call would write to a
        /// writer that is already closed.
        /// </summary>
        public void Makethefile()
        {
            cw.WriteFullLine("using System;");
            cw.WriteFullLine("using System.Data;");
            cw.WriteFullLine("using System.Data.OleDb;");
            cw.WriteFullLine("using System.Collections;");
            cw.WriteFullLine("using " + this.nc.SpcModel + ";");
            cw.WriteFullLine("using System.Collections.Generic;");
            cw.WriteFullLine(USINGMYSPACE);
            // The namespace block is opened only when Project_Namespace is not blank. The closing
            // call below runs the same test, so the braces stay balanced.
            if (nc.Project_Namespace.Trim() != string.Empty)
                cw.WriteStartFunction("namespace " + this.nc.SpcSQLServerDAL);
            // The namespace name written above comes from SpcSQLServerDAL, while the class name
            // comes from CMAccessDAL.
            cw.WriteStartFunction("public class " + this.nc.CMAccessDAL);                
            // Both branches emit the same six members in the same order. The _Ex variants differ
            // in how they handle columns that allow null: they check HasValue on the model when
            // writing and use IsDBNull when reading.
            if (this.nc.IsExt)
            {
                this.Make_Member();
                this.Make_Insert_Ex();
                this.Make_Update_Ex();
                this.Make_Delete();
                this.Make_GetAllInfo_List_Ex();
                this.Make_GetInfoByPK_Ex();
            }
            else
            { 
                this.Make_Member();
                this.Make_Insert();
                this.Make_Update();
                this.Make_Delete();
                this.Make_GetAllInfo_List();
                this.Make_GetInfoByPK();
            
            }
            // Closes the generated class block that was opened above.
            cw.WriteFinishFunction();
            if (this.nc.Project_Namespace.Trim() != string.Empty)
                cw.WriteFinishFunction();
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
            // The SQL text from SqlMaker is placed inside double quotes without escaping, so it
            // must not contain a double quote.
            cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";", "SQL_GETINFOBYPK", SqlMaker.Sql_of_select_by_pk(_dbinfos)));
            foreach (DBInfo dbi in _dbinfos)
            {
                cw.WriteFullLine(string.Format("private const string {0} = \"@{1}\";", parm(dbi),dbi.Column));
            }
        }

        /// <summary>
        /// Builds the constant name used for a column's parameter by adding the prefix PARM_ to the
        /// upper-cased column name, so "userId" becomes PARM_USERID. A null column gives an empty
        /// string.
        /// </summary>
        private string parm(DBInfo dbi) {
            if (dbi != null)
                return "PARM_" + dbi.Column.ToUpper();
            else
                return string.Empty;
        }


        /// <summary>
        /// Emits Insert(model), which builds one OleDbParameter for each non-identity column and
        /// then copies the model's properties into them by position.
        /// </summary>
        private void Make_Insert()
        {
            this.cw.WriteStartFunction(string.Format("public void Insert({0} info)//增加信息", this.nc.CMModel));
            this.cw.WriteStartFunction("OleDbParameter[] parms = new OleDbParameter[]");
            
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                DBInfo dbinfo = _dbinfos[i];
                // Identity columns are skipped here and in the value loop below, so the value
                // indices match the positions in the array. For example, with columns Id
                // (identity), Name and Age, the array is [PARM_NAME, PARM_AGE], and the output
                // sets parms[0] from info.Name and parms[1] from info.Age.
                if (!dbinfo.Identity)
                {
                    if (i < this._dbinfos.Count)
                        cw.WriteFullLine(string.Format("new OleDbParameter({0},{1}),", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
                    else
                        cw.WriteFullLine(string.Format("new OleDbParameter({0},{1})", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
                }
            }
            cw.WriteFinishFunction();
            // Ends the array initializer as a statement, after the closing brace written by the
            // previous call.
            cw.WriteExpressionEnd();
            // k is increased only for emitted columns, so it always counts parameters and not
            // columns.
            int k = 0;
            foreach (DBInfo dbinfo in _dbinfos)
            {
                if (!dbinfo.Identity)
                {
                    cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", k++, NameManage.GetPubName(dbinfo)));
                }
            }
            this.cw.WriteFullLine();
            this.cw.WriteFullLine(string.Format("SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_INSERT,parms);"));
            this.cw.WriteFinishFunction();
        }
                
        /// <summary>
        /// Same array as Make_Insert. For each non-identity column that allows null, it instead
        /// emits an if/else that stores System.DBNull.Value when the model property has no value.
        /// </summary>
        private void Make_Insert_Ex()
        {
            this.cw.WriteStartFunction(string.Format("public void Insert({0} info)//增加信息", this.nc.CMModel));
            this.cw.WriteStartFunction("OleDbParameter[] parms = new OleDbParameter[]");

            for (int i = 0; i < _dbinfos.Count; i++)
            {
                DBInfo dbinfo = _dbinfos[i];
                if (!dbinfo.Identity)
                {
                    if (i < this._dbinfos.Count)
                        cw.WriteFullLine(string.Format("new OleDbParameter({0},{1}),", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
                    else
                        cw.WriteFullLine(string.Format("new OleDbParameter({0},{1})", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
                }
            }
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();

            // num follows the array position, not j, and it is increased once per non-identity
            // column whichever branch runs. With Id (identity), Name and Note (nullable), Note is
            // written to parms[1].
            int num = 0;
            for (int j = 0; j < this._dbinfos.Count; j++)
            {
                if (this._dbinfos[j].Identity)
                {
                    continue;
                }
                else
                {
                    if (!this._dbinfos[j].CanNull)
                    {
                        cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", num, NameManage.GetPubName(this._dbinfos[j])));
                    }
                    else
                    {
                        // The generated HasValue check requires the model property for a CanNull
                        // column to be a nullable type.
                        cw.WriteStartFunction(string.Format("if(info.{0}.HasValue == true)", NameManage.GetPubName(_dbinfos[j])));
                        cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};",num, NameManage.GetPubName(this._dbinfos[j]))); 
                        cw.WriteFinishFunction();
                        cw.WriteStartFunction("else");
                        cw.WriteFullLine(string.Format("parms[{0}].Value = System.DBNull.Value ;", num));
                        cw.WriteFinishFunction();
                    }
                    num++;
                }
            }
            this.cw.WriteFullLine();
            this.cw.WriteFullLine(string.Format("SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_INSERT,parms);"));
            this.cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits Update(model). Its parameter array holds every non-identity column in list order,
        /// followed by the primary-key parameter as the last element, which the stored procedure
        /// receives last.
        /// </summary>
        private void Make_Update()
        {
            this.cw.WriteStartFunction(string.Format("public void Update({0} info)//修改信息",this.nc.CMModel));
            this.cw.WriteStartFunction("OleDbParameter[] parms = new OleDbParameter[]");
            foreach (var dbinfo in _dbinfos)
            {
                if (!dbinfo.Identity)
                {
                    cw.WriteFullLine(string.Format("new OleDbParameter({0},{1}),", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
                }
            }
            // The key parameter is always appended after the loop. If the key column is not an
            // identity column, it also appears inside the loop, so it occurs twice in the array.
            cw.WriteFullLine(string.Format("new OleDbParameter({0},{1}),", parm(mainDBinfo), NameManage.GetPara(mainDBinfo, "sqldbtype")));
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            
            int k = 0;
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                if (_dbinfos[i].Identity)
                {
                    continue;
                }
                cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", k,  NameManage.GetPubName(_dbinfos[i])));
                k++;
            }
            // After the loop, k equals the number of non-identity columns, which is the index of
            // the appended key parameter. With Id (identity key), Name and Age, that gives
            // parms[2] = info.Id.
            cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", k, NameManage.GetPubName(mainDBinfo)));
            cw.WriteFullLine();
            cw.WriteFullLine(string.Format("SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_UPDATE,parms);"));
            this.cw.WriteFinishFunction();
        }

        /// <summary>
        /// Same layout as Make_Update: non-identity columns first and the key last. Nullable
        /// columns get the same HasValue/DBNull branch as Make_Insert_Ex.
        /// </summary>
        private void Make_Update_Ex()
        {
            this.cw.WriteStartFunction(string.Format("public void Update({0} info)//修改信息", this.nc.CMModel));
            this.cw.WriteStartFunction("OleDbParameter[] parms = new OleDbParameter[]");
            foreach (var dbinfo in _dbinfos)
            {
                if (!dbinfo.Identity)
                {
                    cw.WriteFullLine(string.Format("new OleDbParameter({0},{1}),", parm(dbinfo), NameManage.GetPara(dbinfo, "sqldbtype")));
                }
            }
            cw.WriteFullLine(string.Format("new OleDbParameter({0},{1}),", parm(mainDBinfo), NameManage.GetPara(mainDBinfo, "sqldbtype")));
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();

            int k = 0;
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                if (_dbinfos[i].Identity)
                {
                    continue;
                }
                else
                {
                    if (!_dbinfos[i].CanNull)
                    {
                        cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", k, NameManage.GetPubName(_dbinfos[i])));
                    }
                    else
                    {
                        cw.WriteStartFunction(string.Format("if(info.{0}.HasValue == true)", NameManage.GetPubName(_dbinfos[i])));
                        cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", k, NameManage.GetPubName(_dbinfos[i])));
                        cw.WriteFinishFunction();
                        cw.WriteStartFunction("else");
                        cw.WriteFullLine(string.Format("parms[{0}].Value = System.DBNull.Value ;", k));
                        cw.WriteFinishFunction();
                    }
                    // k moves forward once per non-identity column in either branch, so the key
                    // line after the loop still lands on the last index.
                    k++;
                }
             
            }
            // The key value goes into the slot after the last column parameter, which matches the
            // extra element added at the end of the array above.
            cw.WriteFullLine(string.Format("parms[{0}].Value=info.{1};", k, NameManage.GetPubName(mainDBinfo)));
            cw.WriteFullLine();
            cw.WriteFullLine(string.Format("SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_UPDATE,parms);"));
            this.cw.WriteFinishFunction();
        }


        /// <summary>
        /// Emits Delete(model) with a single parameter for the key column. Its value is read from
        /// the model property whose name is derived from maincolumn.
        /// </summary>
        private void Make_Delete()
        {
            this.cw.WriteStartFunction(string.Format("public void Delete({0} info)//通过主键删除信息",this.nc.CMModel));
            this.cw.WriteStartFunction("OleDbParameter[] parms = new OleDbParameter[]");
            this.cw.WriteFullLine(string.Format("new OleDbParameter({0},{1} )", parm(mainDBinfo), NameManage.GetPara(mainDBinfo, "sqldbtype")));
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();

            // The property name here comes from the string overload of GetPubName, while the
            // parameter comes from mainDBinfo. Both refer to the same key column that Init found.
            cw.WriteFullLine(string.Format("parms[0].Value=info.{0};", NameManage.GetPubName(maincolumn)));
            cw.WriteFullLine();

            cw.WriteFullLine(string.Format("SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_DELETE,parms);"));
            cw.WriteFinishFunction();
        
            
        }

        /// <summary>
        /// Emits a GetDetail method that appends the key value directly to a select-all query on
        /// the main table, returns the first row of the first result table, and rethrows any
        /// exception as a new Exception with a fixed message prefix.
        /// </summary>
        private void Make_GetDetail()
        {
            cw.WriteFullLine();
            cw.WriteStartFunction_Begin("public DataRow GetDetail(");
            cw.AppendExpression(maintype);
            cw.AppendExpression(maincolumn);
            cw.Write(")");
            cw.WriteStartFunction_End();
            cw.WriteStartFunction("try");
            cw.WriteFullLine("strSQL = \"select * from " + maintable + " where " + maincolumn + "=\" + " + maincolumn + ";");
            cw.WriteFullLine("return ExecuteSql4Ds(strSQL).Tables[0].Rows[0];");
            cw.WriteFinishFunction();
            cw.WriteStartFunction("catch(Exception e)");
            cw.WriteFullLine("throw(new Exception(\"Error in the Database\"+e.Message)) ;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits a LoadDetail method that binds the key value to one SqlParameter-style parameter,
        /// runs the select-by-key SQL through SQLHelper.ExecuteReader, and copies the first row
        /// into the instance's own properties.
        /// </summary>
        private void Make_LoadDetail()
        {
            cw.WriteFullLine();
            cw.WriteStartFunction_Begin("public void LoadDetail(");
            cw.AppendExpression(NameManage.GetPara(mainDBinfo, "cstype"));
            cw.AppendExpression(maincolumn);
            cw.Write(")");
            cw.WriteStartFunction_End();

            cw.AppendComment("Create a parameter");
            // Unlike the OleDb generators, this parameter is declared with a literal "@column"
            // name and the column length, not with a PARM_ constant.
            cw.WriteFullLine(string.Format("OleDbParameter parm = new OleDbParameter({0}, {1}, {2});",
                PutOutString("@" + mainDBinfo.Column)
                , NameManage.GetPara(mainDBinfo, "sqldbtype")
                , mainDBinfo.Lenth));
            cw.AppendComment("Bind the parameter");
            cw.WriteFullLine("parm.Value = " + maincolumn + ";");
            cw.AppendComment("Execute the query");

            cw.WriteStartFunction(string.Format("using (SqlDataReader rdr = SQLHelper.ExecuteReader({0}, CommandType.Text, {1}, parm))", SQLHELPER_CONNECTION, "\"" + SqlMaker.Sql_of_select_by_pk(_dbinfos) + "\""));
            cw.WriteStartFunction("if (rdr.Read())");
            // Values are read by ordinal, so the select-by-key SQL must return the columns in the
            // same order as _dbinfos.
            int num = 0;
            foreach (var dbinfo in _dbinfos)
            {
                if (!dbinfo.CanNull)
                {
                    cw.WriteFullLine(string.Format("this.{0}=rdr.{1}({2});",
                        NameManage.GetPubName(dbinfo),
                        NameManage.GetPara(dbinfo, "csreader"),
                        num));
                }
                else
                {
                    // Nullable columns are written as a raw if/else with a manual four-space
                    // indent rather than through WriteStartFunction blocks.
                    cw.WriteFullLine("if (rdr.IsDBNull(" + num + "))");
                    cw.WriteFullLine("    " + NameManage.GetPubName(dbinfo) + " = null;");
                    cw.WriteFullLine("else");
                    cw.WriteFullLine(string.Format("    {0}=rdr.{1}({2});",
                        NameManage.GetPubName(dbinfo), NameManage.GetPara(dbinfo, "csreader"), num));
                }
                num++;
            }
            // These three calls close the if, using and method blocks, in that order.
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits GetAllInfo(), which runs the SQL_SELECT_ALL procedure and builds one model per
        /// row. Values are read by ordinal, so the procedure must return the columns in the order
        /// of _dbinfos.
        /// </summary>
        private void Make_GetAllInfo_List_Ex()
        {
            cw.WriteStartFunction("public IList<" + this.nc.CMModel + "> GetAllInfo()//得到所有信息,返回泛型集合");
            cw.WriteFullLine(string.Format("List<{0}> lists = new List<{0}>();",nc.CMModel));
            cw.WriteStartFunction("using (OleDbDataReader rdr = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_SELECT_ALL))");
            cw.WriteStartFunction(" while (rdr.Read())");
            cw.WriteFullLine(string.Format("{0} model=new {0}();",nc.CMModel));

            int num = 0;
            foreach (var dbinfo in _dbinfos)
            {
                // For a nullable column, the generated line chooses between a null cast to the
                // "ncstype" name and the typed reader call. For example, at index 2 it emits
                // model.X = rdr.IsDBNull(2) ? (T)null : rdr.GetY(2).
                if (dbinfo.CanNull)
                {
                    cw.WriteFullLine(string.Format("model.{0}=rdr.IsDBNull({1}) ?({2})null:rdr.{3}({4});"
                        , NameManage.GetPubName(dbinfo.Column)
                        , num
                        , NameManage.GetPara(dbinfo, "ncstype")
                        , NameManage.GetPara(dbinfo, "csreader")
                        , num
                        ));
                }
                else
                    cw.WriteFullLine(string.Format("model.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), num));
                // num counts every column, including identity and key columns, because the select
                // returns them all.
                num++;
            }
            cw.WriteFullLine("lists.Add(model);");
            // Closes the while loop. The return line is written next, inside the using block.
            cw.WriteFinishFunction();
            cw.WriteFullLine("return lists;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Same as Make_GetAllInfo_List_Ex, but every column is read with the typed reader call and
        /// without any IsDBNull check.
        /// </summary>
        private void Make_GetAllInfo_List()
        {
            cw.WriteStartFunction("public IList<" + this.nc.CMModel + "> GetAllInfo()//得到所有信息,返回泛型集合");
            cw.WriteFullLine(string.Format("List<{0}> lists = new List<{0}>();", nc.CMModel));
            cw.WriteStartFunction("using (OleDbDataReader rdr = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_SELECT_ALL))");
            cw.WriteStartFunction(" while (rdr.Read())");
            cw.WriteFullLine(string.Format("{0} model=new {0}();", nc.CMModel));

            int num = 0;
            foreach (var dbinfo in _dbinfos)
            {
                cw.WriteFullLine(string.Format("model.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), num));
                num++;
            }
            cw.WriteFullLine("lists.Add(model);");
            cw.WriteFinishFunction();
            cw.WriteFullLine("return lists;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits GetInfoByPK(id). The parameter type is derived from maintype, and the method
        /// returns null when the query yields no row; otherwise it returns a model filled from the
        /// first row, with IsDBNull checks on nullable columns.
        /// </summary>
        private void Make_GetInfoByPK_Ex()
        {
            cw.WriteStartFunction(string.Format("public {0}  GetInfoByPK({1} id)", nc.CMModel,NameManage.GetPara(this.maintype,"cstype")));
            cw.WriteStartFunction("OleDbParameter[] parms = new OleDbParameter[]");
            cw.WriteFullLine(string.Format("new OleDbParameter({0},{1})",
                parm(this.mainDBinfo), NameManage.GetPara(this.mainDBinfo, "sqldbtype")));
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            // The one-element array built above receives the id argument directly.
            cw.WriteFullLine(string.Format("parms[0].Value = id;"));
            cw.WriteFullLine(string.Format("{0} info = null;", this.nc.CMModel));
            cw.WriteStartFunction("using (OleDbDataReader rdr = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_GETINFOBYPK,parms))");
            cw.WriteStartFunction(" if (rdr.Read())");
            cw.WriteFullLine(string.Format("info = new {0}();", this.nc.CMModel));
            int num = 0;
            foreach (var dbinfo in _dbinfos)
            {
                if (dbinfo.CanNull)
                {
                    cw.WriteFullLine(string.Format("info.{0}=rdr.IsDBNull({1}) ?({2})null:rdr.{3}({4});"
                        , NameManage.GetPubName(dbinfo.Column)
                        , num
                        , NameManage.GetPara(dbinfo, "ncstype")
                        , NameManage.GetPara(dbinfo, "csreader")
                        , num
                        ));
                }
                else
                    cw.WriteFullLine(string.Format("info.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), num));
                num++;
            }
            // Closes the if block; the generated method returns info whether or not a row was
            // read.
            cw.WriteFinishFunction();
            cw.WriteFullLine("return info;");
            this.cw.WriteFinishFunction();
            this.cw.WriteFinishFunction();
        }

        /// <summary>
        /// Same as Make_GetInfoByPK_Ex, but every column is read with the typed reader call and
        /// without any null checks.
        /// </summary>
        private void Make_GetInfoByPK()
        {
            cw.WriteStartFunction(string.Format("public {0}  GetInfoByPK({1} id)", this.nc.CMModel, NameManage.GetPara(this.maintype, "cstype")));
            cw.WriteStartFunction("OleDbParameter[] parms = new OleDbParameter[]");
            cw.WriteFullLine(string.Format("new OleDbParameter({0},{1})",
                parm(this.mainDBinfo), NameManage.GetPara(this.mainDBinfo, "sqldbtype")));
            cw.WriteFinishFunction();
            cw.WriteExpressionEnd();
            cw.WriteFullLine(string.Format("parms[0].Value = id;"));
            cw.WriteFullLine(string.Format("{0} info = null;", this.nc.CMModel));
            cw.WriteStartFunction("using (OleDbDataReader rdr = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text, SQL_GETINFOBYPK,parms))");
            cw.WriteStartFunction(" if (rdr.Read())");
            cw.WriteFullLine(string.Format("info = new {0}();", this.nc.CMModel));
            int num = 0;
            foreach (var dbinfo in _dbinfos)
            {
                cw.WriteFullLine(string.Format("info.{0}=rdr.{1}({2});", NameManage.GetPubName(dbinfo.Column), NameManage.GetPara(dbinfo, "csreader"), num));
                num++;
            }
            cw.WriteFinishFunction();
            cw.WriteFullLine("return info;");
            this.cw.WriteFinishFunction();
            this.cw.WriteFinishFunction();
        }

        /// <summary>
        /// Emits an overload GetAllInfo(string con) that selects all rows of the main table, adds
        /// con as a WHERE clause when it is not empty, fills a DataTable through SqlDataAdapter,
        /// and returns its DefaultView. Exceptions are rethrown with a fixed message prefix.
        /// </summary>
        private void Make_GetAllInfo_2()
        {
            cw.WriteStartFunction("public DataView GetAllInfo(string con)");
            // WriteBegin followed by WriteExpressionEnd puts the whole assignment, with its
            // terminator, on a single line.
            cw.WriteBegin("string strSQL = \"Select * from " + maintable + "\"");
            cw.WriteExpressionEnd();
            cw.WriteStartFunction("if (con != string.Empty)");
            cw.WriteFullLine("strSQL += \" where \" + con;");
            cw.WriteFinishFunction();
            cw.WriteStartFunction("try");
            cw.WriteStartFunction("using (SqlConnection conn = new SqlConnection(SQLHelper.ConnectionStringLocalTransaction))");
            cw.WriteFullLine("SqlDataAdapter sda = new SqlDataAdapter(strSQL, conn);");
            cw.WriteFullLine("DataTable dt = new DataTable();");
            cw.WriteFullLine("conn.Open();");
            cw.WriteFullLine("sda.Fill(dt);");
            cw.WriteFullLine("return dt.DefaultView;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
            cw.WriteStartFunction("catch(Exception e)");
            cw.WriteFullLine("throw(new Exception(\"Error in the Database\"+e.Message)) ;");
            cw.WriteFinishFunction();
            cw.WriteFinishFunction();
        }
 
        /// <summary>
        /// Reads back the generated text. An empty argument falls back to the file name this
        /// instance wrote to.
        /// </summary>
        public string Readthefile(string filename)
        {
            ClassReader cr = new ClassReader(filename.Length == 0 ? _filename : filename);
            return cr.ReadAll();
        }

        /// <summary>
        /// Wraps the value in double quotes so it is emitted as a C# string literal. Inner quotes
        /// are not escaped.
        /// </summary>
        private string PutOutString(string str)
        { 
            return "\"" + str + "\"";
        }
    }
}
