/*
 * Collects a project name, description and database, lets the user move table names between the
 * database's table list and the list of tables to generate, then asks GenCodeDal to create the
 * project. BtnSelectDB_Click fills MySetting, strDBType and myCodeDBType from the ConnDB dialog
 * and reloads the left list; BtnCreateProject_Click later reads all three, so it depends on a
 * database having been chosen first. On success the new project is published through
 * MasterForms.MyProjectInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode;
using CYSAREX.GenCode.DAL;


namespace GenCode
{
    /// <summary>
    /// 新建项目
    /// </summary>
    public partial class NewProject : Form
    {
        /// <summary>
        /// Set only when the dialog returns OK and yields a non-empty connection string; passed as
        /// it is to CreateProject.
        /// </summary>
        public DBsetting MySetting;
        public string strDBType;
        public CodeDBType myCodeDBType;

        public NewProject()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择数据库
        /// </summary>
        private void BtnSelectDB_Click(object sender, EventArgs e)
        {
            ConnDB con = new ConnDB();
            if (con.ShowDialog() == DialogResult.OK)
            {
                myCodeDBType = con.CodeDBTYPE;
                this.strDBType = con.DBType;
                LstDBTable.Items.Clear();
                LstMakeTable.Items.Clear();
                // Both lists are already cleared, so a database type other than the three handled
                // leaves them empty and keeps the previous MySetting.
                switch (myCodeDBType)
                {
                    // SQL Server and MySQL share one path: the setting's ToString form is the
                    // connection text and table names come from a "name" column.
                    case CodeDBType.MsSql:
                    case CodeDBType.MySql:
                        if (string.IsNullOrEmpty(con.DataBase.ToString()) == false)
                        {
                            MySetting = con.DataBase;
                            TxtConninfo.Text = con.DataBase.ToString();
                            DataTable dt = CYSAREX.GenCode.DBControl.GlobeDB.GetAllTables(MySetting);
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                LstDBTable.Items.Add(dt.Rows[i]["name"]);
                            }
                        }
                        break;

                    // Access uses its own connection string and reads names from a TABLE_NAME
                    // column instead.
                    case CodeDBType.Access:
                        if (string.IsNullOrEmpty(con.DataBase.ToAccessConnString()) == false)
                        {
                            MySetting = con.DataBase;
                            TxtConninfo.Text = con.DataBase.ToAccessConnString();
                            DataTable dtAccess = CYSAREX.GenCode.DBControl.GlobeDB.GetAllTablesForAccess(MySetting);
                            for (int i = 0; i < dtAccess.Rows.Count; i++)
                            {
                                LstDBTable.Items.Add(dtAccess.Rows[i]["TABLE_NAME"]);
                            }
                        }
                        break;
                }
            }
            // Runs whatever the dialog result, after the settings have been copied out.
            con.Dispose();
        }

        private void BtnAddTable_Click(object sender, EventArgs e)
        {
            if (LstDBTable.SelectedItems.Count == 0)
            {
                return;
            }
            for (int i = 0; i < LstDBTable.SelectedIndices.Count; i++)
            {
                LstMakeTable.Items.Add(LstDBTable.Items[LstDBTable.SelectedIndices[i]].ToString());
            }

            // Removal goes from the highest selected index down so earlier indices stay valid:
            // with 1 and 3 selected, removing 3 then 1 works, whereas removing 1 first would shift
            // the old item 3 to index 2.
            for (int i = LstDBTable.SelectedIndices.Count - 1; i >= 0; i--)
            {
                LstDBTable.Items.RemoveAt(LstDBTable.SelectedIndices[i]);
            }
        }

        private void BtnRemoveTable_Click(object sender, EventArgs e)
        {
            if (LstMakeTable.SelectedItems.Count != 0)
            {
                // SelectedIndex is the lowest selected item; it is moved on its own first, and the
                // block below moves whatever is still selected. Returned names are appended to the
                // end of LstDBTable rather than put back in their old place.
                LstDBTable.Items.Add(LstMakeTable.Items[LstMakeTable.SelectedIndex].ToString());
                LstMakeTable.Items.RemoveAt(LstMakeTable.SelectedIndex);
            }
            if (LstMakeTable.SelectedItems.Count != 0)
            {
                for (int i = 0; i < LstMakeTable.SelectedIndices.Count; i++)
                {
                    LstDBTable.Items.Add(LstMakeTable.Items[LstMakeTable.SelectedIndices[i]].ToString());
                }

                for (int i = LstMakeTable.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    LstMakeTable.Items.RemoveAt(LstMakeTable.SelectedIndices[i]);
                }
            }
        }

        private void BtnCreateProject_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectInfo myProject = new ProjectInfo();
                // Table names are passed in LstMakeTable order.
                string[] aTables = new string[LstMakeTable.Items.Count];
                for (int i = 0; i < LstMakeTable.Items.Count; i++)
                {
                    aTables[i] = LstMakeTable.Items[i].ToString();
                }
                myProject.PName = TxtProjectName.Text;
                myProject.PContent = TxtProjectContent.Text;
                myProject.PDataBaseConnection = this.TxtConninfo.Text;
                // Stores the enum name, while strDBType, the dialog's own type string, goes to
                // CreateProject separately.
                myProject.P_DBType = this.myCodeDBType.ToString();
                GenCodeDal myGenCodeDal = new GenCodeDal();
                if (myGenCodeDal.CreateProject(myProject, aTables, this.MySetting, this.strDBType))
                {
                    MessageBox.Show("生成成功");
                    this.Close();
                    // Assigned after Close, so the form is already closing when the project
                    // becomes the shared current one.
                    MasterForms.MyProjectInfo = myProject;
                }
                else
                {
                    // A false result and a thrown exception both end in a message box and leave
                    // the form open for another try.
                    MessageBox.Show("生成失败:错误0E56XF");
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("生成失败" + exp.Message);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
