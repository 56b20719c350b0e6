/*
 * Runs SQL text or stored procedures against SQL Server through ADO.NET and returns an
 * affected-row count, a live reader, a DataSet or one DataTable. Every public method builds a new
 * SqlCommand and passes it through PrepareCommand, which opens the connection if needed, sets the
 * text, type and optional transaction, and attaches the parameters. The parameters are cleared
 * from the command afterwards. The connection-string overloads create their own connection and
 * close it when done, except ExecuteReader, which leaves it open for the reader it returns. The
 * transaction overload uses the transaction's connection and leaves it open for the caller.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace CYSAREX.GenCode.Core
{
    ///<summary>
    ///数据访问助手：执行元数据库的存储过程和SQL语句
    ///</summary>
    public abstract class SQLHelper
    {
        ///<summary>
        ///元数据库连接字符串,读取配置项"ConnenctionString"
        ///</summary>
        public static readonly string CONN_STRING_DTC_INV = ConfigurationSettings.AppSettings["ConnenctionString"];

        ///<summary>
        ///在事务中执行命令,返回影响的行数
        ///</summary>
        public static int ExecuteNonQuery(SqlTransaction trans, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            // The command runs on the transaction's own connection, so the caller keeps ownership
            // of both; nothing here commits, rolls back or closes.
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            // Clearing detaches the SqlParameter objects so the caller can attach the same array
            // to another command; ADO.NET refuses to add a parameter that another command's
            // collection still holds.
            cmd.Parameters.Clear();
            return val;
        }

        ///<summary>
        ///按连接字符串执行命令,返回影响的行数
        ///</summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            // The using block closes the connection even when ExecuteNonQuery throws;
            // PrepareCommand is what opens it.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        ///<summary>
        ///执行命令返回SqlDataReader,关闭Reader时连接同时关闭
        ///</summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            // There is no using block here because the connection must outlive this method: the
            // returned reader still reads through it.
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // CloseConnection ties the connection's life to the reader, so the caller must
                // close or dispose the reader to release the connection.
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                // On failure there is no reader to close the connection, so it is closed here
                // before the exception is passed on unchanged.
                conn.Close();
                throw;
            }
        }

        ///<summary>
        ///执行命令,结果填入以tableName命名的DataSet表
        ///</summary>
        public static DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, SqlParameter[] commandParameters, string tableName)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                DataSet ds = new DataSet();
                // Fill puts the first result set into a table named tableName; the connection is
                // already open from PrepareCommand, so Fill leaves it open and the using block
                // closes it.
                new SqlDataAdapter(cmd).Fill(ds, tableName);
                cmd.Parameters.Clear();
                return ds;
            }
        }

        ///<summary>
        ///执行命令,返回结果的DataTable
        ///</summary>
        public static DataTable ExecuteDataTable(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            // Delegates with the table name "Table" and returns only the first table; if the
            // command yields several result sets, the rest are dropped.
            return ExecuteDataSet(connectionString, cmdType, cmdText, commandParameters, "Table").Tables[0];
        }

        ///<summary>
        ///准备执行的命令
        ///</summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            // Opening only a closed connection lets the transaction path reuse the caller's open
            // connection, while the other paths open their new one.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandType = cmdType;
            // The transaction is set only when one is given; a command on a connection with a
            // pending transaction must carry it or ADO.NET refuses to run it.
            if (trans != null)
                cmd.Transaction = trans;
            // A null array adds no parameters, so commands without parameters can pass null.
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
