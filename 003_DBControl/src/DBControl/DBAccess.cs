/*
 * Reads the schema of an Access database through OLE DB, using the connection string from
 * DBsetting.ToAccessConnString. GetAllDBInfos works on the single table in Strcurrenttable. It
 * merges the provider's primary-key rows and column rows with the AutoIncrement flag from
 * FillSchema. GetAccessType turns each OLE DB type code into a SQL Server type name. GetAllTables
 * returns only the schema rows whose table type is TABLE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using CYSAREX.GenCode.Model;

namespace CYSAREX.GenCode.DBControl
{
    class DBAccess : IDBContorl
    {
        public bool CheckConnectionString(DBsetting mysetting)
        {
            // Any exception while opening gives false, and the finally block closes the connection
            // either way.
            OleDbConnection conn = new OleDbConnection(GetConnectionString(mysetting));
            try
            {
                conn.Open();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        public string GetConnectionString(DBsetting mysetting)
        {
            return mysetting.ToAccessConnString();
        }

        public IList<DBInfo> GetAllDBInfos(DBsetting mysetting)
        {
            IList<DBInfo> ret = new List<DBInfo>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString(mysetting)))
            {
                conn.Open();
                // The restriction array is catalog, schema, table. The two nulls leave catalog and
                // schema open, so only the key columns of the current table come back.
                DataTable dtPrimaryKeys = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Primary_Keys, new object[] { null, null, mysetting.Strcurrenttable });
                string PrimaryKey = string.Empty;
                if (dtPrimaryKeys.Rows.Count == 0) PrimaryKey = "";
                else PrimaryKey = dtPrimaryKeys.Rows[0]["COLUMN_NAME"].ToString();
                DataTable dtColumns = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Columns, new object[] { null, null, mysetting.Strcurrenttable });
                //自动编号列
                DataTable dtSchema = new DataTable();
                // FillSchema with SchemaType.Source reads column metadata without fetching rows.
                // Its AutoIncrement flag is the only source of identity information here.
                new OleDbDataAdapter("select * from [" + mysetting.Strcurrenttable + "]", conn).FillSchema(dtSchema, SchemaType.Source);
                //获取对象列表
                DataRow[] drary = dtColumns.Select("", "ordinal_position asc");
                // The rows are taken in ordinal_position order, so the list follows the table's
                // column order.
                for (int i = 0; i < drary.Length; i++)
                {
                    DataRow dc = drary[i];
                    DBInfo info = new DBInfo();
                    info.CanNull = System.Convert.ToBoolean(dc["IS_NULLABLE"]);
                    info.Colid = System.Convert.ToInt32(dc["ORDINAL_POSITION"]);
                    string ColumnN = dc["COLUMN_NAME"].ToString();
                    info.Column = ColumnN;
                    info.Decimal_digits = 0;
                    info.DefaultValue = "";
                    info.Description = "";
                    // Every primary-key row is checked, so each column of a composite key is
                    // marked. Identity is looked up only for key columns, so an AutoIncrement
                    // column outside the key is reported with Identity false.
                    if (dtPrimaryKeys.Rows.Cast<DataRow>().Any(r => r["COLUMN_NAME"].ToString() == ColumnN))
                    {
                        info.Identity = dtSchema.Columns[ColumnN].AutoIncrement;
                        info.PrimaryKey = true;
                    }
                    else
                    {
                        info.Identity = false;
                        info.PrimaryKey = false;
                    }
                    info.ShowName = ColumnN;
                    info.Tablename = mysetting.Strcurrenttable;
                    // DATA_TYPE holds an OleDbType code.
                    info.Type = GetAccessType(System.Convert.ToInt32(dc["DATA_TYPE"]));
                    ret.Add(info);
                }

                conn.Close();
                return ret;
            }
        }

        /// <summary>
        /// Maps OleDbType codes to SQL Server type names. For example, OleDbType.LongVarWChar gives
        /// ntext. Any code not listed, such as OleDbType.BigInt, gives an empty string.
        /// </summary>
        private string GetAccessType(int ndatatype)
        {
            string ret = string.Empty;
            switch (ndatatype)
            {
                case (int)OleDbType.SmallInt:
                    ret = "smallint";
                    break;
                case (int)OleDbType.Integer:
                    ret = "int";
                    break;
                case (int)OleDbType.Single:
                    ret = "real";
                    break;
                case (int)OleDbType.Double:
                    ret = "float";
                    break;
                case (int)OleDbType.Currency:
                    ret = "money";
                    break;
                case (int)OleDbType.Date:
                    ret = "datetime";//日期
                    break;
                case (int)OleDbType.Boolean:
                    ret = "bit";
                    break;
                case (int)OleDbType.UnsignedTinyInt:
                    ret = "tinyint";
                    break;
                case (int)OleDbType.Guid:
                    ret = "uniqueidentifier";
                    break;
                case (int)OleDbType.Numeric:
                    ret = "decimal";
                    break;
                case (int)OleDbType.LongVarWChar:
                    ret = "ntext";//备注
                    break;
                case (int)OleDbType.WChar:
                    ret = "varchar";//字符型
                    break;
                case (int)OleDbType.Binary:
                    ret = "image";//OLE
                    break;
                case (int)OleDbType.Char:
                    ret = "char";
                    break;
            }

            return ret;
        }

        public System.Data.DataTable GetAllDBS(DBsetting mysetting)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Data.DataTable GetAllTables(DBsetting mysetting)
        {
            DataTable dtb = new DataTable();
            using (OleDbConnection conn = new OleDbConnection(mysetting.ToAccessConnString()))
            {
                conn.Open();
                // The fourth restriction is TABLE_TYPE. The value TABLE leaves out rows of every
                // other type, such as VIEW.
                dtb = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
                conn.Close();
                return dtb;
            }
        }
    }
}
