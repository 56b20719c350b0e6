/*
 * Loads every row of the para table from SQL Server into a DataTable, using the connection string
 * stored under the ConnenctionString app setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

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
            string ConnenctionString = ConfigurationSettings.AppSettings["ConnenctionString"];
            using (SqlConnection connection = new SqlConnection(ConnenctionString))
            {
                string cls_str = "select * from para";

                SqlDataAdapter adp = new SqlDataAdapter(cls_str, connection);
                connection.Open();
                adp.Fill(ds);
                // The returned DataTable stays usable after the using block disposes the
                // connection.
                return ds.Tables[0];
            }
        }
        catch
        {
            // Any failure, from reading the configuration to running the query, is replaced by a
            // new Exception with a fixed message.
            throw new Exception("非法路径");
        }
        finally
        {
        }
    }
}
