/*
 * Generates the source of a model class with a parameterless constructor, a constructor taking one
 * argument per column, private fields for the columns and sub-models, and a get/set property over
 * each field. The three-argument constructor wraps the columns and sub-models in a new ModelInfo
 * named by nc.CMModel. It then runs Init to load the parameter table and find the primary key, and
 * opens a ClassWriter on _filename. Makethefile writes the parts in a fixed order and closes the
 * writer. Column types come from NameManage, which gives the nullable C# type for columns that
 * allow null.
 */
using System;
using System.Data;
using System.Collections;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.CenterControl.Tools;
using gen=CYSAREX.GenCode.Model;

namespace CYSAREX.GenCode.CenterControl.Gen
{
		#region   GenPSModel生成GenProvide Model
     	public class GenPSModel:Output
	    {
		private CYSAREX.GenCode.Model.ModelInfo myModelInfo;

    	private System.Data.DataTable dtgender;
    	private System.Collections.Generic.IList<CYSAREX.GenCode.Model.ModelInfo> SModelName;
		private string _classname;	
		private System.Collections.Generic.IList<CYSAREX.GenCode.Model.DBInfo> _dbinfos;
		/// <summary>
		/// Opened as soon as the object is built. The three-argument constructor closes it and
		/// replaces it with a writer on _filename.
		/// </summary>
		private ClassWriter cw=new ClassWriter("XmygensuperdalX.txt");
		private NameContorl nc=new NameContorl();
     	private CYSAREX.GenCode.Model.DBInfo mainDBinfo=null;
      	
     	#region   构造 
		private string _filename="MyFileName";
		/// <summary>
		/// 主键所在的表名'
		/// </summary>
    	string maintable=string.Empty;
    	/// <summary>
    	/// 主键的类型
    	/// </summary>
    	string maintype=string.Empty;
    	/// <summary>
    	/// 主键名
    	/// </summary>
    	string maincolumn=string.Empty;
    	
		public GenPSModel(NameContorl nc,System.Collections.Generic.IList<CYSAREX.GenCode.Model.DBInfo> dbinfos,System.Collections.Generic.IList<CYSAREX.GenCode.Model.ModelInfo> smodelname)
		{
			this.nc=nc;
			cw.Close();
			_dbinfos=dbinfos;
			this.SModelName=smodelname;
			// The model takes its class name from nc.CMModel, for example UserInfo for the model
			// User.
			myModelInfo=new gen.ModelInfo(0,nc.CMModel,null);
			myModelInfo.self=dbinfos;
			myModelInfo.submodel=smodelname;
			this.Init();
			cw=new ClassWriter(this._filename);
		}

		/// <summary>
		/// Sets only the model info and the file name. cw stays the writer opened by the field
		/// initializer, and Init does not run, so dtgender stays null.
		/// </summary>
		public GenPSModel(CYSAREX.GenCode.Model.ModelInfo info)
		{
			myModelInfo=info;
			_filename="XmygensuperdalX.txt";
		}
		#endregion
		/// <summary>
		/// 初始化
		/// </summary>
    	private void Init()
    	{
     		this.dtgender=GenReader.GetGenTable();
    		//找出field里面主键的type
    		mainDBinfo=new CYSAREX.GenCode.Model.DBInfo();
    		maintable=string.Empty;
    		maintype=string.Empty;
    		maincolumn=string.Empty;
    		// Stops at the first column flagged PrimaryKey. With none flagged, the fields stay
    		// empty and mainDBinfo stays a blank DBInfo.
    		foreach(CYSAREX.GenCode.Model.DBInfo dbInfo in _dbinfos)
    		{
    			if(dbInfo.PrimaryKey==true)
    			{   
    			     maintable=dbInfo.Tablename;
    			     maintype=dbInfo.Type;
    			     maincolumn=dbInfo.Column;
    			     this.mainDBinfo=dbInfo;
    			     break;
    			}
    		}
    	}

		public void Makethefile()
    	{
   			cw.WriteFullLine("using System;");
   			
   			//namespace开始
   			cw.WriteStartFunction("namespace "+nc.SpcModel);
   			//类开始
   			cw.WriteStartFunction("public class "+myModelInfo.ModelName);
   			//构造无参数
   			Make_Construct();
   			//构造带参数
   			Make_Construct_1();
   			//属性
   			Make_Pro();
   			//函数入口
   			Make_Member();
 			//类结束
 			cw.WriteFinishFunction();
 			//namespace结束
 			cw.WriteFinishFunction();
 			
 			cw.Flush();
 			cw.Close();
   		}
		
		
		/// <summary>
		/// Writes a constructor whose parameters are "type m_column" entries joined by
		/// ListSeparator, such as "int m_id,string m_name". It then writes one assignment per
		/// column in the same order.
		/// </summary>
		private void Make_Construct_1()
    	{
   			
   			string para="";
   			
   			cw.AppendComment("构造方法");
   			cw.WriteStartFunction_Begin("public" );
 			cw.AppendExpression(myModelInfo.ModelName );
 			cw.BlockBegin();
 			
 			ListSeparator ls=new ListSeparator();
 			foreach(CYSAREX.GenCode.Model.DBInfo dbi in myModelInfo.self)
 			{
 				para=GetMyType(dbi)+" m_"+dbi.Column;
 				ls.Add(para);
 			}
 			cw.Write(ls.ToString());
 			
 			cw.BlockEnd();
 			cw.WriteStartFunction_End();
 			
 			{
 				int i=0;
 				
 				foreach(CYSAREX.GenCode.Model.DBInfo dbi  in myModelInfo.self)
 				{
					// getCS_pri_name(i++) walks myModelInfo.self by index in step with the
					// foreach, so the field _id is paired with the parameter m_id.
					cw.WriteFullLine(string.Format("this.{0}={1};",getCS_pri_name(i++),"m_"+dbi.Column));
 				}
 			}
   			
   			cw.WriteFinishFunction();
    	}
    	
    	private void Make_Pro()
    	{
   			cw.AppendComment("私有字段");
 			foreach(CYSAREX.GenCode.Model.DBInfo i in myModelInfo.self)
 			{
 				// A field name is the lower-cased column with a leading underscore, for example
 				// UserName becomes _username.
 				cw.WriteFullLine(string.Format("private {0} {1};",GetMyType(i),getCS_pri_name_new(i.Column)));
 			}
 			
 			foreach(gen.ModelInfo i in myModelInfo.submodel)
 			{
 				cw.WriteFullLine(string.Format("private {0} {1};",i.ModelName,getCS_pri_name_new(i.ModelName)));
 			}
    	}
    	
    	private void Make_Construct()
    	{
    		cw.AppendComment("构造方法");
   			cw.WriteStartFunction_Begin("public" );
 			cw.AppendExpression(myModelInfo.ModelName );
 			cw.Write("()");
 			cw.WriteStartFunction_End();
 			cw.WriteFinishFunction();
    	}
    	
    	/// <summary>
    	/// A column property capitalises the column's first letter and reads and writes the
    	/// matching underscore field. A sub-model property is named with the upper-cased model
    	/// name, for example Address becomes ADDRESS, over the field _address.
    	/// </summary>
    	private void Make_Member()
    	{
    		cw.AppendComment("公有属性");
    		//公有属性
    		int i=0;
    		foreach(CYSAREX.GenCode.Model.DBInfo dbi  in myModelInfo.self)
    		{
    			cw.WriteFullLine();
   				cw.WriteStartFunction_Begin("public" );
 				cw.AppendExpression(GetMyType(dbi));
 				cw.AppendExpression(getCS_pub_name(i));
 				cw.WriteStartFunction_End();
      			cw.WriteStartFunction("get");
    			cw.WriteBegin( "return");
      			cw.AppendExpression(getCS_pri_name(i));
      			cw.WriteExpressionEnd();
      			cw.WriteFinishFunction();
      			cw.WriteStartFunction("set");
    			cw.WriteBegin( getCS_pri_name(i) );
      			cw.AppendExpression("= value");
      			cw.WriteExpressionEnd();
      			cw.WriteFinishFunction();
 				cw.WriteFinishFunction();
 				// i is the column's position in myModelInfo.self, which the name helpers index
 				// into.
 				i++;
    		}   		
    		
    		foreach(CYSAREX.GenCode.Model.ModelInfo sub in myModelInfo.submodel)
    		{
   				cw.WriteStartFunction_Begin("public" );
 				cw.AppendExpression(sub.ModelName);
 				cw.AppendExpression(sub.ModelName.ToUpper());
 				cw.WriteStartFunction_End();
      			cw.WriteStartFunction("get");
    			cw.WriteBegin( "return");
      			cw.AppendExpression(getCS_pri_name_new(sub.ModelName));
      			cw.WriteExpressionEnd();
      			cw.WriteFinishFunction();
      			cw.WriteStartFunction("set");
    			cw.WriteBegin( getCS_pri_name_new(sub.ModelName));
      			cw.AppendExpression("= value");
      			cw.WriteExpressionEnd();
      			cw.WriteFinishFunction();
 				cw.WriteFinishFunction();
    		}
    	}
    
    	private string getCS_pub_name(int i)
    	{
    		return UpFirstChar(myModelInfo.self[i].Column);
    	}
    	
    	private string getCS_pri_name(int i)
    	{
    		return "_"+myModelInfo.self[i].Column.ToLower();
    	}
    	
    	private string getCS_pri_name_new(string column)
    	{
    		return "_"+column.ToLower();
    	}
    	
    	private string getCStype(int i)
    	{
    		return NameManage.GetPara(myModelInfo.self[i],"cstype");
    	}
    	
    	//读取一个文件
    	public string Readthefile(string filename)
    	{
    		// An empty filename falls back to _filename.
    		ClassReader cr=new ClassReader(filename.Length == 0 ? _filename : filename);
    		return cr.ReadAll();
   		}
   		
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
    	
    	private string UpFirstChar(string strvalue)
    	{
    		return strvalue.Substring(0,1).ToUpper()+strvalue.Substring(1,strvalue.Length-1);
    	}

    	private string GetPara(string strType, string Column)
    	{//按输入条件的类型列，从基本数据表中查找相应的列值
    		for (int i=0;i<dtgender.Rows.Count;i++)
    		{
    			if (dtgender.Rows[i][0].ToString()==strType)
    				return dtgender.Rows[i][Column].ToString();
    		}
    		return "UNKNOW";
    	}
    	/// <summary>
    	/// Reloads the parameter table on every call and scans all rows without stopping. If
    	/// several rows share a sqltype, the last one's cspiefix wins. With no match the result is
    	/// null.
    	/// </summary>
    	private string GetPrefix(string strColType)
    	{
    		string rslt=null;
			DataTable dt = GenReader.GetGenTable();
			for (int i=0; i<dt.Rows.Count; i++)
			{
				if (dt.Rows[i]["sqltype"].ToString().Equals(strColType))
					rslt=dt.Rows[i]["cspiefix"].ToString();
			}
			
			return rslt;
    		
    	}
    	
    	private string GetMyType(CYSAREX.GenCode.Model.DBInfo dbInfo)
    	{
    		// A column that allows null uses the ncstype column, and any other column uses cstype.
    		if(dbInfo.CanNull)
    			return NameManage.GetPara(dbInfo,"ncstype");
    		else
    			return NameManage.GetPara(dbInfo,"cstype");
    	}
    }
	#endregion
}
