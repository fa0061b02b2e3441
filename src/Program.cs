/*
 * Starts the Windows Forms app with visual styles and GDI text rendering, then runs the main form
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace Setup_CopyPathExt
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
