/*
 * Main window that keeps the state other windows share in static properties: the open project, the
 * namespace for generated code and the nullable-type flag. The constructor copies the designer
 * defaults into those properties, lists the saved projects and refreshes the current-project
 * panel. Opening a project, by button or by double-clicking the list, sets MyProjectInfo and calls
 * ShowProject, which enables the project controls and loads its DAL classes; loading the DALs in
 * turn loads the functions of the selected DAL. Creating a DAL or closing the function wizard
 * reloads these lists, so new or edited items show at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.DAL;

namespace GenCode
{
    /// <summary>
    /// 主窗口：项目的新建与打开，命名空间设置，打开各代码窗口
    /// </summary>
    public partial class MasterForms : Form
    {
        /// <summary>
        /// 当前打开的项目
        /// </summary>
        public static ProjectInfo MyProjectInfo { get; set; }

        /// <summary>
        /// 生成代码的命名空间
        /// </summary>
        public static string MyNameSpace { get; set; }

        /// <summary>
        /// 是否使用可空类型(NameContorl.IsExt)
        /// </summary>
        public static bool UseExt { get; set; }

        public MasterForms()
        {
            InitializeComponent();
            // The designer sets the textbox text and the checkbox state before their change
            // handlers are attached, so those handlers never run for the defaults; without these
            // two lines the static properties would keep their type defaults until the user edits
            // either control.
            MyNameSpace = txtNameSpace.Text;
            UseExt = chkUseExt.Checked;
            LoadProjects();
            ShowProject();
        }

        /// <summary>
        /// 列出保存的项目
        /// </summary>
        private void LoadProjects()
        {
            lstProject.DataSource = new GenCodeDal().GetAllProject();
            lstProject.DisplayMember = "PName";
        }

        /// <summary>
        /// 显示当前项目
        /// </summary>
        private void ShowProject()
        {
            bool open = MyProjectInfo != null;
            // MyProjectInfo is static, so if it was set earlier in the process its project is
            // shown here; otherwise a placeholder appears and the project-bound controls stay
            // disabled.
            lblProject.Text = open ? MyProjectInfo.PName : "(未打开项目)";
            // Code view, column settings and the DAL and function buttons all work on
            // MyProjectInfo, so they are enabled only while a project is open.
            mnuCodeShow.Enabled = mnuColumns.Enabled = open;
            btnNewDal.Enabled = btnNewFunction.Enabled = btnEditFunction.Enabled = open;
            if (open)
                LoadDals();
        }

        /// <summary>
        /// 列出项目的DAL类
        /// </summary>
        private void LoadDals()
        {
            cboDal.DataSource = new GenDalDal().GetAllDalByPID(MyProjectInfo.PID);
            cboDal.DisplayMember = "D_name";
            // Called directly so the function list always follows the newly bound DAL list,
            // whether or not binding raised a selection change; with no DAL classes SelectedItem
            // is null and the function list is cleared.
            cboDal_SelectedIndexChanged(cboDal, EventArgs.Empty);
        }

        /// <summary>
        /// 列出所选DAL类的函数
        /// </summary>
        private void cboDal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection unbinds the list, so no functions of the previous DAL stay visible.
            lstFunction.DataSource = cboDal.SelectedItem == null ? null : GenDalDal.GetAllFunctionByDal((DalInfo)cboDal.SelectedItem);
            lstFunction.DisplayMember = "F_name";
        }

        private void btnNewDal_Click(object sender, EventArgs e)
        {
            // A name that is empty or only spaces is ignored; the trimmed text is what gets
            // stored.
            if (txtDalName.Text.Trim().Length > 0)
            {
                DalInfo dal = new DalInfo();
                dal.D_name = txtDalName.Text.Trim();
                dal.P_id = MyProjectInfo.PID;
                int id = GenDalDal.InsertDal(dal);
                LoadDals();
                // After the reload, the DAL just created is found by the id InsertDal returned and
                // selected, which raises SelectedIndexChanged and shows its (empty) function list;
                // if the id is not found, FindIndex gives -1 and the selection is cleared.
                cboDal.SelectedIndex = ((IList<DalInfo>)cboDal.DataSource).ToList().FindIndex(d => d.D_id == id);
            }
        }

        /// <summary>
        /// 为所选DAL类添加函数，或修改所选函数
        /// </summary>
        private void OpenWizard(bool isNew)
        {
            // Adding needs only a selected DAL; editing also needs a selected function.
            if (cboDal.SelectedItem == null || (!isNew && lstFunction.SelectedItem == null))
                return;
            ConfigureSQL wizard = new ConfigureSQL();
            wizard.P_ID = MyProjectInfo.PID;
            wizard.DID = ((DalInfo)cboDal.SelectedItem).D_id;
            // IsNew and F_ID are static on ConfigureSQL, unlike P_ID and DID, so they are set
            // right before the dialog opens; F_ID is written only when editing.
            ConfigureSQL.IsNew = isNew;
            if (!isNew)
                ConfigureSQL.F_ID = ((FunctionInfo)lstFunction.SelectedItem).F_id;
            wizard.ShowDialog(this);
            wizard.Dispose();
            // The wizard is modal, so this runs after it closes and reloads the function list to
            // show what it added or changed.
            cboDal_SelectedIndexChanged(cboDal, EventArgs.Empty);
        }

        private void btnNewFunction_Click(object sender, EventArgs e)
        {
            OpenWizard(true);
        }

        private void btnEditFunction_Click(object sender, EventArgs e)
        {
            OpenWizard(false);
        }

        private void mnuNewProject_Click(object sender, EventArgs e)
        {
            // After the dialog closes, the project list is reloaded so a newly created project
            // appears, and the panel is refreshed.
            using (NewProject project = new NewProject()) project.ShowDialog(this);
            LoadProjects();
            ShowProject();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lstProject.SelectedItem != null)
            {
                MyProjectInfo = (ProjectInfo)lstProject.SelectedItem;
                ShowProject();
            }
        }

        private void mnuCodeShow_Click(object sender, EventArgs e)
        {
            // Opened modeless with this form as owner, so several code windows can be open beside
            // the main window.
            new CodeShow().Show(this);
        }

        private void mnuColumns_Click(object sender, EventArgs e)
        {
            new Columns_Settings().Show(this);
        }

        private void mnuCodes_Click(object sender, EventArgs e)
        {
            new Codes().Show(this);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtNameSpace_TextChanged(object sender, EventArgs e)
        {
            // Keeps MyNameSpace equal to the textbox on every edit.
            MyNameSpace = txtNameSpace.Text;
        }

        private void chkUseExt_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps UseExt equal to the checkbox.
            UseExt = chkUseExt.Checked;
        }
    }
}
