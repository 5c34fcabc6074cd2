/*
 * A modal prompt for the user name and password of the share at the shown IP. The caller reads
 * name and pwd after ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace CbManager7
{
    /// <summary>
    /// 输入某个共享 ip 的用户名和密码
    /// </summary>
    public class frmRemoteAdminPwd : Form
    {
        public string name;
        public string pwd;
        private Label lbIp;
        private Label lbName;
        private Label lbPwd;
        private TextBox tbName;
        private TextBox tbPwd;
        private Button btnOk;
        private Button btnCancel;

        public frmRemoteAdminPwd(string ip)
        {
            InitializeComponent();
            lbIp.Text = "IP：" + ip;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            name = tbName.Text.Trim();
            pwd = tbPwd.Text;
            // Setting DialogResult on a modal form closes it. name is trimmed, pwd is kept as
            // typed, and both stay null after Cancel.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbIp = new Label();
            this.lbName = new Label();
            this.lbPwd = new Label();
            this.tbName = new TextBox();
            this.tbPwd = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lbIp.AutoSize = true;
            this.lbIp.Location = new System.Drawing.Point(20, 15);
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(20, 48);
            this.lbName.Text = "用户名";
            this.tbName.Location = new System.Drawing.Point(80, 45);
            this.tbName.Size = new System.Drawing.Size(180, 21);
            this.lbPwd.AutoSize = true;
            this.lbPwd.Location = new System.Drawing.Point(20, 80);
            this.lbPwd.Text = "密码";
            this.tbPwd.Location = new System.Drawing.Point(80, 77);
            this.tbPwd.Size = new System.Drawing.Size(180, 21);
            this.tbPwd.PasswordChar = '*';
            this.btnOk.Location = new System.Drawing.Point(104, 112);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 112);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 150);
            this.Controls.Add(this.lbIp);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbPwd);
            this.Controls.Add(this.tbPwd);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmRemoteAdminPwd";
            this.Text = "共享登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
