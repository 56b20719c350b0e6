/*
 * Checks the schema readers against the Shop database. Both SQL Server readers run through one
 * theory, fed by the Readers member data, so each must list databases, tables and column metadata
 * the same way. Separate facts cover four areas: the Access type mapping, reached through
 * reflection; the foreign key text from DB2000; login checks; and stored procedure listings from
 * DB2005 and GenCodeDal. The static GlobeDB class holds its connection settings in Host, User and
 * Pwd, so each test sets all three before calling CreateUnSafeConnection and reading. The expected
 * counts assume Shop holds exactly the tables Customer and Orders and the one procedure
 * P_Customer_Insert.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.DBControl;
using CYSAREX.GenCode.Model;
using Xunit;

namespace GenCode.Tests
{
    /// <summary>
    /// 读取用户数据库的结构：DB2000、DB2005、GlobeDB 与存储过程
    /// </summary>
    public class SchemaReaderTests
    {
        /// <summary>
        /// Each object[] becomes one run of ReadersListDatabasesTablesAndColumns, so a reader added
        /// here must meet all of that test's expectations.
        /// </summary>
        public static IEnumerable<object[]> Readers()
        {
            yield return new object[] { new DB2000() };
            yield return new object[] { new DB2005() };
        }

        [Theory]
        [MemberData(nameof(Readers))]
        public void ReadersListDatabasesTablesAndColumns(IDBContorl reader)
        {
            // An empty table name selects the whole database, so GetAllDBInfos below returns the
            // columns of every table.
            DBsetting shop = Server.Shop("");
            Assert.Contains("Shop", reader.GetAllDBS(shop).Rows.Cast<DataRow>().Select(r => (string)r[0]));
            // Assert.Equal compares in order, so the reader must return Customer before Orders.
            Assert.Equal(new[] { "Customer", "Orders" }, reader.GetAllTables(shop).Rows.Cast<DataRow>().Select(r => (string)r["name"]));

            IList<DBInfo> all = reader.GetAllDBInfos(shop);
            // 9 is Customer's six columns (see the GlobeDB count) plus Orders' three.
            Assert.Equal(9, all.Count);
            IList<DBInfo> orders = reader.GetAllDBInfos(Server.Shop("Orders"));
            Assert.Equal(new[] { "OrderID", "CustomerID", "Note" }, orders.Select(c => c.Column));
            // Index 2 is Note, the third column in the order asserted above; its length is
            // expected to be 200 and it must allow nulls.
            Assert.Equal("nvarchar", orders[2].Type);
            Assert.Equal(200, orders[2].Lenth);
            Assert.True(orders[2].CanNull);
            // Balance is looked up by name among all columns; precision 10 and scale 2 match the
            // decimal(10,2) that the generated SQL is expected to contain.
            DBInfo balance = all.Single(c => c.Column == "Balance");
            Assert.Equal(10, balance.Precision);
            Assert.Equal(2, balance.Decimal_digits);
        }

        [Fact]
        public void AccessColumnTypesHaveTheirSqlNames()
        {
            // GetAccessType is a private instance method, so it is found with NonPublic |
            // Instance; if the name changes, GetMethod returns null and Invoke throws.
            IDBContorl access = DBControlFactory.CreateNewDBC("Access");
            System.Reflection.MethodInfo type = access.GetType().GetMethod("GetAccessType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // 短整型、双精度、货币、小数、GUID、字符
            Assert.Equal(new[] { "smallint", "float", "money", "decimal", "uniqueidentifier", "char" }, new[] { 2, 5, 6, 131, 72, 129 }.Select(t => (string)type.Invoke(access, new object[] { t })));
            // NameManage.GetPara reads the type table, which must be loaded first;
            // Server.FillTable loads it at most once.
            Server.FillTable();
            // GetPara maps a SQL type name to the value stored under the given key; here "cstype"
            // gives the C# type name.
            Assert.Equal("Guid", CYSAREX.GenCode.CenterControl.Rule.NameManage.GetPara("uniqueidentifier", "cstype"));
        }

        [Fact]
        public void Db2000ReadsTheForeignKey()
        {
            // The foreign key text has the form "column OF table", naming the referenced column
            // and table.
            DBInfo fk = new DB2000().GetAllDBInfos(Server.Shop("Orders")).Single(c => c.Column == "CustomerID");
            Assert.Equal("CustomerID OF Customer", fk.ForeignKey);
        }

        [Fact]
        public void ConnectionIsCheckedWithTheLogin()
        {
            Assert.True(new DB2005().CheckConnectionString(Server.Shop("")));
            // The login is rejected on the password alone; the database and table are empty.
            Assert.False(new DB2000().CheckConnectionString(new DBsetting(Server.Host, Server.User, "wrong", "", "")));

            // GlobeDB's settings are static and shared by every test in the process, so each test
            // sets all three before connecting.
            GlobeDB.Host = Server.Host;
            GlobeDB.User = Server.User;
            // An empty password and a wrong one must both fail; only the configured password
            // succeeds.
            GlobeDB.Pwd = "";
            Assert.False(GlobeDB.CreateUnSafeConnection());
            GlobeDB.Pwd = "wrong";
            Assert.False(GlobeDB.CreateUnSafeConnection());
            GlobeDB.Pwd = Server.Password;
            Assert.True(GlobeDB.CreateUnSafeConnection());
        }

        [Fact]
        public void GlobeDbReadsTheUserDatabase()
        {
            GlobeDB.Host = Server.Host;
            GlobeDB.User = Server.User;
            GlobeDB.Pwd = Server.Password;
            Assert.True(GlobeDB.CreateUnSafeConnection());
            Assert.Contains("Shop", GlobeDB.GetAllDBS().Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Equal(2, GlobeDB.GetAllTables("Shop").Rows.Count);
            // Customer has six columns; Shop has two tables.
            Assert.Equal(6, GlobeDB.GetAllDBInfos("Shop", "Customer").Count);
            // The table is named with its database and schema, so the query does not depend on the
            // connection's current database; the using block disposes the reader.
            using (SqlDataReader rd = GlobeDB.ExecuteSqlRd("select Name, Balance from Shop.dbo.Customer where Age = 30"))
            {
                Assert.True(rd.Read());
                Assert.Equal("张三", rd.GetString(0));
                Assert.Equal(12.50m, rd.GetDecimal(1));
                // Exactly one customer has Age 30.
                Assert.False(rd.Read());
            }
        }

        [Fact]
        public void StoredProceduresAndTheirParametersAreListed()
        {
            DBsetting shop = Server.Shop("");
            DataTable procs = new DB2005().GetAllProc(shop);
            // Single throws unless exactly one procedure is listed.
            Assert.Equal("P_Customer_Insert", procs.Rows.Cast<DataRow>().Single()["ROUTINE_NAME"]);
            // The three rows are @Name, @Age and @CustomerID.
            Assert.Equal(3, new DB2005().GetAllProcPara(shop).Rows.Count);
            // This overload takes the connection string from DBsetting.ToString() and returns the
            // procedure text in routine_definition.
            Assert.Contains("INSERT INTO Customer", (string)GenCodeDal.GetAllProc(shop.ToString()).Rows[0]["routine_definition"]);
            Assert.Equal(3, GenCodeDal.GetAllProcPara(shop, "P_Customer_Insert").Rows.Count);

            // Parameters come back in declaration order. The output parameter has the mode INOUT,
            // and the int parameters report a length of 0.
            IList<ParamterInfo> paras = GenCodeDal.GetAllProcParaList(shop.ToString(), "P_Customer_Insert");
            Assert.Equal(new[] { "@Name", "@Age", "@CustomerID" }, paras.Select(p => p.P_name));
            Assert.Equal(new[] { "varchar", "int", "int" }, paras.Select(p => p.P_type));
            Assert.Equal(new[] { "IN", "IN", "INOUT" }, paras.Select(p => p.P_Model));
            Assert.Equal(new[] { 50, 0, 0 }, paras.Select(p => p.P_Length));
            // An unknown procedure yields an empty list, not null.
            Assert.Empty(GenCodeDal.GetAllProcParaList(shop, "P_None"));
        }
    }
}
