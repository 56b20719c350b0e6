/*
 * A dialog that gathers the details for a database connection. The type combo switches the form
 * between server mode and Access-file mode. Connect copies the user name, password and server into
 * the shared GlobeDB values, then fills the database list from GlobeDB.GetAllDBS. After the dialog
 * closes, the caller reads CodeDBTYPE, DBType and DataBase.
 */
using System;
using System.Windows.Forms;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.DBControl;

namespace GenCode
{
    /// <summary>
    /// 连接数据库：选择数据库类型、服务器和数据库
    /// </summary>
    public partial class ConnDB : Form
    {
        public ConnDB()
        {
            InitializeComponent();
            // The handler is attached in InitializeComponent, so this assignment raises
            // SelectedIndexChanged and the form opens in server mode.
            cboDBType.SelectedIndex = 1;
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public CodeDBType CodeDBTYPE
        {
            // Only index 2 (Access) maps to Access; every other index maps to MsSql.
            get { return cboDBType.SelectedIndex == 2 ? CodeDBType.Access : CodeDBType.MsSql; }
        }

        /// <summary>
        /// 数据库版本：2000、2005 或 access
        /// </summary>
        public string DBType
        {
            // 0 gives "2000", 1 gives "2005", and any other index gives "access".
            get { return cboDBType.SelectedIndex == 0 ? "2000" : cboDBType.SelectedIndex == 1 ? "2005" : "access"; }
        }

        /// <summary>
        /// 所选的数据库
        /// </summary>
        public DBsetting DataBase
        {
            // A new object is built on each read. The database name stays empty until Connect has
            // filled the list and an item is chosen.
            get { return new DBsetting(txtServer.Text, txtUser.Text, txtPassWord.Text, cboDataBase.Text, string.Empty); }
        }

        private void cboDBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool access = cboDBType.SelectedIndex == 2;
            lblServer.Text = access ? "文件" : "服务器";
            btnBrowse.Visible = access;
            // In Access mode the server box holds the file path.
            txtUser.Enabled = txtPassWord.Enabled = btnConn.Enabled = cboDataBase.Enabled = !access;
        }

        /// <summary>
        /// 连接服务器并列出数据库
        /// </summary>
        private void btnConn_Click(object sender, EventArgs e)
        {
            GlobeDB.User = txtUser.Text;
            GlobeDB.Pwd = txtPassWord.Text;
            GlobeDB.Host = txtServer.Text;
            // The GlobeDB values must be set before this call, because the connection uses them.
            if (GlobeDB.CreateUnSafeConnection())
            {
                cboDataBase.DataSource = GlobeDB.GetAllDBS(DataBase);
                // Each database is shown by its "name" member.
                cboDataBase.DisplayMember = "name";
            }
            else
            {
                MessageBox.Show("连接失败,请重新连接");
            }
        }

        /// <summary>
        /// 选择Access文件
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Access 文件|*.mdb";
            // The path is copied only when the user chooses OK.
            if (dlg.ShowDialog() == DialogResult.OK)
                txtServer.Text = dlg.FileName;
        }
    }
}
