/*
 * StoredCustomer is a class fixture: it saves a project holding the Customer table and reads back
 * the stored columns. TableCodeTests runs each code generator over those columns with a
 * NameContorl, then checks fragments of the generated text. Code writes and then reads each
 * generator's output. Compiles builds Model and DAL output in memory together with a minimal
 * SQLHelper, to prove the generated code compiles.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;
using Xunit;

namespace GenCode.Tests
{
    /// <summary>
    /// 项目中保存的表 Customer，类型对照表已加载
    /// </summary>
    public class StoredCustomer
    {
        /// <summary>
        /// Stored column order is CustomerID, Name, Age, Joined, Balance, Active, as the generated
        /// SELECT shows.
        /// </summary>
        public IList<DBInfo> Columns;

        public StoredCustomer()
        {
            // The type table must be loaded before the project is created and code is generated.
            Server.FillTable();
            GenCodeDal dal = new GenCodeDal();
            ProjectInfo p = new ProjectInfo();
            p.PName = "代码";
            p.PDataBaseConnection = Server.Shop("").ToString();
            p.PContent = "";
            p.P_DBType = "DB2005";
            // If saving fails, the assert fails the fixture's constructor, and with it every test
            // in TableCodeTests.
            Assert.True(dal.CreateProject(p, new[] { "Customer" }, Server.Shop(""), "db2005"));
            // Only Customer was passed in, so the project's first table is Customer.
            Columns = dal.GetColumnsByTID(dal.GetTableByPID(p.PID)[0].T_id);
        }

        /// <summary>
        /// isExt turns on nullable value types in the output: with true, Balance becomes decimal?
        /// while string fields stay string.
        /// </summary>
        public NameContorl Names(bool isExt)
        {
            NameContorl nc = new NameContorl();
            nc.Project_Model = "Customer";
            nc.Project_Namespace = "Shop";
            nc.IsExt = isExt;
            return nc;
        }

        /// <summary>
        /// Readthefile("") reads what Makethefile has just written, so the calls must run in this
        /// order; any "Unknown" in the text fails the test.
        /// </summary>
        public static string Code(Output o)
        {
            o.Makethefile();
            string code = o.Readthefile("");
            Assert.DoesNotContain("Unknown", code);
            return code;
        }

        /// <summary>编译写出的代码；DBUtility.SQLHelper 只给出所用的成员</summary>
        public static void Compiles(string client, string prefix, params string[] code)
        {
            // "#" is replaced by the client namespace and "@" by the type prefix. For example,
            // "Sql" gives SqlParameter and SqlDataReader, and "OleDb" gives OleDbParameter. The
            // helper text must contain no other "#" or "@".
            string helper = "namespace DBUtility { using System.Data; using System.Data.#; public abstract class SQLHelper { public static readonly string CONN_STRING_DTC_INV = \"\";"
                + " public static int ReturnNonQuery(string c, CommandType t, string s, params @Parameter[] p) { return 0; }"
                + " public static @DataReader ExecuteReader(string c, CommandType t, string s, params @Parameter[] p) { return null; } } }";
            // Only System.dll and System.Data.dll are referenced, so generated code must not need
            // other assemblies.
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Data.dll" });
            options.GenerateInMemory = true;
            // The helper is added as the last source, and everything is compiled in memory as one
            // assembly.
            CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, code.Concat(new[] { helper.Replace("#", client).Replace("@", prefix) }).ToArray());
            // Warnings are ignored; errors become strings, so a failing assert lists them.
            Assert.Empty(results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
        }
    }

    /// <summary>
    /// 单表代码：Model、IDAL、DAL、BLL、Factory 与 SQL
    /// </summary>
    public class TableCodeTests : IClassFixture<StoredCustomer>
    {
        /// <summary>
        /// One fixture instance is shared by every test in this class, so tests must not change
        /// Columns.
        /// </summary>
        readonly StoredCustomer table;
        public TableCodeTests(StoredCustomer table) { this.table = table; }

        [Fact]
        public void SqlServerModelNamesTheCSharpTypes()
        {
            string code = StoredCustomer.Code(new GenSqlServerModel(table.Columns, table.Names(false)));
            Assert.Contains("public class CustomerInfo", code);
            Assert.Contains("private int customerid;", code);
            Assert.Contains("private string name;", code);
            Assert.Contains("private DateTime joined;", code);
            Assert.Contains("private decimal balance;", code);
            Assert.Contains("private bool active;", code);

            string ext = StoredCustomer.Code(new GenSqlServerModel(table.Columns, table.Names(true)));
            // With isExt, value-type fields become nullable, but string does not.
            Assert.Contains("private decimal? balance;", ext);
            Assert.Contains("private string name;", ext);
        }

        [Fact]
        public void SqlServerDalNamesTheSqlDbTypesAndReaders()
        {
            string code = StoredCustomer.Code(new GenDAL(table.Columns, table.Names(false)));
            Assert.Contains("namespace Shop.SQLServerDAL", code);
            // VarChar uses the column's length 50; DateTime is written with size 8.
            Assert.Contains("new SqlParameter(PARM_NAME,SqlDbType.VarChar,50)", code);
            Assert.Contains("new SqlParameter(PARM_JOINED,SqlDbType.DateTime,8)", code);
            // Reader ordinals follow the column order: Balance is 4 and Active is 5.
            Assert.Contains("model.Balance=rdr.GetDecimal(4);", code);
            Assert.Contains("model.Active=rdr.GetBoolean(5);", code);
            Assert.Contains("if(info.Balance.HasValue == true)", StoredCustomer.Code(new GenDAL(table.Columns, table.Names(true))));
            Assert.Contains("private const string SQL_GETINFOBYPK = \"SELECT  CustomerID,Name,Age,Joined,Balance,Active from Customer where CustomerID=@CustomerID\";", code);

            // 主键不是第一列时，Delete 的参数数组只有主键一项
            string delete = StoredCustomer.Code(new GenDAL(table.Columns.Skip(1).Concat(table.Columns.Take(1)).ToList(), table.Names(false)));
            // The columns are rotated so CustomerID comes last. The text is sliced from "public
            // int Delete" to "GetAllInfo", so the check only sees the body of Delete; if either
            // marker is absent, Substring throws.
            delete = delete.Substring(delete.IndexOf("public int Delete"));
            Assert.Contains("parms[0].Value=info.CustomerID;", delete.Substring(0, delete.IndexOf("GetAllInfo")));

            // 以文件名、命名空间和类名构造
            GenDAL named = new GenDAL("GenDal_named.lxf", "Shop", "Customer", table.Columns);
            // The class name is the table name plus "DAL".
            Assert.Contains("public class CustomerDAL", StoredCustomer.Code(named));
            GenAccessDAL access = new GenAccessDAL("GenAccessDal_named.lxf", "Shop", "Customer", table.Columns);
            // The Access DAL is also written in the Shop.SQLServerDAL namespace.
            Assert.Contains("namespace Shop.SQLServerDAL", StoredCustomer.Code(access));

            // 命名空间只有空白：不写 namespace，也不多写结束括号
            NameContorl blank = table.Names(false);
            blank.Project_Namespace = " ";
            string plain = StoredCustomer.Code(new GenDAL(table.Columns, blank));
            // Equal counts show that no closing brace was added; they do not prove correct
            // nesting.
            Assert.Equal(plain.Count(c => c == '{'), plain.Count(c => c == '}'));
        }

        [Fact]
        public void DalCodeCompilesWithItsModel()
        {
            // Each pair is compiled in both nullable modes.
            foreach (bool ext in new[] { false, true })
            {
                // Model and DAL are compiled together because the DAL refers to CustomerInfo. The
                // SQL Server pair builds against SqlClient and the Access pair against OleDb.
                StoredCustomer.Compiles("SqlClient", "Sql", StoredCustomer.Code(new GenSqlServerModel(table.Columns, table.Names(ext))), StoredCustomer.Code(new GenDAL(table.Columns, table.Names(ext))));
                StoredCustomer.Compiles("OleDb", "OleDb", StoredCustomer.Code(new GenAccessModel(table.Columns, table.Names(ext))), StoredCustomer.Code(new GenAccessDAL(table.Columns, table.Names(ext))));
            }
        }

        [Fact]
        public void InterfacesFactoriesAndBusinessClassesAreWritten()
        {
            // Both interface generators must produce the same fragments.
            foreach (string idal in new[] { StoredCustomer.Code(new GenIDAL(table.Columns, table.Names(false))), StoredCustomer.Code(new GenAccessIDAL(table.Columns, table.Names(false))) })
            {
                // The key parameter is int because CustomerID is int.
                Assert.Contains("CustomerInfo GetInfoByPK (int id);", idal);
                Assert.Contains("using Shop.Model;", idal);
                Assert.Contains("namespace Shop.IDAL", idal);
                Assert.Contains("public interface ICustomerDAL", idal);
            }
            string factory = StoredCustomer.Code(new GenFactory(table.Columns, table.Names(false)));
            Assert.Contains("public static ICustomerDAL Create()", factory);
            // The factory builds the DAL type name at run time from a path plus ".CustomerDAL".
            Assert.Contains("string className = path + \".CustomerDAL\";", factory);
            string accessFactory = StoredCustomer.Code(new GenAccessFactory(table.Columns, table.Names(false)));
            // The Access factory instead names its method after the interface and fully qualifies
            // the interface type.
            Assert.Contains("public static Shop.IDAL.ICustomerDAL CreateICustomerDAL()", accessFactory);
            Assert.Contains("using System.Reflection;", accessFactory);
            Assert.Contains("string path = ", accessFactory);
            Assert.Contains("public CustomerInfo GetInfoByPK(int id)", StoredCustomer.Code(new GenBll(table.Columns, table.Names(false))));
            Assert.Contains("public CustomerInfo GetInfoByPK(int id)", StoredCustomer.Code(new GenAccessBLL(table.Columns, table.Names(false))));
        }

        [Fact]
        public void ServerSqlWritesTheProceduresWithTheColumnTypes()
        {
            // The SQL output goes through Makethefile and Readthefile directly rather than through
            // Code, so the "Unknown" check is not applied to it.
            GenServerSQL sql = new GenServerSQL(table.Columns, table.Names(false));
            GenBll bll = new GenBll(table.Columns, table.Names(false));
            sql.Makethefile();
            bll.Makethefile();
            string code = sql.Readthefile("");
            Assert.Contains("CREATE PROCEDURE P_Customer_INSERT", code);
            Assert.Contains("@Name varchar(50),", code);
            Assert.Contains("@Joined datetime,", code);
            // The precision and scale come from the column's Precision and Decimal_digits, 10 and
            // 2.
            Assert.Contains("@Balance decimal(10,2),", code);
            Assert.Contains("public CustomerInfo GetInfoByPK(int id)", bll.Readthefile(""));

            // 没有主键的表：过程有表名，按主键查询不留空的 WHERE，不写删除过程
            sql = new GenServerSQL(new List<DBInfo> { new DBInfo("Note", 1, "Body", 0, 0, "varchar", 50, 0, 0, 1, "", "", "") }, table.Names(false));
            sql.Makethefile();
            code = sql.Readthefile("");
            Assert.Contains("CREATE PROCEDURE P_Note_SELECT_BY_PK", code);
            // No WHERE appears anywhere, so the select-by-key procedure has no filter.
            Assert.DoesNotContain("WHERE", code);
            Assert.DoesNotContain("_DELETE", code);
        }

        [Fact]
        public void ModelAndAccessCodeNameTheCSharpTypes()
        {
            // GenModel prefixes fields with an underscore and makes Age int? even when isExt is
            // false, while Joined stays DateTime.
            string model = StoredCustomer.Code(new GenModel(table.Columns, table.Names(false)));
            Assert.Contains("private int? _age;", model);
            Assert.Contains("private DateTime _joined;", model);
            string access = StoredCustomer.Code(new GenAccessModel(table.Columns, table.Names(false)));
            Assert.Contains("private decimal balance;", access);
            string dal = StoredCustomer.Code(new GenAccessDAL(table.Columns, table.Names(false)));
            // Joined is read at ordinal 3, its position in the stored column order.
            Assert.Contains("model.Joined=rdr.GetDateTime(3);", dal);
            Assert.Contains("private const string SQL_GETINFOBYPK = \"SELECT  CustomerID,Name,Age,Joined,Balance,Active from Customer where CustomerID=@CustomerID\";", dal);
        }
    }
}
