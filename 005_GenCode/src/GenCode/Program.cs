/*
 * Entry point: fills NameManage's type table before the main window is created, then runs the
 * message loop with MasterForms.
 */
using System;
using System.Windows.Forms;
using CYSAREX.GenCode.CenterControl.Rule;

namespace GenCode
{
    /// <summary>
    /// 程序入口
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 加载类型对照表，打开主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            NameManage.FillTable();
            Application.Run(new MasterForms());
        }
    }
}
