/*
 * Lets the function wizard choose between a stored procedure and an SQL statement with two radio
 * buttons.
 */
using System.Windows.Forms;
using CYSAREX.GenCode.Model;

namespace GenCode.Contorl
{
    /// <summary>
    /// 函数向导第二步：执行SQL语句还是存储过程
    /// </summary>
    public partial class CommandType : UserControl
    {
        public CommandType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 语句类型
        /// </summary>
        public CommandKind CurrentKind
        {
            get { return rbProc.Checked ? CommandKind.PROC : CommandKind.SQL; }
            set
            {
                // Every value other than PROC checks the SQL button, so setting any other
                // CommandKind reads back as SQL.
                rbProc.Checked = value == CommandKind.PROC;
                rbSQL.Checked = value != CommandKind.PROC;
            }
        }
    }
}
