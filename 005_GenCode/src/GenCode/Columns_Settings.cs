/*
 * Lets the user pick one of the current project's tables and shows its column definitions in a
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.DAL;
namespace GenCode
{
    public partial class Columns_Settings : Form
    {
        GenCodeDal gc;//列数据访问辅助类
        public Columns_Settings()
        {
            InitializeComponent();
            // With auto-generation off, only the designer's columns, bound by DataPropertyName,
            // appear in the grid.
            dataGridView1.AutoGenerateColumns = false;
            gc = new GenCodeDal();
            BindCmbTable();
        }
        private void BindCmbTable()
        {
            int pid = MasterForms.MyProjectInfo.PID;
            IList<TableInfo> list = gc.GetTableByPID(pid);
            cmdTable.DataSource = list;
            cmdTable.DisplayMember = "t_name";
            cmdTable.ValueMember = "t_id";
        }

        private void Columns_Settings_Load(object sender, EventArgs e)
        {
           
        }

        private void cmdTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assumes the combo holds TableInfo items from BindCmbTable with one selected; the
            // grid is rebound to that table's columns on every change.
            int T_id = ((TableInfo)cmdTable.SelectedItem).T_id;
            dataGridView1.DataSource = gc.GetColumnsByTID(T_id);
        }
    }
}
