/*
 * A user control with no child controls; its designer sets only size and scaling.
 */
using System.Windows.Forms;

namespace GenCode
{
    /// <summary>
    /// 列信息控件
    /// </summary>
    public partial class UColumnInfo : UserControl
    {
        public UColumnInfo()
        {
            InitializeComponent();
        }
    }
}
