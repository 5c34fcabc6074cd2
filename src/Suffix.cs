/*
 * A modal dialog that asks for a new file suffix. OK or Enter passes the trimmed text, which may
 * be empty, to getSuffixCallback and closes. Cancel or Escape closes without calling it.
 */
using System;
using System.Windows.Forms;

namespace CbManager7
{
    /// <summary>
    /// 修改文件后缀：确定后把输入的后缀交给 getSuffixCallback。
    /// </summary>
    public class Suffix : Form
    {
        public Action<string> getSuffixCallback;

        private Label lbSuffix;
        private TextBox tbSuffix;
        private Button btnOk;
        private Button btnCancel;

        public Suffix()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbSuffix = new Label() { Text = "新后缀", Left = 15, Top = 20, Width = 60 };
            this.tbSuffix = new TextBox() { Left = 80, Top = 17, Width = 140 };
            this.btnOk = new Button() { Text = "确定", Left = 60, Top = 55, Width = 80 };
            this.btnCancel = new Button() { Text = "取消", Left = 150, Top = 55, Width = 80, DialogResult = DialogResult.Cancel };
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.Controls.AddRange(new Control[] { lbSuffix, tbSuffix, btnOk, btnCancel });
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(245, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改文件后缀";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            getSuffixCallback?.Invoke(tbSuffix.Text.Trim());
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
