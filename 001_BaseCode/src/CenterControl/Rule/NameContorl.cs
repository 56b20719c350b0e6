/*
 * Derives every namespace, class and page name the generators use from two strings: a project
 * namespace, which defaults to CYSAREX.GenCode, and a model name. For example, the namespace Shop
 * and the model User give Shop.Model, Shop.IDAL, UserInfo, IUserDAL, UserDAL, UserManage and
 * gvUser. Each name is recomputed on every read, so changing either property changes every derived
 * name.
 */
namespace CYSAREX.GenCode.CenterControl.Rule
{	
    #region  命名空间 
    public class  NameContorl 
    {   
        public NameContorl()
        {}
        public NameContorl(string pnamespc,string pmodel)
        {
            this.project_namespace=pnamespc;
            this.project_model=pmodel;
        }
        
        //外观命名空间
        private string project_namespace="CYSAREX.GenCode";
        public string Project_Namespace
        {
            get
            {
                return project_namespace;
            }
            set
            {
                project_namespace=value;
            }
           }
          
    	/// <summary>
    	/// This field has no default. With a null model name, concatenation yields only the suffix,
    	/// so CMModel becomes "Info" and CMIDAL becomes "IDAL".
    	/// </summary>
    	private string project_model;
    	
		public string Project_Model
		{
			set
			{
				project_model=value;
			}
			get
			{
				return project_model;
			}
		}
    	private bool isExt=true;
    	public bool IsExt
    	{
    		get
    		{
    			return isExt;
    		}
    		set
    		{
    			isExt=value;
    		}
    	}
    	//Model命名空间
        public string SpcModel
        {get{ return project_namespace+".Model";}}
        
        //BLL命名空间        
        public string SpcBLL
        {get{ return project_namespace+".BLL";}}
             
        //抽象工厂接口命名空间   
        public string SpcIDAL 
        {get{ return project_namespace+".IDAL";}}
        
        //sqlserver数据层命名空间    
        public string SpcSQLServerDAL
        {get{           
           return project_namespace+".SQLServerDAL";}}
        
        //抽象工厂命名空间      
        public string SpcFactory 
        {get{ return project_namespace+".DALFactory";}}
        
        //通用sqlhelper
        public string SpcLxf 
        {get{ return project_namespace+".DAL";}}
        
        //每一种都有Model类
        public string CMModel
        {
            get{ return project_model+"Info";}
        }
        
        public string CMBLL
        {
            // The business-layer class name is the model name itself.
            get{ return project_model+"";}
        }
        
        //IDAL接口名
        public string CMIDAL 
        {get{ return "I"+project_model+"DAL";}}
        
        //sqlserver数据层类名
        public string CMSQLServerDAL
        {get{           
           return project_model+"DAL";}}
           
        /// <summary>
        /// Returns the same name as CMSQLServerDAL, for example UserDAL.
        /// </summary>
        public string CMAccessDAL
        {get{           
           return project_model+"DAL";}}
        
        public string CMFactory 
        {get{ return project_model+"DALFactory";}}
        
        
        //DBUtility/AccessHelper/SqlHelper等
        public string SpcSqlhelper
        {
            // Fixed text that does not depend on the project namespace.
            get{return "DBUtility";}
        }
        
        //默认的连接字符串
        public string ConstStrSqlhelper
        {get{ return "DBUtility";}}
        
        //页面
        public string PageManage
        {get{return project_model+"Manage";}}
        
         public string PageAdd
        {get{return project_model+"Add";}}
        
        public string PageEdit
        {get{return project_model+"Edit";}}
        
        public string PageGridID
        {get{return "gv"+project_model;}}
        
    }
    #endregion
}
