/*
 * Loads every row of the para table from the SQL Server database named by the ConnenctionString
 * application setting and returns it as a DataTable. NameManage uses this table to map column
 * types to code fragments.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CYSAREX.GenCode.CenterControl.Tools
{
    public class GenReader
    {
        public GenReader()
        {
        }

        public static DataTable GetGenTable()
        {
            DataSet ds = new DataSet("gender");
            try
            {
                string connectionString = System.Configuration.ConfigurationSettings.AppSettings["ConnenctionString"];
                using (SqlConnection myConnection = new SqlConnection(connectionString))
                {
                    string myQuery = "select * from para";
                    SqlDataAdapter da = new SqlDataAdapter(myQuery, myConnection);

                    myConnection.Open();
                    da.Fill(ds);
                    // The DataTable stays usable after the connection is disposed, because Fill
                    // has already copied the rows.
                    return ds.Tables[0];
                }
            }
            catch
            {
                // Any failure, such as a missing setting or an unreachable server, surfaces as a
                // new Exception with a fixed message and no inner exception.
                throw new Exception("非法路径");
            }
            finally
            {
            }
        }
    }
}
