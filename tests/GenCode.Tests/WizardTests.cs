/*
 * Drives the WinForms DAL wizard in process. NewDal creates a DAL class through the main form for
 * the ShopProject fixture, and Wizard opens ConfigureSQL on it. Each test then presses Next
 * (button1_Click) step by step through the Field and Call helpers, presses Finish, and reads the
 * saved function back through GenDalDal. MasterForms.MyProjectInfo, ConfigureSQL.IsNew and
 * ConfigureSQL.F_ID are static, so they are set before each form opens. The collection attribute
 * keeps these tests from running in parallel with other form tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;
using GenCode;
using GenCode.Contorl;
using Xunit;
using static GenCode.Tests.Forms;

namespace GenCode.Tests
{
    /// <summary>
    /// DAL 类与函数向导 ConfigureSQL
    /// </summary>
    [Collection("窗体")]
    public class WizardTests : IClassFixture<ShopProject>
    {
        readonly ShopProject shop;
        public WizardTests(ShopProject shop) { this.shop = shop; }

        static void Choose(ComboBox cbo, string text)
        {
            // FindStringExact returns -1 when no item matches, which clears the selection instead
            // of throwing, so a wrong text only shows up in later asserts.
            cbo.SelectedIndex = cbo.FindStringExact(text);
        }

        /// <summary>主窗口为打开的项目新建DAL类，向导为它添加函数</summary>
        int NewDal(string name)
        {
            // MasterForms reads the static project when it is built, and Wizard reads its PID
            // later.
            MasterForms.MyProjectInfo = shop.Project;
            using (MasterForms main = new MasterForms())
            {
                Field<TextBox>(main, "txtDalName").Text = name;
                Call(main, "btnNewDal_Click");
                // The new DAL becomes the selected item of cboDal; its id is read before the form
                // is disposed.
                return ((DalInfo)Field<ComboBox>(main, "cboDal").SelectedItem).D_id;
            }
        }

        static ConfigureSQL Wizard(int dal, bool isNew)
        {
            ConfigureSQL wizard = new ConfigureSQL();
            wizard.P_ID = MasterForms.MyProjectInfo.PID;
            wizard.DID = dal;
            // With false, the wizard loads the function whose id is in the static F_ID.
            ConfigureSQL.IsNew = isNew;
            // Shown, so that each step's Visible reflects the wizard's real state.
            wizard.Show();
            return wizard;
        }

        /// <summary>向导的SQL语句一路：表和列、SQL语句、输入输出、参数设置</summary>
        static void SqlTextSteps(ConfigureSQL wizard, string name, string statement)
        {
            // Step one sets the name and access level; each button1_Click then moves on one step.
            wizard.dalFunction1.F_name = name;
            wizard.dalFunction1.F_Level = "public";
            Call(wizard, "button1_Click");
            // SQL text is chosen in place of the stored-procedure default.
            wizard.commandType1.CurrentKind = CommandKind.SQL;
            Call(wizard, "button1_Click");
            // Both combo boxes are chosen by their display text.
            Choose(Field<ComboBox>(wizard.sqlType1, "cboStatement"), statement);
            Choose(Field<ComboBox>(wizard.sqlType1, "cboExecute"), "ExecuteReader");
            Call(wizard, "button1_Click");

            SQLColumns columns = Field<SQLColumns>(wizard, "sqlColumns1");
            Assert.True(columns.Visible);
            // The table dialog runs on its own. Its selected columns are then put both into the
            // grid and into the private currentdbs field, since the columns step holds the two
            // separately.
            using (SelectTable select = new SelectTable())
            {
                select.Show();
                ListBox tables = Field<ListBox>(select, "lbTable");
                tables.SelectedIndex = tables.Items.Cast<TableInfo>().ToList().FindIndex(t => t.T_name == "Customer");
                Call(select, "button1_Click");
                Field<DataGridView>(columns, "dgvTable").DataSource = select.SelectColumns;
                columns.GetType().GetField("currentdbs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(columns, select.SelectColumns);
            }
            DataGridView grid = Field<DataGridView>(columns, "dgvTable");
            // Judging by the saved result, column 4 marks an input parameter (row 1, Name) and
            // column 5 marks an output column (rows 0 and 1, CustomerID and Name).
            grid.Rows[1].Cells[4].Value = true;
            grid.Rows[0].Cells[5].Value = true;
            grid.Rows[1].Cells[5].Value = true;
            // The SQL text is built from the grid before moving to the parameter step.
            Call(columns, "BtnSQL_Click");
            Call(wizard, "button1_Click");

            DalPara para = Field<DalPara>(wizard, "dalPara1");
            para.F_returntype = "CustomerInfo";
            para.F_Inparatype = TypeTrans.SingleValue;
            para.F_Outparatype = TypeTrans.Model;
            // Finish saves the function for the DAL.
            Call(wizard, "btnFinish_Click");
        }

        [Fact]
        public void WizardSavesASqlTextFunctionAndEditsIt()
        {
            int dal = NewDal("CustomerDAL");
            using (ConfigureSQL wizard = Wizard(dal, true))
            {
                // Pressing Next with no name keeps the wizard on the function step and shows the
                // prompt.
                Call(wizard, "button1_Click");
                Assert.True(wizard.dalFunction1.Visible);
                Assert.Equal("请输入函数名", Field<Label>(wizard.dalFunction1, "lblMessage").Text);
                SqlTextSteps(wizard, "GetByName", "按参数查询");
            }
            // Single throws unless the DAL holds exactly one function.
            FunctionInfo f = GenDalDal.GetFullDalByPK(dal).Functions.Single();
            Assert.Equal("GetByName", f.F_name);
            Assert.Equal((int)CommandKind.SQL, f.F_type);
            Assert.Equal("SELECT  CustomerID,Name,Age,Joined,Balance,Active from Customer where CustomerID=@CustomerID", f.F_define);
            Assert.Equal((int)ProcType.ExecuteReader, f.F_proctype);
            Assert.Equal("ExecuteReader", f.F_SqlHelper);
            Assert.Equal(new[] { "Name" }, f.ParaInput.Select(p => p.P_name));
            Assert.Equal(new[] { "CustomerID", "Name" }, f.ParaOutput.Select(c => c.Column));
            Assert.Equal(new[] { "Name" }, f.ParaFunction.Select(p => p.P_name));

            // 修改：向导载入原来的语句，改为查询全部，完成后函数改名，语句和参数重新写入
            ConfigureSQL.F_ID = f.F_id;
            // F_ID is already set, so with isNew false the wizard opens on the existing function.
            using (ConfigureSQL wizard = Wizard(dal, false))
            {
                // The columns step is loaded with the saved statement.
                Assert.Equal(f.F_define, Field<SQLColumns>(wizard, "sqlColumns1").SqlText);
                SqlTextSteps(wizard, "GetCustomerByName", "查询全部");
            }
            FunctionInfo edited = GenDalDal.GetFullDalByPK(dal).Functions.Single();
            // The id is unchanged, so the edit updated the function in place instead of adding a
            // new one.
            Assert.Equal(f.F_id, edited.F_id);
            Assert.Equal("GetCustomerByName", edited.F_name);
            Assert.Equal("SELECT  CustomerID,Name,Age,Joined,Balance,Active from Customer", edited.F_define);
            // The grid choices are the same as before, so the rewritten parameters match the
            // originals.
            Assert.Equal(new[] { "Name" }, edited.ParaInput.Select(p => p.P_name));
            Assert.Equal(new[] { "CustomerID", "Name" }, edited.ParaOutput.Select(c => c.Column));
        }

        [Fact]
        public void WizardSavesAStoredProcedureFunction()
        {
            int dal = NewDal("ProcDAL");
            using (ConfigureSQL wizard = Wizard(dal, true))
            {
                wizard.dalFunction1.F_name = "InsertCustomer";
                wizard.dalFunction1.F_Level = "public";
                Call(wizard, "button1_Click");
                // Stored procedure is the default command kind; the next two presses lead to the
                // procedure step.
                Assert.Equal(CommandKind.PROC, wizard.commandType1.CurrentKind);
                Call(wizard, "button1_Click");
                Call(wizard, "button1_Click");
                Assert.True(wizard.storedProcedure1.Visible);
                Choose(wizard.storedProcedure1.CobSProcedureName, "P_Customer_Insert");
                Call(wizard, "button1_Click");

                DalPara para = Field<DalPara>(wizard, "dalPara1");
                // The parameter step lists only @Name and @Age; the INOUT @CustomerID is not
                // offered.
                Assert.Equal(new[] { "@Name", "@Age" }, para.LstParaInfo.Select(p => p.P_name));
                para.F_returntype = "void";
                para.F_Inparatype = TypeTrans.SingleValue;
                para.F_Outparatype = TypeTrans.NoResult;
                Call(wizard, "btnFinish_Click");
            }
            FunctionInfo f = GenDalDal.GetFullDalByPK(dal).Functions.Single();
            // F_define holds the procedure name, and the helper call is ExecuteNonQuery.
            Assert.Equal("P_Customer_Insert", f.F_define);
            Assert.Equal((int)CommandKind.PROC, f.F_type);
            Assert.Equal("ExecuteNonQuery", f.F_SqlHelper);
            // The saved input parameters drop the "@" and include CustomerID with mode INOUT,
            // while the output column keeps "@CustomerID".
            Assert.Equal(new[] { "Name", "Age", "CustomerID" }, f.ParaInput.Select(p => p.P_name));
            Assert.Equal(new[] { "INOUT" }, f.ParaInput.Where(p => p.P_name == "CustomerID").Select(p => p.P_Model));
            Assert.Equal(new[] { "@CustomerID" }, f.ParaOutput.Select(c => c.Column));
            Assert.Equal(new[] { "Name", "Age" }, f.ParaFunction.Select(p => p.P_name));
        }
    }
}
