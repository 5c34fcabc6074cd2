/*
 * Entry point: turns on visual styles, makes controls draw text with GDI rather than GDI+, then
 * runs Form1 on the STA thread that Windows Forms needs.
 */
using System;
using System.Windows.Forms;

namespace CbManager7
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
            Application.Run(new Form1());
        }
    }
}
