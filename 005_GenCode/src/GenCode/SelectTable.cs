/*
 * Lists the current project's tables as a dialog. A button click with a table selected loads that
 * table's columns into SelectColumns and ends the dialog with OK. Without a selection the click
 * does nothing and SelectColumns stays an empty list, so callers should check the dialog result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;

namespace GenCode
{
    /// <summary>
    /// 选择当前项目的一个表，取得它的列
    /// </summary>
    public partial class SelectTable
    {
        IList<DBInfo> selectColumns = new List<DBInfo>();

        /// <summary>
        /// 所选表的列
        /// </summary>
        public IList<DBInfo> SelectColumns
        {
            get { return selectColumns; }
        }

        /// <summary>
        /// 列出当前项目的表
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lbTable.DataSource = new GenCodeDal().GetTableByPID(MasterForms.MyProjectInfo.PID);
            button1.Click += new EventHandler(button1_Click);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (lbTable.SelectedItem != null)
            {
                selectColumns = new GenCodeDal().GetColumnsByTID(((TableInfo)lbTable.SelectedItem).T_id);
                DialogResult = DialogResult.OK;
            }
        }
    }
}
