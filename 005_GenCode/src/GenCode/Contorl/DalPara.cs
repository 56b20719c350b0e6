/*
 * Collects the last wizard step: a function's return type, its input and output kinds, and its
 * parameter list. Both kind combo boxes are filled with TypeTrans entries stored as integer
 * strings in ListItem values, and the properties convert through those strings, reusing
 * SQLType.Select to pick an item. The parameter grid is bound to a BindingList that SetData
 * replaces with a copy of the list it receives; LstParaInfo returns whatever list the grid is
 * currently bound to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// 传递参数列表
    /// </summary>
    public delegate void SendData(IList<ParamterInfo> paras);

    /// <summary>
    /// 函数向导最后一步：返回类型、输入输出类型和函数参数
    /// </summary>
    public partial class DalPara : UserControl
    {
        /// <summary>
        /// 所在的向导窗体
        /// </summary>
        public Form parent;

        /// <summary>
        /// SetData replaces this list rather than clearing it, so a reference taken earlier from
        /// LstParaInfo keeps the old list.
        /// </summary>
        BindingList<ParamterInfo> paras = new BindingList<ParamterInfo>();

        public DalPara()
        {
            InitializeComponent();
            // The grid shows only the columns defined on it, not one column per ParamterInfo
            // property.
            dgvPara.AutoGenerateColumns = false;
            dgvPara.DataSource = paras;
            foreach (ComboBox cbo in new[] { cboInType, cboOutType })
            {
                cbo.Items.AddRange(new object[] {
                    Item("无", TypeTrans.NoResult), Item("单值", TypeTrans.SingleValue), Item("多值", TypeTrans.MultiValue),
                    Item("实体", TypeTrans.Model), Item("实体集合", TypeTrans.IListModel), Item("DataReader", TypeTrans.DataReader) });
            }
        }

        static ListItem Item(string text, TypeTrans value)
        {
            // The enum is kept as its number in text; for example, a member whose value is 2 is
            // stored as "2", which the getters parse back.
            return new ListItem(text, ((int)value).ToString());
        }

        /// <summary>
        /// 返回类型可选系统类型
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (TypeInfo type in GenCodeDal.GetAllSystemType())
                cboReturnType.Items.Add(type.St_Name);
        }

        /// <summary>
        /// 返回类型
        /// </summary>
        public string F_returntype
        {
            get { return cboReturnType.Text; }
            set { cboReturnType.Text = value; }
        }

        /// <summary>
        /// 输入参数类型
        /// </summary>
        public TypeTrans F_Inparatype
        {
            // Throws NullReferenceException while nothing is selected, because SelectedItem is
            // then null.
            get { return (TypeTrans)int.Parse(((ListItem)cboInType.SelectedItem).ItemValue); }
            // A value with no matching item leaves the current selection unchanged.
            set { SQLType.Select(cboInType, (int)value); }
        }

        /// <summary>
        /// 返回值类型
        /// </summary>
        public TypeTrans F_Outparatype
        {
            get { return (TypeTrans)int.Parse(((ListItem)cboOutType.SelectedItem).ItemValue); }
            set { SQLType.Select(cboOutType, (int)value); }
        }

        /// <summary>
        /// 函数参数
        /// </summary>
        public IList<ParamterInfo> LstParaInfo
        {
            get { return paras; }
        }

        /// <summary>
        /// 由SQL语句或存储过程的输入参数得到函数参数
        /// </summary>
        public void SetData(IList<ParamterInfo> list)
        {
            // Copying into a new List means that later changes to the caller's list do not reach
            // the grid, and grid edits do not reach the caller's list.
            paras = new BindingList<ParamterInfo>(new List<ParamterInfo>(list));
            dgvPara.DataSource = paras;
        }
    }
}
