/*
 * A small borderless, always-on-top 80×40 window labelled 采编 that sits near the bottom-right of
 * the primary screen; double-clicking its label hands control back to the main window through
 * RestoreWindow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CbManager7
{
    /// <summary>
    /// 悬浮窗：主界面最小化或隐藏时代替它，双击恢复主界面
    /// </summary>
    public class FrmTopmost : Form
    {
        /// <summary>
        /// 是否显示悬浮窗；由托盘菜单“显示悬浮窗”打开
        /// </summary>
        public static bool isShow;
        private Form1 main;
        private Label label1;

        public FrmTopmost(Form1 main)
        {
            this.main = main;
            InitializeComponent();
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            // InitializeComponent must run first because Width and Height come from its client
            // size, and StartPosition Manual keeps this Location, which is 20 pixels in from the
            // work area's right and bottom edges.
            this.Location = new Point(wa.Right - this.Width - 20, wa.Bottom - this.Height - 20);
        }

        private void label1_DoubleClick(object sender, EventArgs e)
        {
            main.RestoreWindow();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SuspendLayout();
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font(SystemFonts.DefaultFont.FontFamily, 12F, FontStyle.Bold);
            this.label1.ForeColor = Color.White;
            this.label1.Text = "采编";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.DoubleClick += new EventHandler(this.label1_DoubleClick);
            this.BackColor = Color.SteelBlue;
            this.ClientSize = new Size(80, 40);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.Name = "FrmTopmost";
            this.Text = "采编";
            this.ResumeLayout(false);
        }
    }
}
