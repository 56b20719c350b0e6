/*
 * Generates code from stored models and DALs and searches the text for expected lines. Using the
 * shared ShopProject fixture, it stores a Customer model with a sub-model and a CustomerDAL whose
 * functions differ in command and result kind. Those are loaded through GenModelDal or GenDalDal
 * and passed to GenPSModel, GenSuperDal or GenPSDAL. StoredCustomer.Code gives each generator's
 * text, while GenPSDAL writes a file with Makethefile that is read back by the same name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;
using Xunit;

namespace GenCode.Tests
{
    /// <summary>
    /// 关系代码：模型(GenPSModel)与 DAL 类(GenSuperDal、GenPSDAL)
    /// </summary>
    public class RelationCodeTests : IClassFixture<ShopProject>
    {
        readonly ShopProject shop;
        public RelationCodeTests(ShopProject shop) { this.shop = shop; }

        [Fact]
        public void ModelCodeHasItsColumnsAndSubModels()
        {
            // Joined is left out of the stored model, so the generated class can show that it
            // follows the stored columns.
            int customer = shop.NewModel("CustomerInfo", shop.Customer, shop.CustomerColumns.Where(c => c.Column != "Joined").ToList());
            int order = shop.NewModel("OrderInfo", shop.Orders, shop.OrderColumns);
            // The relation links CustomerID to the second Orders column, which makes OrderInfo a
            // sub-model of CustomerInfo.
            Assert.True(new GenCodeDal().InsertModelRelation(customer, order, shop.CustomerColumns[0].C_ID, shop.OrderColumns[1].C_ID));

            // 由名称、列和子模型构造
            string built = StoredCustomer.Code(new GenPSModel(new NameContorl("Shop", "Customer"), shop.CustomerColumns, new List<ModelInfo>()));
            Assert.Contains("public class CustomerInfo", built);
            // Built from all of the table's columns, this class does have _joined, unlike the one
            // loaded from the stored model.
            Assert.Contains("private DateTime _joined;", built);

            string code = StoredCustomer.Code(new GenPSModel(GenModelDal.GetFullModelbyID(customer)));
            Assert.Contains("public class CustomerInfo", code);
            Assert.Contains("private int _customerid;", code);
            Assert.Contains("private string _name;", code);
            // Age allows null, so it becomes int?; Name is a string and gets no ? form.
            Assert.Contains("private int? _age;", code);
            Assert.DoesNotContain("_joined", code);
            // The sub-model becomes a private field plus a property whose name is the upper-case
            // model name.
            Assert.Contains("private OrderInfo _orderinfo;", code);
            Assert.Contains("public OrderInfo ORDERINFO", code);
        }

        /// <summary>DAL 类：每种返回类型一个函数，存储过程与 SQL 语句都有</summary>
        int NewDal()
        {
            DalInfo d = new DalInfo();
            d.D_name = "CustomerDAL";
            d.P_id = shop.Project.PID;
            int dal = GenDalDal.InsertDal(d);
            IList<DBInfo> name = new[] { shop.CustomerColumns[1] };

            // Delete is a stored procedure with input @CustomerID and method parameter
            // @customerID, two names that differ only in case.
            int f = GenFunctionDal.InsertFunction(DalTests.Function(dal, "Delete", CommandKind.StoredProcedure, "P_Customer_Delete",
                ProcType.ExecuteNonquery, TypeTrans.SingleValue, TypeTrans.NoResult, "void"));
            GenFunctionDal.InsertParainput(f, new List<ParamterInfo> { new ParamterInfo("@CustomerID", "int", 4, "IN") });
            GenFunctionDal.InsertFunctionPara(f, new List<ParamterInfo> { new ParamterInfo("@customerID", "int", 4, "IN") });

            // Reset is SQL text with a method parameter and no stored inputs.
            f = GenFunctionDal.InsertFunction(DalTests.Function(dal, "Reset", CommandKind.SQLText, "update Customer set Active=1",
                ProcType.ExecuteNonquery, TypeTrans.NoResult, TypeTrans.NoResult, "void"));
            GenFunctionDal.InsertFunctionPara(f, new List<ParamterInfo> { new ParamterInfo("@CustomerID", "int", 4, "IN") });

            f = GenFunctionDal.InsertFunction(DalTests.Function(dal, "Count", CommandKind.SQLText, "select count(*) from Customer where Age>@Age",
                ProcType.ExecuteScalar, TypeTrans.SingleValue, TypeTrans.SingleValue, "int"));
            GenFunctionDal.InsertParainput(f, new List<ParamterInfo> { new ParamterInfo("@Age", "int", 4, "IN") });
            GenFunctionDal.InsertFunctionPara(f, new List<ParamterInfo> { new ParamterInfo("@age", "int", 4, "IN") });

            // GetAll reads a list of CustomerInfo filled from the first two Customer columns.
            f = GenFunctionDal.InsertFunction(DalTests.Function(dal, "GetAll", CommandKind.StoredProcedure, "P_Customer_SelectAll",
                ProcType.ExecuteReader, TypeTrans.NoResult, TypeTrans.IListModel, "CustomerInfo"));
            GenFunctionDal.InsertParaOutput(f, shop.CustomerColumns.Take(2).ToList());

            // GetByName's only method parameter is a CustomerInfo, so its @Name input has to be
            // filled from that object.
            f = GenFunctionDal.InsertFunction(DalTests.Function(dal, "GetByName", CommandKind.SQLText, "select CustomerID, Name from Customer where Name=@Name",
                ProcType.ExecuteReader, TypeTrans.Model, TypeTrans.Model, "CustomerInfo"));
            GenFunctionDal.InsertParainput(f, new List<ParamterInfo> { new ParamterInfo("@Name", "varchar", 50, "IN") });
            GenFunctionDal.InsertParaOutput(f, shop.CustomerColumns.Take(2).ToList());
            GenFunctionDal.InsertFunctionPara(f, new List<ParamterInfo> { new ParamterInfo("@info", "CustomerInfo", 0, "IN") });
            return dal;
        }

        [Fact]
        public void DalCodeRunsEachFunctionAsItsResultKindSays()
        {
            // GetFullDalByPK loads the DAL together with its functions and their parameters.
            string code = StoredCustomer.Code(new GenSuperDal(GenDalDal.GetFullDalByPK(NewDal())));
            Assert.Contains("private const string P_CUSTOMER_DELETE=\"P_Customer_Delete\";", code);
            // 只差大小写的参数名只写一个常量
            Assert.Single(code.Split('\n'), l => l.Contains("private const string PARM_CUSTOMERID="));
            // The C# argument name comes from the method parameter, not from the input:
            // @customerID gives customerID.
            Assert.Contains("public void Delete(int customerID)", code);
            Assert.Contains("new SqlParameter(PARM_CUSTOMERID,SqlDbType.Int,4)", code);
            Assert.Contains("SqlHelper.ExecuteNonQuery(SqlHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure,P_CUSTOMER_DELETE,parms);", code);

            Assert.Contains("public int Count(int age)", code);
            // The ExecuteScalar result is cast to the declared return type, int.
            Assert.Contains("return (int)SqlHelper.ExecuteScalar(SqlHelper.CONN_STRING_DTC_INV, CommandType.Text,\"select count(*) from Customer where Age>@Age\",parms);", code);
            Assert.Contains("SqlHelper.ExecuteNonQuery(SqlHelper.CONN_STRING_DTC_INV, CommandType.Text,\"update Customer set Active=1\",parms);", code);
            Assert.Contains("using System.Collections.Generic;", code);

            // For an IListModel result the return type is an IList of the stored class name, even
            // though only "CustomerInfo" was stored.
            Assert.Contains("public IList<CustomerInfo> GetAll()", code);
            Assert.Contains("IList<CustomerInfo> lists = new List<CustomerInfo>();", code);
            Assert.Contains("SqlHelper.ExecuteReader(SqlHelper.CONN_STRING_DTC_INV, CommandType.StoredProcedure, P_CUSTOMER_SELECTALL, parms)", code);
            Assert.Contains("_info.Name = rdr.GetString(1);", code);
            // The new _info object is created inside the read loop, so each row fills its own
            // object.
            Assert.True(code.IndexOf("_info = new") > code.IndexOf("while(rdr.Read())"));

            Assert.Contains("public CustomerInfo GetByName(CustomerInfo paraInfo)", code);
            // Input values come from the paraInfo property with the same name as the input,
            // without its @.
            Assert.Contains("parms[0].Value=paraInfo.Name;", code);
            Assert.Contains("CommandType.Text, \"select CustomerID, Name from Customer where Name=@Name\", parms)", code);
            Assert.Contains("return _info;", code);

            // 存储过程的输出参数也在参数数组里：数组所用的每个 PARM_ 常量都声明一次
            DalInfo d = new DalInfo();
            d.D_name = "ShelfDAL";
            d.P_id = shop.Project.PID;
            int dal = GenDalDal.InsertDal(d);
            int f = GenFunctionDal.InsertFunction(DalTests.Function(dal, "Insert", CommandKind.StoredProcedure, "P_Customer_Insert",
                ProcType.ExecuteNonquery, TypeTrans.MultiValue, TypeTrans.NoResult, "void"));
            // The third input, @CustomerID, is INOUT and has no method parameter, yet the array
            // still uses its constant.
            GenFunctionDal.InsertParainput(f, new List<ParamterInfo> { new ParamterInfo("@Name", "varchar", 50, "IN"), new ParamterInfo("@Age", "int", 4, "IN"), new ParamterInfo("@CustomerID", "int", 4, "INOUT") });
            GenFunctionDal.InsertFunctionPara(f, new List<ParamterInfo> { new ParamterInfo("@Name", "varchar", 50, "IN"), new ParamterInfo("@Age", "int", 4, "IN") });
            string[] lines = StoredCustomer.Code(new GenSuperDal(GenDalDal.GetFullDalByPK(dal))).Split('\n');
            // Takes the PARM_ name from every line that builds a SqlParameter and requires exactly
            // one declaration of it.
            foreach (string used in lines.Where(l => l.Contains("new SqlParameter(")).Select(l => Regex.Match(l, @"PARM_\w+").Value))
                Assert.Single(lines, l => l.Contains("private const string " + used + "="));
        }

        [Fact]
        public void ProviderDalCodeListsTheFunctions()
        {
            int dal = NewDal();
            // Only Project_Model is set, and it names the generated class.
            NameContorl nc = new NameContorl();
            nc.Project_Model = "CustomerDAL";
            // GenPSDAL is given the file name it writes; Readthefile below uses the same name
            // after Makethefile.
            GenPSDAL gen = new GenPSDAL(nc, shop.CustomerColumns, "GenPSDAL.lxf", GenDalDal.GetDalByPK(dal));
            gen.Makethefile();
            string code = gen.Readthefile("GenPSDAL.lxf");
            Assert.Contains("public class CustomerDAL", code);
            // In this output the functions appear with empty parameter lists, unlike the
            // GenSuperDal code above.
            Assert.Contains("public void Delete()", code);
            Assert.Contains("public CustomerInfo GetByName()", code);
        }
    }
}
