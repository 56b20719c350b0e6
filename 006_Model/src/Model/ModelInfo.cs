using System;

namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///添加的模型对象(保存的模型表对象)
    ///</summary>
    [Serializable]
    public class ModelInfo
    {
        int p_id;
        int m_id;
        string modelName;

        /// <summary>
        /// Fields are serialized with the object, including the public lists below.
        /// </summary>
        string tableName;

        ///<summary>
        ///主体字段集合
        ///</summary>
        public System.Collections.Generic.IList<DBInfo> self;

        ///<summary>
        ///引用类型的模型对象集合
        ///</summary>
        public System.Collections.Generic.IList<ModelInfo> submodel;

        ///<summary>
        ///模型集合外健字段集合
        ///</summary>
        public System.Collections.Generic.IList<DBInfo> foreign;

        ///<summary>
        ///模型初始化
        ///</summary>
        ///<param name="m_id">模型记录ID</param>
        ///<param name="modelName">模型名字</param>
        ///<param name="tableName">模型对应的表名字</param>
        public ModelInfo(int m_id,string modelName, string tableName)
        {
            // This constructor leaves P_ID at 0; use the four-argument form when the project is
            // known.
            this.modelName = modelName;
            this.tableName = tableName;
            this.m_id = m_id;
        }

        ///<summary>
        ///模型初始化
        ///</summary>
        ///<param name="m_id">模型记录ID</param>
        ///<param name="modelName">模型名字</param>
        ///<param name="tableName">模型对应的表名字</param>
        ///<param name="p_id">模型记录对应的当前项目ID</param>
        public ModelInfo(int m_id,string modelName, string tableName, int p_id)
        {
            // Argument order is id, name, table, project; name and table are both strings, so
            // swapping them compiles unnoticed.
            this.p_id = p_id;
            this.modelName = modelName;
            this.tableName = tableName;
            this.m_id=m_id;
        }

        ///<summary>
        ///默认模型对象
        ///</summary>
        public ModelInfo()
        {
        }

        ///<summary>
        ///当前项目ID
        ///</summary>
        public int P_ID
        {
            get { return (this.p_id); }
            set { this.p_id = value; }
        }

        ///<summary>
        ///保存的模型记录ID
        ///</summary>
        public int M_ID
        {
            get { return (this.m_id); }
            set { this.m_id = value; }
        }

        ///<summary>
        ///模型的名字
        ///</summary>
        public string ModelName
        {
            get { return (this.modelName); }
            set { this.modelName = value; }
        }

        ///<summary>
        ///该模型对应的表名
        ///</summary>
        public string TableName
        {
            get { return (this.tableName); }
            set { this.tableName = value; }
        }
       
    }
}
