/*
 * An editable grid of share logins. Rows are copied from vars.ipNamePwdList on opening, and on
 * Save the list is emptied and refilled in place from the grid, so holders of the same list see
 * the change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CbManager7.Define;
using CbManager7.Models;

namespace CbManager7
{
    /// <summary>
    /// 共享登录(ip、用户名、密码)维护；保存时写回 vars.ipNamePwdList
    /// </summary>
    public class frmRemoteIp : Form
    {
        private DataGridView dgv;
        private Button btnOk;
        private Button btnCancel;

        public frmRemoteIp()
        {
            InitializeComponent();
            // 表格不绑定数据源，取消时 vars.ipNamePwdList 不变
            vars.ipNamePwdList.ForEach(x => dgv.Rows.Add(x.remoteIp, x.username, x.password));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited; otherwise its typed text would be missing from
            // the saved list.
            dgv.EndEdit();
            vars.ipNamePwdList.Clear();
            // The placeholder new row is skipped, and rows with a blank IP are dropped, so
            // clearing an IP removes that login. Empty cells become null.
            vars.ipNamePwdList.AddRange(dgv.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow)
                .Select(r => new RemoteipUsernamePwd { remoteIp = r.Cells[0].Value as string, username = r.Cells[1].Value as string, password = r.Cells[2].Value as string })
                .Where(x => !string.IsNullOrWhiteSpace(x.remoteIp)));
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.dgv = new DataGridView();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.dgv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgv.Location = new System.Drawing.Point(12, 12);
            this.dgv.Size = new System.Drawing.Size(460, 250);
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "IP" });
            this.dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "用户名" });
            this.dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "密码" });
            this.dgv.AllowUserToAddRows = true;
            this.dgv.AllowUserToDeleteRows = true;
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(316, 272);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "保存";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 272);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 309);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmRemoteIp";
            this.Text = "共享登录设置";
            this.ResumeLayout(false);
        }
    }
}
