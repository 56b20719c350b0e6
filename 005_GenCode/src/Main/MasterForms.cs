using System;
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
            lblProject.Text = open ? MyProjectInfo.PName : "(未打开项目)";
            mnuCodeShow.Enabled = mnuColumns.Enabled = open;
        }

        private void mnuNewProject_Click(object sender, EventArgs e)
        {
            new NewProject().ShowDialog(this);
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
            MyNameSpace = txtNameSpace.Text;
        }

        private void chkUseExt_CheckedChanged(object sender, EventArgs e)
        {
            UseExt = chkUseExt.Checked;
        }
    }
}
