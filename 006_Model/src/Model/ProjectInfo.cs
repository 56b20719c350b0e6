/*
 * Holds one code generation project: its key, name, connection text, description, creation time
 * and database type. PID is the key that ModelInfo.P_ID, TableInfo.P_id and DalInfo.P_id refer to.
 * Unlike DBInfo and FunctionInfo, it carries no Serializable attribute.
 */
using System;

namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///模型代码生成文件工程主对象
    ///</summary>
    public class ProjectInfo
    {
        int p_id;
        string p_name;
        string p_dbconn;
        string p_content;
        /// <summary>
        /// DateTime.MinValue when the default constructor is used and no time is set.
        /// </summary>
        DateTime p_datetime;
        /// <summary>
        /// Database type is kept as a string rather than a CodeDBType value, so no conversion or
        /// check happens here.
        /// </summary>
        string p_dbtype;

        ///<summary>
        ///创建默认项目
        ///</summary>
        public ProjectInfo()
        {
        }

        ///<summary>
        ///创建新项目
        ///</summary>
        public ProjectInfo(int p_id, string p_name, string p_dbconn, string p_content, DateTime p_datetime, string p_dbtype)
        {
            this.p_id = p_id;
            this.p_name = p_name;
            this.p_dbconn = p_dbconn;
            this.p_content = p_content;
            this.p_datetime = p_datetime;
            this.p_dbtype = p_dbtype;
        }

        ///<summary>
        ///项目ID
        ///</summary>
        public int PID
        {
            get { return (this.p_id); }
            set { this.p_id = value; }
        }

        ///<summary>
        ///项目名称
        ///</summary>
        public string PName
        {
            get { return (this.p_name); }
            set { this.p_name = value; }
        }

        ///<summary>
        ///项目中DataBase连接信息
        ///</summary>
        public string PDataBaseConnection
        {
            get { return (this.p_dbconn); }
            set { this.p_dbconn = value; }
        }

        ///<summary>
        ///项目相关信息
        ///</summary>
        public string PContent
        {
            get { return (this.p_content); }
            set { this.p_content = value; }
        }

        ///<summary>
        ///项目创建时间
        ///</summary>
        public DateTime PCreateTime
        {
            get { return (this.p_datetime); }
            set { this.p_datetime = value; }
        }

        ///<summary>
        ///数据库类型
        ///</summary>
        public string P_DBType
        {
            get { return (this.p_dbtype); }
            set { this.p_dbtype = value; }
        }
    }
}
