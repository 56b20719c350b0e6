namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///把某个表存为模型时,模型表记录对象
    ///</summary>
    public class TableInfo
    {
        /// <summary>
        /// The parameterless constructor leaves T_id and P_id at 0 and T_name null.
        /// </summary>
        int nT_ID;
        string strT_Name;

        int nP_ID;

        ///<summary>
        ///构造默认对象
        ///</summary>
        public TableInfo()
        {
        }

        ///<summary>
        ///构造实体对象
        ///</summary>
        ///<param name="m_nT_ID">模型记录ID</param>
        ///<param name="m_strT_Name">模型中表的名字</param>
        ///<param name="m_nP_ID">当前项目的ID</param>
        public TableInfo(int m_nT_ID,string m_strT_Name,int m_nP_ID)
        {
            // Argument order is record id, table name, project id.
            nT_ID =m_nT_ID;
            strT_Name =m_strT_Name;
            nP_ID = m_nP_ID;
        }

        ///<summary>
        ///模型记录ID
        ///</summary>
        public int T_id
        {
            get { return (this.nT_ID); }
            set { this.nT_ID = value; }
        }

        ///<summary>
        ///模型的表名
        ///</summary>
        public string T_name
        {
            get { return (this.strT_Name); }
            set { this.strT_Name = value; }
        }

        ///<summary>
        ///模型记录的项目
        ///</summary>
        public int P_id
        {
            get { return (this.nP_ID); }
            set { this.nP_ID = value; }
        }
    }
}
