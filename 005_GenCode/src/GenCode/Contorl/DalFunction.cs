/*
 * A wizard step that exposes its fields as properties. GoNext only allows the next step when a
 * function name is present.
 */
using System.Windows.Forms;

namespace GenCode.Contorl
{
    /// <summary>
    /// 函数向导第一步：函数名、访问级别、是否静态、说明
    /// </summary>
    public partial class DalFunction : UserControl
    {
        public DalFunction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 函数说明
        /// </summary>
        public string F_Define
        {
            get { return txtDefine.Text; }
            set { txtDefine.Text = value; }
        }

        /// <summary>
        /// 访问级别
        /// </summary>
        public string F_Level
        {
            // The combo is editable, so the level can be any typed text.
            get { return cboLevel.Text; }
            set { cboLevel.Text = value; }
        }

        /// <summary>
        /// 函数名
        /// </summary>
        public string F_name
        {
            // Because the name is trimmed, a name of only spaces counts as empty in GoNext.
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }

        /// <summary>
        /// 是否静态函数
        /// </summary>
        public bool F_State
        {
            get { return chkState.Checked; }
            set { chkState.Checked = value; }
        }

        /// <summary>
        /// 能否进入下一步：函数名不能为空
        /// </summary>
        public bool GoNext()
        {
            // The message is cleared on success so that an old warning disappears.
            lblMessage.Text = F_name.Length == 0 ? "请输入函数名" : string.Empty;
            return F_name.Length > 0;
        }
    }
}
