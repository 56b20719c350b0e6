/*
 * Stores models built from a project's table columns, relates them as parent and sub-model, and
 * deletes them again, through GenCodeDal and GenModelDal. ShopProject is an xUnit class fixture.
 * It is built once for each test class that uses it, creating a project with Customer and Orders
 * and keeping their TableInfo and stored columns. NewModel then adds a model with a chosen subset
 * of those columns. The single test walks one model through insert, lookup, relation edits, full
 * load and deletion in that order, since each step reads what the previous one left.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYSAREX.GenCode.Core;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;
using Xunit;

namespace GenCode.Tests
{
    /// <summary>
    /// 保存了 Customer 和 Orders 两个表的项目
    /// </summary>
    public class ShopProject
    {
        /// <summary>
        /// All three groups of fields are filled once by the constructor and shared by every test
        /// in a class using this fixture.
        /// </summary>
        public ProjectInfo Project = new ProjectInfo();
        public TableInfo Customer, Orders;
        public IList<DBInfo> CustomerColumns, OrderColumns;

        public ShopProject()
        {
            Server.FillTable();
            GenCodeDal dal = new GenCodeDal();
            Project.PName = "关系";
            Project.PDataBaseConnection = Server.Shop("").ToString();
            Project.PContent = "";
            Project.P_DBType = "DB2005";
            Assert.True(dal.CreateProject(Project, new[] { "Customer", "Orders" }, Server.Shop(""), "db2005"));
            // Tables come back in the order given to CreateProject, so index 0 is Customer and
            // index 1 is Orders.
            IList<TableInfo> tables = dal.GetTableByPID(Project.PID);
            Customer = tables[0];
            Orders = tables[1];
            CustomerColumns = dal.GetColumnsByTID(Customer.T_id);
            OrderColumns = dal.GetColumnsByTID(Orders.T_id);
        }

        /// <summary>新建模型，含所选的列</summary>
        public int NewModel(string name, TableInfo table, IList<DBInfo> columns)
        {
            GenCodeDal dal = new GenCodeDal();
            ModelInfo m = new ModelInfo();
            m.ModelName = name;
            m.TableName = table.T_name;
            m.P_ID = Project.PID;
            int id;
            // InsertModel reports the new model id through out. Each chosen column is then linked
            // to that id by its name and stored column id.
            Assert.True(dal.InsertModel(m, out id));
            foreach (DBInfo c in columns)
                Assert.True(dal.InsertModelColumn(c.Column, c.C_ID, id));
            return id;
        }
    }

    /// <summary>
    /// 模型、模型的列与子模型关系
    /// </summary>
    public class ModelTests : IClassFixture<ShopProject>
    {
        readonly ShopProject shop;
        public ModelTests(ShopProject shop) { this.shop = shop; }

        [Fact]
        public void ModelWithColumnsAndSubModelIsStoredReadAndDeleted()
        {
            GenCodeDal dal = new GenCodeDal();
            // The Customer model takes only the first two columns, CustomerID and Name, so four
            // columns stay outside it.
            int customer = shop.NewModel("CustomerInfo", shop.Customer, shop.CustomerColumns.Take(2).ToList());
            int order = shop.NewModel("OrderInfo", shop.Orders, shop.OrderColumns);

            Assert.Equal(new[] { "Age", "Joined", "Balance", "Active" }, dal.GetColumnsNotInModel(customer, shop.Customer.T_id).Select(c => c.Column));
            Assert.Equal(shop.Customer.T_id, dal.GetTableIDByMID(customer));
            // An id with no model gives -1 instead of throwing.
            Assert.Equal(-1, dal.GetTableIDByMID(0));
            ModelInfo byId = dal.GetModelByID(customer);
            Assert.Equal("CustomerInfo", byId.ModelName);
            Assert.Equal("Customer", byId.TableName);
            Assert.Equal(new[] { "CustomerInfo", "OrderInfo" }, dal.GetModelByPID(shop.Project.PID).Select(m => m.ModelName));
            Assert.Equal(2, new GenModelDal().GetModelByProject(shop.Project).Count);

            // 子模型：Customer.CustomerID 关联 Orders.CustomerID
            Assert.True(dal.InsertModelRelation(customer, order, shop.CustomerColumns[0].C_ID, shop.OrderColumns[0].C_ID));
            DataView children = dal.GetChildModel(customer);
            Assert.Equal(1, children.Count);
            // The relation id is read from the mr_id column of the child view. The relation is
            // then changed to point at the second Orders column.
            int relation = (int)children[0]["mr_id"];
            Assert.True(dal.UpdateModelRelation(relation, customer, order, shop.CustomerColumns[0].C_ID, shop.OrderColumns[1].C_ID));
            DataView one = dal.GetChildModelByID(relation);
            Assert.Equal(order, (int)one[0]["s_id"]);
            Assert.Equal(shop.OrderColumns[1].C_ID, (int)one[0]["s_cid"]);

            // The full load gathers the model's own columns in self, its related models in
            // submodel, and the linking column in foreign.
            ModelInfo full = GenModelDal.GetFullModelbyID(customer);
            Assert.Equal("CustomerInfo", full.ModelName);
            Assert.Equal(new[] { "CustomerID", "Name" }, full.self.Select(c => c.Column));
            Assert.Equal("OrderInfo", full.submodel.Single().ModelName);
            Assert.Equal("CustomerID", full.foreign.Single().Column);

            Assert.True(dal.DeleteModelRelation(relation));
            Assert.Equal(0, dal.GetChildModel(customer).Count);
            // A second delete of the same relation returns false, so the result tells whether a
            // row was removed.
            Assert.False(dal.DeleteModelRelation(relation));

            int modelColumn;
            // The model column id is read with a direct query on ModelColumns, using the model id
            // and the column name.
            using (SqlDataReader rd = SQLHelper.ExecuteReader(SQLHelper.CONN_STRING_DTC_INV, CommandType.Text,
                "SELECT mc_id FROM ModelColumns WHERE m_id = @m AND mc_name = 'Name'", new SqlParameter("@m", customer)))
            {
                Assert.True(rd.Read());
                modelColumn = rd.GetInt32(0);
            }
            Assert.True(dal.DeleteModelColumn(modelColumn));
            Assert.Equal(new[] { "CustomerID" }, dal.GetColumnsByMID(customer).Select(c => c.Column));

            Assert.True(dal.DeleteModel(customer));
            Assert.True(dal.DeleteModel(order));
            Assert.Empty(dal.GetModelByPID(shop.Project.PID));
            // Deleting the removed model again returns false, just as it does for relations.
            Assert.False(dal.DeleteModel(customer));
        }
    }
}
