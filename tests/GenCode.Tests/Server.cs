/*
 * Reads the test server's login once from the ConnenctionString app setting. It hands that login
 * out as Host, User and Password, and as DBsetting values for the Shop database. It also loads the
 * type table once per process, under a lock.
 */
using System.Configuration;
using System.Data.SqlClient;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.Model;

namespace GenCode.Tests
{
    /// <summary>
    /// 测试所用的服务器：tests/run.sh 启动的 SQL Server 替身，含 GenCode 元数据库和用户数据库 Shop
    /// </summary>
    static class Server
    {
        /// <summary>
        /// The key is spelled "ConnenctionString" and must match the config file exactly.
        /// </summary>
        static readonly SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder(ConfigurationSettings.AppSettings["ConnenctionString"]);
        /// <summary>
        /// Shared by every test class; read and set only inside the lock.
        /// </summary>
        static bool filled;

        public static string Host { get { return conn.DataSource; } }
        public static string User { get { return conn.UserID; } }
        public static string Password { get { return conn.Password; } }

        public static DBsetting Shop(string table)
        {
            // Pass "" for the whole database, or a table name to restrict column reads to that
            // table.
            return new DBsetting(Host, User, Password, "Shop", table);
        }

        /// <summary>加载类型对照表，程序启动时做一次</summary>
        public static void FillTable()
        {
            // xUnit can run test classes in parallel; the lock stops two of them from both calling
            // NameManage.FillTable.
            lock (conn)
            {
                if (!filled)
                    NameManage.FillTable();
                // If NameManage.FillTable throws, this line is not reached, so filled stays false
                // and the next call tries again.
                filled = true;
            }
        }
    }
}
