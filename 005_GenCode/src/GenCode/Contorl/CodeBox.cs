/*
 * Serves as the base control for the code panes: ShowCode either runs a generator, writing its
 * output and then reading the text back into the text box, or shows a given string directly.
 */
using System.Windows.Forms;
using CYSAREX.GenCode.CenterControl.Interface;

namespace GenCode.Contorl
{
    /// <summary>
    /// 代码显示控件：显示生成器写出的代码
    /// </summary>
    public partial class CodeBox : UserControl
    {
        public CodeBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 生成代码并显示
        /// </summary>
        /// <param name="output">代码生成器</param>
        protected void ShowCode(Output output)
        {
            // The write must come before the read, because the text shown is read back from what
            // this call produced.
            output.Makethefile();
            txtCode.Text = output.Readthefile(string.Empty);
        }

        /// <summary>
        /// 显示代码文本
        /// </summary>
        protected void ShowCode(string code)
        {
            txtCode.Text = code;
        }
    }
}
