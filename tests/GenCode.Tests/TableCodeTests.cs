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
        public IList<DBInfo> Columns;

        public StoredCustomer()
        {
            Server.FillTable();
            GenCodeDal dal = new GenCodeDal();
            ProjectInfo p = new ProjectInfo();
            p.PName = "代码";
            p.PDataBaseConnection = Server.Shop("").ToString();
            p.PContent = "";
            p.P_DBType = "DB2005";
            Assert.True(dal.CreateProject(p, new[] { "Customer" }, Server.Shop(""), "db2005"));
            Columns = dal.GetColumnsByTID(dal.GetTableByPID(p.PID)[0].T_id);
        }

        public NameContorl Names(bool isExt)
        {
            NameContorl nc = new NameContorl();
            nc.Project_Model = "Customer";
            nc.Project_Namespace = "Shop";
            nc.IsExt = isExt;
            return nc;
        }

        public static string Code(Output o)
        {
            o.Makethefile();
            string code = o.Readthefile("");
            Assert.DoesNotContain("Unknown", code);
            return code;
        }
    }

    /// <summary>
    /// 单表代码：Model、IDAL、DAL、BLL、Factory 与 SQL
    /// </summary>
    public class TableCodeTests : IClassFixture<StoredCustomer>
    {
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
            Assert.Contains("private decimal? balance;", ext);
            Assert.Contains("private string name;", ext);
        }

        [Fact]
        public void SqlServerDalNamesTheSqlDbTypesAndReaders()
        {
            string code = StoredCustomer.Code(new GenDAL(table.Columns, table.Names(false)));
            Assert.Contains("namespace Shop.SQLServerDAL", code);
            Assert.Contains("new SqlParameter(PARM_NAME,SqlDbType.VarChar,50)", code);
            Assert.Contains("new SqlParameter(PARM_JOINED,SqlDbType.DateTime,8)", code);
            Assert.Contains("model.Balance=rdr.GetDecimal(4);", code);
            Assert.Contains("model.Active=rdr.GetBoolean(5);", code);
            Assert.Contains("if(info.Balance.HasValue == true)", StoredCustomer.Code(new GenDAL(table.Columns, table.Names(true))));
        }

        [Fact]
        public void InterfacesFactoriesAndBusinessClassesAreWritten()
        {
            foreach (string idal in new[] { StoredCustomer.Code(new GenIDAL(table.Columns, table.Names(false))), StoredCustomer.Code(new GenAccessIDAL(table.Columns, table.Names(false))) })
            {
                Assert.Contains("CustomerInfo GetInfoByPK (int id);", idal);
                Assert.Contains("using Shop.Model;", idal);
                Assert.Contains("namespace Shop.IDAL", idal);
                Assert.Contains("public interface ICustomerDAL", idal);
            }
            Assert.Contains("public static ICustomerDAL Create()", StoredCustomer.Code(new GenFactory(table.Columns, table.Names(false))));
            Assert.Contains("public static Shop.IDAL.ICustomerDAL CreateICustomerDAL()", StoredCustomer.Code(new GenAccessFactory(table.Columns, table.Names(false))));
            Assert.Contains("public CustomerInfo GetInfoByPK(int id)", StoredCustomer.Code(new GenBll(table.Columns, table.Names(false))));
            Assert.Contains("public CustomerInfo GetInfoByPK(int id)", StoredCustomer.Code(new GenAccessBLL(table.Columns, table.Names(false))));
        }

        [Fact]
        public void ServerSqlWritesTheProceduresWithTheColumnTypes()
        {
            string code = StoredCustomer.Code(new GenServerSQL(table.Columns, table.Names(false)));
            Assert.Contains("CREATE PROCEDURE P_Customer_INSERT", code);
            Assert.Contains("@Name varchar(50),", code);
            Assert.Contains("@Joined datetime,", code);
        }

        [Fact]
        public void ModelAndAccessCodeNameTheCSharpTypes()
        {
            string model = StoredCustomer.Code(new GenModel(table.Columns, table.Names(false)));
            Assert.Contains("private int? _age;", model);
            Assert.Contains("private DateTime _joined;", model);
            string access = StoredCustomer.Code(new GenAccessModel(table.Columns, table.Names(false)));
            Assert.Contains("private decimal balance;", access);
            string dal = StoredCustomer.Code(new GenAccessDAL(table.Columns, table.Names(false)));
            Assert.Contains("model.Joined=rdr.GetDateTime(3);", dal);
        }
    }
}
