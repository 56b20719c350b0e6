/*
 * Generates the source text of a data-access interface for one model and reads it back. The
 * constructor scans the column descriptors for the primary key, then opens a ClassWriter on a
 * fixed file name. Makethefile writes the using lines, a namespace and an interface that declares
 * Insert, Update, Delete, GetInfoByPK and GetAllInfo, then flushes and closes the writer. All the
 * namespace, interface and model type names come from the NameContorl passed in. Readthefile
 * returns the contents of that same fixed file, so Makethefile has to run first for it to hold the
 * new text.
 */
using System;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.Interface;
namespace CYSAREX.GenCode.CenterControl.Gen
{
	public class GenIDAL : Output
	{
		private NameContorl nc;
		private System.Collections.Generic.IList<CYSAREX.GenCode.Model.DBInfo> DBInfos;
		private ClassWriter cw;
		private System.Collections.Generic.IList<CYSAREX.GenCode.Model.DBInfo> _dbinfos;
    	private System.Data.DataTable dtgender;
    	private CYSAREX.GenCode.Model.DBInfo mainDBinfo=null;
    
     	#region   构造 
		private string _filename="GenIDAL_MyFileName.lxf";
		//主键所在的表名'
    	string maintable=string.Empty;
    	//主键的类型
    	string maintype=string.Empty;
    	//主键名
    	string maincolumn=string.Empty;
    	
		public GenIDAL(System.Collections.Generic.IList<CYSAREX.GenCode.Model.DBInfo> dbinfos,NameContorl nc)
		{
			_dbinfos=dbinfos;
			this.nc=nc;
			DBInfos=dbinfos;
			// Init runs before the writer is created, so maintype is already known when
			// Makethefile writes GetInfoByPK.
			Init();
			cw=new ClassWriter(_filename);
		}

	    #endregion
    	private void Init()
    	{
    		dtgender=GenReader.GetGenTable();
    		//找出field里面主键的type
    		mainDBinfo=new CYSAREX.GenCode.Model.DBInfo();
    		maintable=string.Empty;
    		maintype=string.Empty;
    		maincolumn=string.Empty;
    		// The loop keeps only the first column flagged PrimaryKey. If no column is flagged,
    		// maintype stays empty and mainDBinfo stays a fresh empty DBInfo.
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
		
		
		public void Makethefile()
		{
			//using
    		cw.WriteFullLine("using System;");
    		cw.WriteFullLine("using System.Collections.Generic;");
    		cw.WriteFullLine("using "+nc.SpcModel+";");
    		
    		//namespace开始
 			cw.WriteStartFunction("namespace "+nc.SpcIDAL);
 			//类开始
 			cw.WriteStartFunction("public interface "+nc.CMIDAL);
 			cw.WriteFullLine(string.Format("void Insert ({0} info);",nc.CMModel));
 			cw.WriteFullLine(string.Format("void Update ({0} info);",nc.CMModel));
 			cw.WriteFullLine(string.Format("void Delete ({0} info);",nc.CMModel));
 			// The key parameter's C# type is looked up from the primary-key column's database type
 			// through the cstype column.
 			cw.WriteFullLine(string.Format("{0} GetInfoByPK ({1} id);",nc.CMModel,NameManage.GetPara(maintype,"cstype")));
 			cw.WriteFullLine(string.Format("IList<{0}> GetAllInfo ();",nc.CMModel));
 			//类结束
 			cw.WriteFinishFunction();
 			
 			//namespace结束
 			cw.WriteFinishFunction();
    		// The text is flushed before the writer is closed, and Readthefile reads the result
    		// from disk.
    		cw.Flush();
 			cw.Close();

		}
		public string Readthefile(string filename)
   		{
   			ClassReader reader=new ClassReader(_filename);
			return reader.ReadAll();
		}
	}
}
