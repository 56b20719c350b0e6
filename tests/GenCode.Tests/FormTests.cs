/*
 * Drives the program's WinForms windows from xUnit by reflection. Field reaches private controls,
 * and Call fires click handlers as if the designer had wired the event. Each test first sets
 * static state on MasterForms (MyProjectInfo, MyNameSpace, UseExt) or builds a project through
 * GenCodeDal.CreateProject. It then opens a form, changes the selection of a list, tree or combo
 * control, and reads back the text the form writes. Because that static state is shared, the class
 * sits in the "窗体" xUnit collection, whose tests do not run in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;
using GenCode;
using Xunit;
using static GenCode.Tests.Forms;

namespace GenCode.Tests
{
    /// <summary>
    /// 像设计器事件那样操作窗体的控件和处理程序
    /// </summary>
    static class Forms
    {
        /// <summary>
        /// Looks up an instance field of either visibility on the runtime type of form and casts
        /// its value to T. A name that does not exist makes GetField return null, so the GetValue
        /// call then throws NullReferenceException instead of failing an assertion.
        /// </summary>
        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Invokes a non-public instance method with the form as sender and EventArgs.Empty,
        /// matching the (object, EventArgs) shape of click handlers. A handler declared public
        /// would not be found with these flags. Any exception the handler throws reaches the test
        /// wrapped in TargetInvocationException.
        /// </summary>
        public static void Call(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }
    }

    /// <summary>
    /// 程序的窗体：主窗口、代码查看、列设置、单表生成
    /// </summary>
    [Collection("窗体")]
    public class FormTests
    {
        /// <summary>
        /// Reads the Text of the first child of a container control. The CodeShow tests pass each
        /// layer's control here and search that text for generated lines.
        /// </summary>
        static string Code(Control codeBox)
        {
            return codeBox.Controls[0].Text;
        }

        /// <summary>新建项目窗口所做的：ConnDB 给出的类型与版本</summary>
        static ProjectInfo NewProject(CodeDBType type, string version)
        {
            // Server.FillTable runs before CreateProject is handed the Customer and Orders table
            // names for the Shop database.
            Server.FillTable();
            ProjectInfo p = new ProjectInfo();
            p.PName = "窗体" + type;
            p.PDataBaseConnection = Server.Shop("").ToString();
            p.PContent = "";
            // P_DBType keeps the enum name, such as "MsSql" or "Access". The version string, such
            // as "2000" or "2005", goes separately to CreateProject.
            p.P_DBType = type.ToString();
            // CreateProject reports failure by returning false. Asserting the result stops the
            // test here rather than letting it continue into a form.
            Assert.True(new GenCodeDal().CreateProject(p, new[] { "Customer", "Orders" }, Server.Shop(""), version));
            return p;
        }

        [Fact]
        public void MainWindowOpensAStoredProject()
        {
            // Two projects are needed. p is the one the window will switch to, while withDal is
            // the starting project and gets one DAL function, so the function list is not empty
            // before the switch.
            ProjectInfo p = NewProject(CodeDBType.MsSql, "2000");
            ProjectInfo withDal = NewProject(CodeDBType.MsSql, "2000");
            DalInfo d = new DalInfo();
            d.D_name = "CustomerDAL";
            d.P_id = withDal.PID;
            // This single GetAll function is why lstFunction must hold exactly one item once the
            // window is built on withDal.
            GenFunctionDal.InsertFunction(DalTests.Function(GenDalDal.InsertDal(d), "GetAll", CommandKind.SQLText, "select CustomerID from Customer",
                ProcType.ExecuteReader, TypeTrans.NoResult, TypeTrans.IListModel, "IList<CustomerInfo>"));
            // MyProjectInfo is static and is set before the constructor runs. The function list is
            // checked right after construction, without Show, so the window fills it while being
            // built.
            MasterForms.MyProjectInfo = withDal;
            using (MasterForms main = new MasterForms())
            {
                Assert.Single(Field<ListBox>(main, "lstFunction").Items);
                ListBox projects = Field<ListBox>(main, "lstProject");
                // lstProject holds every stored project, so p's index depends on what other tests
                // created. The item is therefore found by matching PID rather than by a fixed
                // index.
                projects.SelectedIndex = projects.Items.Cast<ProjectInfo>().ToList().FindIndex(x => x.PID == p.PID);
                // Opening switches the static MyProjectInfo, the project label and the function
                // list, which ends up empty because p has no DAL.
                Call(main, "btnOpen_Click");
                Assert.Equal(p.PID, MasterForms.MyProjectInfo.PID);
                Assert.Equal(p.PName, Field<Label>(main, "lblProject").Text);
                Assert.Empty(Field<ListBox>(main, "lstFunction").Items);
            }
        }

        [Fact]
        public void CodeShowWritesEachLayerOfASqlServerTable()
        {
            // CodeShow reads the static project, namespace and UseExt flag, so all three are set
            // before the form is constructed.
            MasterForms.MyProjectInfo = NewProject(CodeDBType.MsSql, "2005");
            MasterForms.MyNameSpace = "Shop";
            MasterForms.UseExt = false;
            using (CodeShow show = new CodeShow())
            {
                show.Show();
                TreeView tables = Field<TreeView>(show, "trvDatabase");
                // The root node's children are the project's tables, in the order they were given
                // to CreateProject.
                Assert.Equal(new[] { "Customer", "Orders" }, tables.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Only selecting the Customer node happens before the code boxes are read; no
                // click handler is called.
                tables.SelectedNode = tables.Nodes[0].Nodes[0];

                Assert.Contains("namespace Shop.Model", Code(Field<Control>(show, "modelS")));
                // With UseExt false, the decimal Balance column becomes a plain decimal field. The
                // Access test, with UseExt true, expects decimal? instead.
                Assert.Contains("private decimal balance;", Code(Field<Control>(show, "modelS")));
                // A SQL Server project gets SqlParameter with a length for the varchar column. The
                // Access test expects OleDbParameter without a length.
                Assert.Contains("new SqlParameter(PARM_NAME,SqlDbType.VarChar,50)", Code(Field<Control>(show, "dalS")));
                Assert.Contains("GetInfoByPK (int id);", Code(Field<Control>(show, "idal1")));
                Assert.Contains("namespace Shop.BLL", Code(Field<Control>(show, "bll1")));
                Assert.Contains("namespace Shop.DALFactory", Code(Field<Control>(show, "factory1")));
                // For SQL Server the SQL box holds CREATE PROCEDURE scripts, while for Access it
                // holds plain insert and delete statements.
                Assert.Contains("CREATE PROCEDURE P_Customer_INSERT", Code(Field<Control>(show, "uSqlMaker1")));
            }
        }

        [Fact]
        public void CodeShowWritesAccessCodeForAnAccessProject()
        {
            MasterForms.MyProjectInfo = NewProject(CodeDBType.Access, "2005");
            MasterForms.MyNameSpace = "Shop";
            MasterForms.UseExt = true;
            using (CodeShow show = new CodeShow())
            {
                show.Show();
                TreeView tables = Field<TreeView>(show, "trvDatabase");
                tables.SelectedNode = tables.Nodes[0].Nodes[0];
                Assert.Contains("new OleDbParameter(PARM_NAME,SqlDbType.VarChar)", Code(Field<Control>(show, "dalS")));
                Assert.Contains("private decimal? balance;", Code(Field<Control>(show, "modelS")));
                // CustomerID is left out of the insert column list, yet it is the key of the
                // delete statement below.
                Assert.Contains("insert into Customer(Name,Age,Joined,Balance,Active) values(@Name,@Age,@Joined,@Balance,@Active)", Code(Field<Control>(show, "uSqlMaker1")));
                Assert.Contains("DELETE FROM Customer WHERE CustomerID = @CustomerID", Code(Field<Control>(show, "uSqlMaker1")));
            }
        }

        [Fact]
        public void ColumnSettingsListsTheColumnsOfEachTable()
        {
            MasterForms.MyProjectInfo = NewProject(CodeDBType.MsSql, "2005");
            // Only the static project is needed. Index 1 of cmdTable is Orders, the second table
            // given to CreateProject.
            using (Columns_Settings settings = new Columns_Settings())
            {
                settings.Show();
                ComboBox tables = Field<ComboBox>(settings, "cmdTable");
                tables.SelectedIndex = 1;
                // The grid is bound to the DBInfo list itself, so the test reads the columns from
                // DataSource rather than from grid rows.
                IList<DBInfo> cols = (IList<DBInfo>)Field<DataGridView>(settings, "dataGridView1").DataSource;
                Assert.Equal(new[] { "OrderID", "CustomerID", "Note" }, cols.Select(c => c.Column));
            }
        }

        /// <summary>在连接窗口中连接替身并选中 Shop 库</summary>
        static void ChooseShop(ConnDB conn)
        {
            // Index 0 of cboDBType is the SQL Server type with version "2000", as the ConnDB test
            // below confirms.
            Field<ComboBox>(conn, "cboDBType").SelectedIndex = 0;
            Field<TextBox>(conn, "txtServer").Text = Server.Host;
            Field<TextBox>(conn, "txtPassWord").Text = Server.Password;
            // The connect handler fills cboDataBase. FindStringExact then picks Shop by exact
            // name, and it would return -1 and clear the selection if Shop were missing.
            Call(conn, "btnConn_Click");
            ComboBox databases = Field<ComboBox>(conn, "cboDataBase");
            databases.SelectedIndex = databases.FindStringExact("Shop");
        }

        [Fact]
        public void NewProjectListsOnlyTheTablesOfTheChosenDatabase()
        {
            using (NewProject form = new NewProject())
            {
                form.Show();
                ListBox tables = Field<ListBox>(form, "LstDBTable");
                ListBox chosen = Field<ListBox>(form, "LstMakeTable");
                int count = 0;
                // The database is chosen twice. After the second choice, the table list must hold
                // the same count as after the first, and the chosen list must be empty again.
                for (int i = 0; i < 2; i++)
                {
                    // 选择数据库的对话框：连接后按“确定”
                    Timer timer = new Timer();
                    // BtnSelectDB_Click shows ConnDB and blocks until it closes. A Timer started
                    // before the call therefore fills in the dialog from inside its message loop
                    // and closes it by setting DialogResult to OK.
                    timer.Tick += delegate
                    {
                        // The timer stops itself first so it cannot tick again; each pass of the
                        // loop creates its own timer.
                        timer.Stop();
                        // Single fails if no ConnDB is open, or if more than one is.
                        ConnDB conn = Application.OpenForms.OfType<ConnDB>().Single();
                        ChooseShop(conn);
                        conn.DialogResult = DialogResult.OK;
                    };
                    timer.Start();
                    Call(form, "BtnSelectDB_Click");
                    if (i == 0)
                    {
                        // The table count from the first choice is kept so the second choice can
                        // be compared against it.
                        count = tables.Items.Count;
                        tables.SelectedIndex = tables.FindStringExact("Customer");
                        Call(form, "BtnAddTable_Click");
                        Assert.Single(chosen.Items);
                    }
                }
                Assert.Equal(count, tables.Items.Count);
                Assert.Contains("Customer", tables.Items.Cast<object>().Select(x => x.ToString()));
                Assert.Empty(chosen.Items);
            }
        }

        [Fact]
        public void ConnDBGivesTheTypeVersionAndDatabase()
        {
            using (ConnDB conn = new ConnDB())
            {
                ChooseShop(conn);
                // With index 0, CodeDBTYPE is MsSql, DBType is "2000", and DataBase yields the
                // connection string of the selected Shop database.
                Assert.Equal(CodeDBType.MsSql, conn.CodeDBTYPE);
                Assert.Equal("2000", conn.DBType);
                Assert.Equal(Server.Shop("").ToString(), conn.DataBase.ToString());
                // Index 2 switches to Access, whose DBType is "access" rather than a version
                // number.
                Field<ComboBox>(conn, "cboDBType").SelectedIndex = 2;
                Assert.Equal(CodeDBType.Access, conn.CodeDBTYPE);
                Assert.Equal("access", conn.DBType);
            }
        }

        [Fact]
        public void SingleTableGeneratorWritesEachLayerAndThePageMarkup()
        {
            // Codes needs no stored project. Its columns come straight from DB2005.GetAllDBInfos
            // on the Customer table.
            Server.FillTable();
            using (Codes codes = new Codes())
            {
                IList<DBInfo> cols = new CYSAREX.GenCode.DBControl.DB2005().GetAllDBInfos(Server.Shop("Customer"));
                // UIType chooses the page markup. CustomerID becomes an asp:HiddenField and Joined
                // an lxf:InputCalendar, while Name, left unset, becomes an asp:TextBox.
                cols[0].UIType = "HiddenField";
                cols[3].UIType = "InputCalendar";
                // The form's own private dblist is filled in place, since the handlers read that
                // list.
                IList<DBInfo> chosen = Field<IList<DBInfo>>(codes, "dblist");
                foreach (DBInfo c in cols) chosen.Add(c);
                // NameContorl supplies the class name Customer and the namespace Shop, which
                // appear in every generated layer.
                CYSAREX.GenCode.CenterControl.Rule.NameContorl nc = Field<CYSAREX.GenCode.CenterControl.Rule.NameContorl>(codes, "ncInfo");
                nc.Project_Model = "Customer";
                nc.Project_Namespace = "Shop";

                // The reset handler runs before the layer buttons, and each layer's output is
                // checked right after its own click.
                Call(codes, "btnReSet_Click");
                Call(codes, "btnModel_Click");
                Assert.Contains("namespace Shop.Model", Field<RichTextBox>(codes, "rtbCodes").Text);
                Call(codes, "btnSQLServerDAL_Click");
                Assert.Contains("namespace Shop.SQLServerDAL", Field<RichTextBox>(codes, "rtbCodes").Text);
                Call(codes, "btnIDAL_Click");
                Assert.Contains("CustomerInfo GetInfoByPK (int id);", Field<RichTextBox>(codes, "rtbCodes").Text);
                Call(codes, "btnBLL_Click");
                Assert.Contains("namespace Shop.BLL", Field<RichTextBox>(codes, "rtbCodes").Text);

                // The page button runs last; its output is split into lines below.
                Call(codes, "btnPclsAdd_Click");
                string page = Field<RichTextBox>(codes, "rtbCodes").Text;
                Assert.Contains("<asp:TextBox ID=\"txtName\" runat=\"server\" MaxLength=\"50\"  ></asp:TextBox>", page);
                Assert.Contains("<lxf:InputCalendar ID=\"dtJoined\" runat=\"server\" ></lxf:InputCalendar>", page);
                Assert.Contains("<asp:HiddenField ID=\"hfCustomerID\" runat=\"server\"  />", page);
                // Exactly six non-empty lines remain, the same number as Customer's columns. This
                // shows the page markup replaced the earlier layer code in rtbCodes rather than
                // being appended to it.
                Assert.Equal(6, page.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
            }
        }
    }
}
