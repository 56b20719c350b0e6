/*
 * Lets the wizard choose which kind of SQL statement to build and which SqlHelper method runs it.
 * Both combo boxes hold ListItems whose values are ProcType numbers as text. The execution choice
 * is read and written through CurrentProcType, while a change of statement kind is pushed to
 * myevent subscribers instead of being read. DalPara reuses Select to pick an item by its number.
 */
using System;
using System.Windows.Forms;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// 选择的SQL语句类型
    /// </summary>
    public delegate void SendProcType(ProcType proctype);

    /// <summary>
    /// 函数向导第三步：SQL语句类型和SqlHelper执行方式
    /// </summary>
    public partial class SQLType : UserControl
    {
        /// <summary>
        /// SQL语句类型改变时通知生成SQL语句的控件
        /// </summary>
        public event SendProcType myevent;

        public SQLType()
        {
            InitializeComponent();
            cboStatement.Items.AddRange(new object[] {
                Item("查询全部", ProcType.Seleteall), Item("查询前几行", ProcType.SelectTop), Item("按参数查询", ProcType.SelectByParam),
                Item("插入", ProcType.Insert), Item("更新", ProcType.Update), Item("删除", ProcType.Delete) });
            cboExecute.Items.AddRange(new object[] {
                Item("ExecuteNonQuery", ProcType.ExecuteNonquery), Item("ExecuteScalar", ProcType.ExecuteScalar),
                Item("ExecuteReader", ProcType.ExecuteReader), Item("ExecuteDataset", ProcType.ExecuteDataset),
                Item("SqlDataAdapter.Fill", ProcType.SqlDataAdapterFill), Item("其它", ProcType.Other) });
        }

        static ListItem Item(string text, ProcType value)
        {
            return new ListItem(text, ((int)value).ToString());
        }

        /// <summary>
        /// 选中下拉框中值为value的项
        /// </summary>
        internal static void Select(ComboBox cbo, int value)
        {
            foreach (ListItem item in cbo.Items)
            {
                // Values are compared as text; if several items share a value, the last one wins,
                // and with no match the selection stays as it was.
                if (item.ItemValue == value.ToString())
                    cbo.SelectedItem = item;
            }
        }

        /// <summary>
        /// SqlHelper执行方式
        /// </summary>
        public ProcType CurrentProcType
        {
            // Throws NullReferenceException until an execution method has been chosen.
            get { return (ProcType)int.Parse(((ListItem)cboExecute.SelectedItem).ItemValue); }
            set { Select(cboExecute, (int)value); }
        }

        private void cboStatement_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event fires only when something has subscribed; the handler gets the chosen
            // statement kind, parsed back from the item's text value.
            if (myevent != null)
                myevent((ProcType)int.Parse(((ListItem)cboStatement.SelectedItem).ItemValue));
        }
    }
}
