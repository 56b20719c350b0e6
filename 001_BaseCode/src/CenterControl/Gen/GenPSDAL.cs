/*
 * Generates the source of a data-access class for one table from function and parameter
 * descriptors stored in a database. With the four-argument constructor, Makethefile fetches the
 * DalInfo's functions. For each function it writes a method header from the access level, return
 * type, name and a parameter list built by GetFunInput, followed by an SqlParameter array block.
 * GetFunInput first calls Fill, which attaches every function's parameter list to the DalInfo, and
 * then joins the parameters of the requested function. The remaining private helpers map SQL
 * Server type names to C# types, conversion expressions, SqlDbType names and name prefixes. Some
 * do this with fixed switch tables, others by searching the parameter table that Init loads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.Interface;

namespace CYSAREX.GenCode.CenterControl.Gen
{	

	 #region   GenPS_DAL生成Provide DAL层
	
    	public class GenPSDAL : Output
    	{
    	private const string SQLHELPER_CONNECTION="SqlHelper.ConnectionStringLocalTransaction";
    	private const string SQL_INSERT="SQL_INSERT";
    	/// <summary>
    	/// Written verbatim as one of the using lines at the top of the generated file.
    	/// </summary>
    	private const string USINGMYSPACE="using DBUtility;";
    	/// <summary>
    	/// The DalInfo that Makethefile works from. Makethefile replaces its Functions list with a
    	/// fresh database read.
    	/// </summary>
    	private CYSAREX.GenCode.Model.DalInfo Info;  
    	private NameContorl nc;
    	private ClassWriter  cw;
    	private string _filename;
    	private string _namespacename;
    	private string _classname;		
    	private CYSAREX.GenCode.DAL.GenDalDal Gendal=new CYSAREX.GenCode.DAL.GenDalDal();
    	private IList<CYSAREX.GenCode.Model.DBInfo> _dbinfos;
    	/// <summary>
    	/// Parameter table whose rows are keyed by SQL type name in column 0. GetPara and
    	/// _get_CSharp_piefix_new read named columns such as cspiefix, cstype and sqldbtype from
    	/// it.
    	/// </summary>
    	private System.Data.DataTable dtgender;
    	
    	 #region  变量   	
    	string maintable=string.Empty;
    	string maintype=string.Empty;
    	string maincolumn=string.Empty;
    	CYSAREX.GenCode.Model.DBInfo mainDBinfo=null;
    	#endregion
    	
    	 #region   构造 

    	/// <summary>
    	/// This is the constructor Makethefile relies on, because it sets nc and Info. It does not
    	/// call Init, so dtgender and the primary-key fields keep their initial values.
    	/// </summary>
    	public GenPSDAL(NameContorl nc,IList<CYSAREX.GenCode.Model.DBInfo> dbinfos,string tofilename,CYSAREX.GenCode.Model.DalInfo info)
    	{
    		_filename=tofilename;
    		this.nc=nc;
    		cw=new ClassWriter(_filename);
    		_dbinfos=dbinfos;
    		Info=info;
    	}
    	/// <summary>
    	/// Init loads dtgender and finds the primary key before the writer is opened, which gives
    	/// the table-driven helpers their data.
    	/// </summary>
    	public GenPSDAL(string filename,string namespacename,string classname,IList<CYSAREX.GenCode.Model.DBInfo> dbinfos)
    	{
    		_filename=filename;
    		_classname=classname;
    		_namespacename=namespacename;
    		_dbinfos=dbinfos;
    		Init();
    		cw=new ClassWriter(_filename);
    	}

         #endregion
    	/// <summary>
    	/// Only the first column flagged PrimaryKey is recorded. With none flagged, the three
    	/// strings stay empty and mainDBinfo is a blank DBInfo.
    	/// </summary>
    	private void Init()
    	{
     		this.dtgender=GenReader.GetGenTable();
    		//找出field里面主键的type
    		mainDBinfo=new CYSAREX.GenCode.Model.DBInfo();
    		maintable=string.Empty;
    		maintype=string.Empty;
    		maincolumn=string.Empty;
    		foreach(CYSAREX.GenCode.Model.DBInfo  i in _dbinfos)
    		{
    			if(i.PrimaryKey==true)
    			{   
    			     maintable=i.Tablename;
    			     maintype=i.Type;
    			     maincolumn=i.Column;
    			     this.mainDBinfo=i;
    			     break;
    			}
    		}
    	}
    	
    	public static GenDAL CreateNewMP(string filename)
    	{
    		return null;
    	}
    	
    	//读取基本参数记录集
    	public void GetGenderTable()
    	{
    		// Loads the whole para table, using the ConnenctionString app setting, and takes the
    		// first table of the DataSet as dtgender. Any failure while opening or filling
    		// surfaces as a new plain Exception. The connection is closed in finally either way.
    		string connectStr=System.Configuration.ConfigurationSettings.AppSettings["ConnenctionString"];
    		string strSql="select * from para";
    		SqlConnection conn=new SqlConnection(connectStr);
    		SqlCommand cmd=new SqlCommand(strSql,conn);
    		SqlDataAdapter adapter=new SqlDataAdapter(cmd);
    		System.Data.DataSet dsGender=new System.Data.DataSet("gender");
    		try
    		{
    			conn.Open();
    			adapter.Fill(dsGender);
    			this.dtgender=dsGender.Tables[0];
    		}
    		catch
    		{
    			throw new Exception("aa");
    		}
    		finally
    		{
    			conn.Close();
    		}
    	}
    	
    	/// <summary>
    	/// Builds the parameter list text for one function. Example: parameters (int, id) and
    	/// (string, name) give "int id,string name," and trimming the final comma yields "int
    	/// id,string name". For any other input type, including Model, the result stays empty.
    	/// </summary>
    	public string GetFunInput(CYSAREX.GenCode.Model.DalInfo info,int functionid)
    	{
    		// Fill reloads the DalInfo's functions and their parameters. The parameter list used
    		// below is fetched again on its own.
    		Fill(info,functionid);
    		string input="";
    		CYSAREX.GenCode.Model.FunctionInfo fun= CYSAREX.GenCode.DAL.GenFunctionDal.GetFunctionByPK(functionid);
    		
    		System.Collections.Generic.IList<CYSAREX.GenCode.Model.ParamterInfo> myparaInfo=CYSAREX.GenCode.DAL.GenFunctionDal.GetParamByFuncID(functionid);
    		if(fun.F_InParaType==(int)CYSAREX.GenCode.Model.TypeTrans.MultiSystemType)
    		{
    			//泛型
    			for(int i=0;i<myparaInfo.Count;i++)
    			{
    				input=input+myparaInfo[i].P_type+" "+myparaInfo[i].P_name+",";    				
    			}
    			// The trim is guarded because a function with no parameters leaves input empty.
    			if(input.Length>0)
    				input=input.Substring(0,input.Length-1);
    		}
    		//如果为特殊模板*1*0
    		else if(fun.F_InParaType==(int)CYSAREX.GenCode.Model.TypeTrans.Model)
    		{
    		}
    	    			
    		return input;
    	}

    	/// <summary>
    	/// Replaces info.Functions with the database list, then sets each function's ParaFunction
    	/// to that function's parameter list. The assignment sits inside the per-parameter loop, so
    	/// a function with zero parameters is left with whatever ParaFunction it already had.
    	/// </summary>
    	public void Fill(CYSAREX.GenCode.Model.DalInfo info,int functionid)
    	{
    		//填充function
    		System.Collections.Generic.IList<CYSAREX.GenCode.Model.FunctionInfo> funcs= CYSAREX.GenCode.DAL.GenDalDal.GetAllFunctionByDal(info);
    		info.Functions=funcs;
    		for(int i=0;i<funcs.Count;i++)
    		{
    			 for(int j=0;j<CYSAREX.GenCode.DAL.GenFunctionDal.GetParamByFuncID(funcs[i].F_id).Count;j++)
    	   		{
    	   			info.Functions[i].ParaFunction=CYSAREX.GenCode.DAL.GenFunctionDal.GetParamByFuncID(funcs[i].F_id);
    	   		}
    		}	
    	}
    	
 
    	public void Makethefile()
    	{
   			cw.WriteFullLine("using System;");
   			cw.WriteFullLine("using System.Data;");
   			cw.WriteFullLine("using System.Data.SqlClient;");
   			cw.WriteFullLine("using System.Collections;");
   			cw.WriteFullLine(USINGMYSPACE);
   			//namespace开始
   			if(nc.Project_Namespace.Trim()!=string.Empty)
   			cw.WriteStartFunction("namespace "+nc.Project_Namespace);
   			//类开始
   			cw.WriteStartFunction("public class "+nc.Project_Model);
   			// The functions are read from the database here rather than taken from the list the
   			// constructor received.
   			System.Collections.Generic.IList<CYSAREX.GenCode.Model.FunctionInfo> funcs= CYSAREX.GenCode.DAL.GenDalDal.GetAllFunctionByDal(Info);
    		Info.Functions=funcs;
    		for(int i=0;i<Info.Functions.Count;i++)
    		{
    			// A header reads like "public int Add(int id,string name)". Because GetFunInput
    			// calls Fill, each function here costs another round of database reads.
    			cw.WriteStartFunction(string.Format("{0} {1} {2}({3})",Info.Functions[i].F_Level,Info.Functions[i].F_returntype,Info.Functions[i].F_name,GetFunInput(Info,Info.Functions[i].F_id)));
  				// The array block is opened and closed straight away, then the method is closed,
  				// which keeps every WriteStartFunction paired with a WriteFinishFunction.
  				cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
  				cw.WriteFinishFunction();
 				cw.WriteFinishFunction();
 				// Adds an empty line between generated methods.
 				cw.WriteFullLine();
    		}
    		//类结束
    		cw.WriteFinishFunction();
    		//namespace结束
   			if(nc.Project_Namespace.Trim()!=string.Empty)
   		 	cw.WriteFinishFunction();
   		 	
   		 	cw.Flush();
 			cw.Close();
    	}
    	
    	
    	/// <summary>
    	/// Writes five string constants that name the insert, update, delete, select-all and
    	/// select-by-key stored procedures.
    	/// </summary>
    	private void Make_Member()
    	{ 
    	    //常量
    		cw.AppendComment("静态常量");
    		//此处转换成真实的sp
    		cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";","SP_INSERT_","sp_Module_Insert"));
    		cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";","SP_UPDATE_","sp_Module_Update"));
    		cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";","SP_DELETE_","sp_Module_DELETE"));
    		cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";","SP_SELECT_ALL_","sp_Module_SELECT"));
    		cw.WriteFullLine(string.Format("private const string {0} = \"{1}\";","SP_SELECT__BYPK","sp_Module_SELECT_BYPK"));
    	}
    	
    	
    	
    	/// <summary>
    	/// Builds a parameter-name constant from a column. For example, the column userName gives
    	/// PARM_USERNAME, and a null descriptor gives an empty string.
    	/// </summary>
    	private string parm(CYSAREX.GenCode.Model.DBInfo dbi)
    	{
    		if(dbi!=null)
    			return "PARM_"+dbi.Column.ToUpper();
    		else
    			return string.Empty;
    	}
    	/// <summary>
    	/// Writes an Insert method. It builds one SqlParameter per non-identity column, assigns the
    	/// values from the model object in the same order, and returns the result of running the
    	/// SP_INSERT_ procedure.
    	/// </summary>
    	private void Make_Insert()
    	{
    		cw.WriteStartFunction(string.Format("public int Insert({0} infor)//增加信息",nc.CMModel));
    		//方法 begin
    		cw.WriteStartFunction("SqlParameter[] parms = new SqlParameter[]");
    		int x=1;
    		foreach(CYSAREX.GenCode.Model.DBInfo i in this._dbinfos)
    		{
    			if(i.Identity)
    				continue;
    			if(x<_dbinfos.Count)
    			cw.WriteFullLine(string.Format("new SqlParameter({0},{1} ,{2}),",parm(i),NameManage.GetPara(i,"sqldbtype"),i.Lenth));
				else
					cw.WriteFullLine(string.Format("new SqlParameter({0},{1} ,{2})",parm(i),NameManage.GetPara(i,"sqldbtype"),i.Lenth));
				x++;
    		}
    		//对象数据集合
    		cw.WriteFinishFunction();
    		cw.WriteExpressionEnd();
    		// index counts only the non-identity columns. That keeps parms[index] aligned with the
    		// array built above even when identity columns are skipped.
    		int index=0;
    		for(int i=0;i<_dbinfos.Count;i++)
    		{
    			if(_dbinfos[i].Identity)
    				continue;
    			// A column that does not allow null is assigned directly. A nullable column gets a
    			// HasValue test that falls back to DBNull.Value.
    			if(!_dbinfos[i].CanNull)
    			{
    				cw.WriteFullLine(string.Format("parms[{0}].Value=infor.{1};",index,GetPubName(_dbinfos[i])));
    			}
    			else
    			{ 
    				cw.WriteStartFunction("if(infor."+GetPubName(_dbinfos[i])+".HasValue == true)");
    				cw.WriteFullLine(string.Format("parms[{0}].Value=infor.{1};",index,GetPubName(_dbinfos[i])));
    				cw.WriteFinishFunction();
    				cw.WriteStartFunction("else");
    				cw.WriteFullLine(string.Format("parms[{0}].Value = System.DBNull.Value ;",index));
    				cw.WriteFinishFunction();
    			}
    			index++;
    		}
    		cw.WriteFullLine();
    		//提交
    		cw.WriteFullLine(string.Format("return SQLHelper.ReturnNonQuery(SQLHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, SP_INSERT_,parms);",new object[]{}));
    		//方法 和函数块end
    		cw.WriteFinishFunction();
    	}
    	
    	/// <summary>
    	/// Looks up the column by position in _dbinfos and capitalises its first letter.
    	/// </summary>
    	private string getCS_pub_name(int i)
    	{
    		return UpFirstChar(_dbinfos[i].Column);
    	}
    	
    	/// <summary>
    	/// Upper-cases only the first character, so userName becomes UserName. An empty column name
    	/// makes Substring throw.
    	/// </summary>
    	private string GetPubName(CYSAREX.GenCode.Model.DBInfo db)
    	{
    		return db.Column.Substring(0,1).ToUpper()+db.Column.Substring(1,db.Column.Length-1);
    	}
    	
    	/// <summary>
    	/// Prepends the type's cspiefix value from the parameter table. For example, if that value
    	/// is str, the column name gives strname.
    	/// </summary>
    	private string getCS_pri_name(int i)
    	{
    		return GetPara(_dbinfos[i].Type,"cspiefix")+_dbinfos[i].Column;
    	}
    	
    	/// <summary>
    	/// The private name is simply the column name in lower case, for example UserName becomes
    	/// username.
    	/// </summary>
    	private string GetPriNam(CYSAREX.GenCode.Model.DBInfo db)
    	{
    		return db.Column.ToLower();
    	}
    	
    	private string getCStype(int i)
    	{
    		// Takes the C# type from the cstype column of the parameter-table row for this
    		// column's database type.
    		return GetPara(_dbinfos[i].Type,"cstype");
    	}
    	
    	/// <summary>
    	/// Opens the named file read-only and returns its entire contents as one string.
    	/// </summary>
    	public string Readthefile(string filename)
    	{
    		System.IO.FileStream fs=new System.IO.FileStream(filename,System.IO.FileMode.Open,System.IO.FileAccess.Read);
			System.IO.StreamReader sr=new System.IO.StreamReader(fs);
			string strLine=sr.ReadToEnd();
			sr.Close();
			fs.Close();
			return strLine;
   		}
    	
    	/// <summary>
    	/// Fixed mapping from SQL Server type names to C# type names. Matching is exact and
    	/// case-sensitive. Any type not listed, such as varbinary, yields "None".
    	/// </summary>
    	private string _get_CSharp_Type(string strType)
    	{
    		string strReturn="";
    		
    		switch (strType)
    		{
   				case "image":
    					strReturn = "Byte[]";
    					break;
    			case "text":
    			case "ntext":
   				case "varchar":
    			case "char":
    			case "nvarchar":
    			case "nchar":
    					strReturn = "string";
    					break;
    			case "tinyint":
    			case "smallint":
    			case "int":
    					strReturn = "int";
    					break;
    			case "bigint":
    					strReturn = "long";
    					break;
    			case "smalldatetime":
    			case "datetime":
    					strReturn = "DateTime";
    					break;
    			case "real":
    					strReturn = "Single";
    					break;
    			case "money":			
    			case "decimal":
    			case "numeric":
    			case "smallmoney":
    					strReturn = "Decimal";
    					break;
    			case "float":
    					strReturn = "Double";
    					break;
    			case "bit":
    					strReturn = "bool";
    					break;
    			//未知类型
    			default:
    					strReturn = "None";
    					break;
    		}
    		return strReturn;
    	}
    	
    	/// <summary>
    	/// Uses the same grouping as _get_CSharp_Type but returns a conversion expression over a
    	/// row variable named dr. For example, ("int", "Age") gives Convert.ToInt32(dr["Age"]).
    	/// </summary>
    	private string _get_Type_Convert_toCS(string strType,string ColumnName)
    	{
    		string strReturn="";
    		
    		switch (strType)
    		{
   				case "image":
    					strReturn = "(Byte[])(";
    					break;
    			case "text":
    			case "ntext":
   				case "varchar":
    			case "char":
    			case "nvarchar":
    			case "nchar":
    					strReturn = "Convert.ToString(";
    					break;
    			case "tinyint":
    			case "smallint":
    			case "int":
    					strReturn = "Convert.ToInt32(";
    					break;
    			case "bigint":
    					strReturn = "Convert.ToInt64(";
    					break;
    			case "smalldatetime":
    			case "datetime":
    					strReturn = "Convert.ToDateTime(";
    					break;
    			case "real":
    					strReturn = "Convert.ToSingle(";
    					break;
    			case "money":			
    			case "decimal":
    			case "numeric":
    			case "smallmoney":
    					strReturn = "Convert.ToDecimal(";
    					break;
    			case "float":
    					strReturn = "Convert.ToDouble(";
    					break;
    			case "bit":
    					strReturn = "Convert.ToBoolean(";
    					break;
    			//未知类型
    			default:
    					strReturn = "None";
    					break;
    		}
    		// The column reference is appended only when a converter was chosen, so an unknown
    		// type comes back as the bare "None".
    		if(strReturn!="None")
    		{
    			strReturn=strReturn+"dr[\""+ColumnName+"\"])";
    		}
    		return strReturn;
    	}
    	
    	/// <summary>
    	/// Covers more types than the C# maps, such as varbinary, binary and timestamp, and maps
    	/// numeric to SqlDbType.Decimal.
    	/// </summary>
    	private string _get_SqlDB_Type(string strType)
    	{
    		string strReturn="";
    		
    		switch (strType)
    		{
    			case "image":
   							strReturn = "SqlDbType.Image";
    						break;
    			case "text":
    							strReturn = "SqlDbType.Text";
    							break;
   				case "tinyint":
   	 							strReturn = "SqlDbType.TinyInt";
    							break;
    			case "smallint":
    							strReturn = "SqlDbType.SmallInt";
    							break;
    			case "int":
    							strReturn = "SqlDbType.Int";
    							break;
    			case "smalldatetime":
    							strReturn = "SqlDbType.SmallDateTime";
    							break;
    			case "real":
    							strReturn = "SqlDbType.Real";
    							break;
    			case "money":
    							strReturn = "SqlDbType.Money";
    							break;
    			case "datetime":
   								strReturn = "SqlDbType.DateTime";
    							break;
    			case "float":
    							strReturn = "SqlDbType.Float";
    							break;
    			case "ntext":
    							strReturn = "SqlDbType.NText";
    							break;
    			case "bit":
    							strReturn = "SqlDbType.Bit";
    							break;
    			case "decimal":
   								strReturn = "SqlDbType.Decimal";
    							break;
    			case "numeric":
    							strReturn = "SqlDbType.Decimal";
    							break;
    			case "smallmoney":
    							strReturn = "SqlDbType.SmallMoney";
    							break;
    			case "bigint":
    							strReturn = "SqlDbType.BigInt";
    							break;
    			case "varbinary":
    							strReturn = "SqlDbType.VarBinary";
    							break;
    			case "varchar":
    							strReturn = "SqlDbType.VarChar";
    							break;
    			case "binary":
    							strReturn = "SqlDbType.Binary";
    							break;
    			case "char":
    							strReturn = "SqlDbType.Char";
    							break;
    			case "timestamp":
    							strReturn = "SqlDbType.Timestamp";
    							break;
    			case "nvarchar":
    							strReturn = "SqlDbType.NVarChar";
    							break;
    			case "nchar":
    							strReturn = "SqlDbType.NChar";
    							break;
    			default:
    							strReturn = "None";
    							break;
    		}
    		// Every result carries a trailing space, so an unknown type returns "None " rather
    		// than "None".
    		return strReturn+" ";
    	}
    	/// <summary>
    	/// bigint shares the prefix i with the smaller integer types, while float gets Dl and real
    	/// gets f. Unlisted types return "None".
    	/// </summary>
    	private string _get_CSharp_piefix(string strType)
    	{
    		string strReturn="";
    		switch (strType)
    		{
   				case "image":
    					strReturn = "img";
    					break;
    			case "text":
    			case "ntext":
   				case "varchar":
    			case "char":
    			case "nvarchar":
    			case "nchar":
    					strReturn = "str";
    					break;
    			case "tinyint":
    			case "smallint":
    			case "int":
    			case "bigint":
    					strReturn = "i";
    					break;
    			case "smalldatetime":
    			case "datetime":
    					strReturn = "dt";
    					break;
    			case "real":
    					strReturn = "f";
    					break;
    			case "money":			
    			case "decimal":
    			case "numeric":
    			case "smallmoney":
    					strReturn = "d";
    					break;
    			case "float":
    					strReturn = "Dl";
    					break;
    			case "bit":
    					strReturn = "bl";
    					break;
    			//未知类型
    			default:
    					strReturn = "None";
    					break;
    		}
    		return strReturn;
    	}
    	
    	/// <summary>
    	/// Table-driven version of _get_CSharp_piefix. It returns the cspiefix of the first row
    	/// whose first column equals the type, or UNKNOW when no row matches.
    	/// </summary>
    	private string _get_CSharp_piefix_new(string strType)
    	{
    		//枚举类型
    		for (int i=0;i<dtgender.Rows.Count;i++)
    		{
    			if (dtgender.Rows[i][0].ToString()==strType)
    				return dtgender.Rows[i]["cspiefix"].ToString();
    		}
    		return "UNKNOW";
    		
    	}
    	
    	/// <summary>
    	/// Maps a control type name to its naming prefix, for example DropDownList to ddl. Any
    	/// other name yields "unknow".
    	/// </summary>
    	private string getUIShort(string strType)
    	{
    		string strReturn="";
    		switch(strType)
    		{
    			case "TextBox":
    				strReturn="txt";
    				break;
    			case "DropDownList":
    				strReturn="ddl";
    				break;
    			case "CheckBox":
    				strReturn="chk";
    				break;
    			default:
    				strReturn="unknow";
    				break;
    		}
    		return strReturn;
    	}
    	
    	private string UpFirstChar(string strvalue)
    	{
    		return strvalue.Substring(0,1).ToUpper()+strvalue.Substring(1,strvalue.Length-1);
    	}
    	
    	/// <summary>
    	/// The first matching row wins. On a miss this overload returns UNKNOW while the DBInfo
    	/// overload returns Unknown, so any sentinel check must use the right spelling.
    	/// </summary>
    	private string GetPara(string strType, string Column)
    	{//按输入条件的类型列，从基本数据表中查找相应的列值
    		for (int i=0;i<dtgender.Rows.Count;i++)
    		{
    			if (dtgender.Rows[i][0].ToString()==strType)
    				return dtgender.Rows[i][Column].ToString();
    		}
    		return "UNKNOW";
    	}
    	
    	private string GetPara(CYSAREX.GenCode.Model.DBInfo db,string Column)
    	{//按输入条件的类型列，从基本数据表中查找相应的列值
    		string strType=db.Type;
    		for (int i=0;i<dtgender.Rows.Count;i++)
    		{
    			if (dtgender.Rows[i][0].ToString()==strType)
    				return dtgender.Rows[i][Column].ToString();
    		}
    		return "Unknown";
    	}
    	
    	/// <summary>
    	/// Writes a GetIParameters method that asks SqlHelper for the parameters cached under
    	/// SQL_INSERT and builds a new array only when it gets null back.
    	/// </summary>
    	private void Make_SqlIParameter()
    	{
    	cw.WriteStartFunction("private static SqlParameter[] GetIParameters()");
		cw.WriteFullLine("SqlParameter[] parms = SqlHelper.GetCachedParameters(SQL_INSERT);");
		cw.WriteFullLine();
		cw.WriteStartFunction("if (parms == null)");
		cw.WriteStartFunction("parms = new SqlParameter[] ");
		bool flag=false;
		foreach(CYSAREX.GenCode.Model.DBInfo db in _dbinfos)
		{
			if(db.Identity)
				continue;
			// flag puts a leading comma on every entry after the first written one, so skipped
			// identity columns never leave a stray comma.
			if(flag)
			{
				cw.WriteFullLine(string.Format(",new SqlParameter({0}, {1} , {2})",db.Column,GetPara(db,"sqldbtype"),db.Lenth));
			}
			else
			{
				cw.WriteFullLine(string.Format("new SqlParameter({0}, {1} , {2})",db.Column,GetPara(db,"sqldbtype"),db.Lenth));
			}
			flag=true;
		}
		cw.WriteFinishFunction("};");
		cw.WriteFinishFunction();
		cw.WriteFullLine("return parms;");
		cw.WriteFinishFunction();
    	}
    	/// <summary>
    	/// Wraps the text in double quotes, so abc becomes "abc".
    	/// </summary>
    	private string PutOutString(string str)
    	{
	   		return "\""+str+"\"";
    	}  	
    	} 
    	#endregion
}
