/*
 * Holds the connection settings and turns them into either a SQL Server connection string through
 * ToString or an OLE DB Jet string through ToAccessConnString. Both strings are built from the
 * current field values at call time, so a property set afterwards changes the next string. The
 * fields start as empty strings, so a default instance yields a string with empty values.
 */
using System;

namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///SQLServer数据库配置信息
    ///</summary>
    [Serializable]
    public class DBsetting
    {
        string strserver = string.Empty;
        string strcurrentdb = string.Empty;
        /// <summary>
        /// Used by neither connection string; it only carries the table selection along with the
        /// settings.
        /// </summary>
        string strcurrenttable = string.Empty;
        string struser = string.Empty;
        string strpwd = string.Empty;

        ///<summary>
        ///数据库信息初始化
        ///</summary>
        public DBsetting()
        {
        }

        ///<summary>
        ///数据库信息初始化
        ///</summary>
        ///<param name="strserver">数据库服务器IP地址</param>
        ///<param name="struser">数据库连接用户ID</param>
        ///<param name="strpwd">数据库连接密码</param>
        ///<param name="strcurrentdb">数据库名字</param>
        ///<param name="strcurrenttable">为最初始模型表选择</param>
        public DBsetting(string strserver, string struser,string strpwd, string strcurrentdb, string strcurrenttable)
        {
            this.strserver = strserver;
            this.struser = struser;
            this.strpwd = strpwd;
            this.strcurrentdb = strcurrentdb;
            this.strcurrenttable = strcurrenttable;
        }

        ///<summary>
        ///数据库服务器IP地址配置
        ///</summary>
        public string Strserver
        {
            get { return strserver; }
            set { strserver = value; }
        }

        ///<summary>
        ///数据库名字配置
        ///</summary>
        public string Strcurrentdb
        {
            get { return strcurrentdb; }
            set { strcurrentdb = value; }
        }

        ///<summary>
        ///初始化表为选择表的模型对象
        ///</summary>
        public string Strcurrenttable
        {
            get { return strcurrenttable; }
            set { strcurrenttable = value; }
        }

        ///<summary>
        ///数据库连接用户ID
        ///</summary>
        public string Struser
        {
            get { return struser; }
            set { struser = value; }
        }


        ///<summary>
        ///数据库连接用户密码
        ///</summary>
        public string Strpwd
        {
            get { return strpwd; }
            set { strpwd = value; }
        }

        ///<summary>
        ///得到SQLServer连接字符串
        ///</summary>
        public override string ToString()
        {
            //创建数据库配置连接字符串
            System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
            // Example: user u, password p, server s and an empty database give Persist Security
            // Info=False;User ID=u;Password=p;Server=s.
            sb.Append("Persist Security Info=False;User ID=");
            sb.Append(struser);
            sb.Append(";Password=");
            sb.Append(strpwd);
            sb.Append(";Server=");
            sb.Append(strserver);
            // The catalog part is appended only for a non-empty database name, so settings used
            // before a database is chosen still give a server-level string.
            if (!string.IsNullOrEmpty(strcurrentdb))
            {
                sb.Append(";Initial Catalog=");
                sb.Append(strcurrentdb);
            }
            return sb.ToString();
        }

        ///<summary>
        ///Access文件连接字符串
        ///</summary>
        public string ToAccessConnString()
        {
            //创建数据库配置连接字符串
            System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
            // In this string strserver stands for the Access file path rather than a server name,
            // and user, password and database are not used.
            sb.Append("Provider=Microsoft.Jet.OLEDB.4.0;");
            sb.Append("Data Source=");
            sb.Append(strserver);
            return sb.ToString();
        }
    }
}
