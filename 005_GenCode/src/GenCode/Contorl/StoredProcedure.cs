/*
 * Lists the stored procedures of the current project's database and, when one is picked, loads its
 * parameters into the grid. Parameters whose mode is exactly "IN" are sent straight to the
 * setouter subscribers, while the rest are offered through ProcOutputPara after conversion to
 * DBInfo. The procedure list and the parameters are both read through GenCodeDal using the
 * connection in MasterForms.MyProjectInfo, which must be set before this control loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// 函数向导：选择项目数据库中的存储过程及其参数
    /// </summary>
    public partial class StoredProcedure : UserControl
    {
        /// <summary>
        /// 选定存储过程后把输入参数交给函数参数设置
        /// </summary>
        public event SendData setouter;

        IList<ParamterInfo> paras = new List<ParamterInfo>();

        public StoredProcedure()
        {
            InitializeComponent();
            dgvPara.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 列出项目数据库中的存储过程
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each entry shows the routine_name field of a returned row.
            CobSProcedureName.DisplayMember = "routine_name";
            CobSProcedureName.DataSource = GenCodeDal.GetAllProc(MasterForms.MyProjectInfo.PDataBaseConnection);
        }

        private void CobSProcedureName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection reloads the parameters for the name in the box, replacing the list
            // that ProcInputPara and ProcOutputPara read.
            paras = GenCodeDal.GetAllProcParaList(MasterForms.MyProjectInfo.PDataBaseConnection, CobSProcedureName.Text);
            dgvPara.DataSource = paras;
            if (setouter != null)
            {
                IList<ParamterInfo> input = new List<ParamterInfo>();
                foreach (ParamterInfo p in paras)
                {
                    // The mode is compared exactly, so any other value, such as "INOUT", is left
                    // out here and counted as output by ProcOutputPara.
                    if (p.P_Model == "IN")
                        input.Add(p);
                }
                setouter(input);
            }
        }

        /// <summary>
        /// 存储过程的全部参数
        /// </summary>
        public IList<ParamterInfo> ProcInputPara
        {
            // Returns every parameter of the selected procedure, input and output alike.
            get { return paras; }
        }

        /// <summary>
        /// 存储过程的输出参数
        /// </summary>
        public IList<DBInfo> ProcOutputPara
        {
            get
            {
                IList<ParamterInfo> output = new List<ParamterInfo>();
                foreach (ParamterInfo p in paras)
                {
                    if (p.P_Model != "IN")
                        output.Add(p);
                }
                return ModelConvert.ConvertToDBInfo(output);
            }
        }
    }
}
