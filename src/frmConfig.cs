/*
 * A dialog that edits vars.PageSize through a numeric box limited to 1–10000. OK writes the value
 * back, and Cancel leaves it unchanged.
 */
using System;
using System.Windows.Forms;
using CbManager7.Define;

namespace CbManager7
{
    /// <summary>
    /// 预设：每页记录数。
    /// </summary>
    public class frmConfig : Form
    {
        private Label lbPageSize;
        private NumericUpDown nudPageSize;
        private Button btnOk;
        private Button btnCancel;

        public frmConfig()
        {
            InitializeComponent();
            // Setting Value outside Minimum..Maximum throws, so the stored size is clamped first:
            // 0 shows as 1 and 20000 as 10000.
            nudPageSize.Value = Math.Max(nudPageSize.Minimum, Math.Min(nudPageSize.Maximum, vars.PageSize));
        }

        private void InitializeComponent()
        {
            this.lbPageSize = new Label() { Text = "每页记录数", Left = 15, Top = 20, Width = 80 };
            this.nudPageSize = new NumericUpDown() { Left = 100, Top = 17, Width = 120, Minimum = 1, Maximum = 10000 };
            this.btnOk = new Button() { Text = "确定", Left = 60, Top = 60, Width = 80 };
            this.btnCancel = new Button() { Text = "取消", Left = 150, Top = 60, Width = 80, DialogResult = DialogResult.Cancel };
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.Controls.AddRange(new Control[] { lbPageSize, nudPageSize, btnOk, btnCancel });
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(245, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "预设";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            vars.PageSize = (int)nudPageSize.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
