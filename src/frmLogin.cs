/*
 * A login dialog that first tries Forms.AutoLogin with this machine's network address once the
 * window is shown, closing with OK if that succeeds. Otherwise it stays open for a user name and
 * password checked by Forms.PasswordLogin, and a failed attempt keeps it open with a red message.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using CbManager7.Handlers;

namespace CbManager7
{
    /// <summary>
    /// 登录：先用本机网卡地址自动登录，不成功再用用户名和密码登录。
    /// </summary>
    public class frmLogin : Form
    {
        private Label lbUser;
        private Label lbPwd;
        private Label lbMsg;
        private TextBox tbUser;
        private TextBox tbPwd;
        private Button btnLogin;
        private Button btnCancel;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbUser = new Label() { Text = "用户名", Left = 20, Top = 23, Width = 60 };
            this.tbUser = new TextBox() { Left = 85, Top = 20, Width = 180 };
            this.lbPwd = new Label() { Text = "密码", Left = 20, Top = 58, Width = 60 };
            this.tbPwd = new TextBox() { Left = 85, Top = 55, Width = 180, PasswordChar = '*' };
            this.lbMsg = new Label() { Left = 20, Top = 88, Width = 260, ForeColor = System.Drawing.Color.Red };
            this.btnLogin = new Button() { Text = "登录", Left = 85, Top = 115, Width = 80 };
            this.btnCancel = new Button() { Text = "取消", Left = 185, Top = 115, Width = 80, DialogResult = DialogResult.Cancel };
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.Controls.AddRange(new Control[] { lbUser, tbUser, lbPwd, tbPwd, lbMsg, btnLogin, btnCancel });
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 160);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.Shown += new EventHandler(this.frmLogin_Shown);
        }

        private void frmLogin_Shown(object sender, EventArgs e)
        {
            // With no suitable adapter, an empty string is passed.
            if (Forms.AutoLogin(GetMac()))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 第一块已连通、非回环、有物理地址的网卡地址，形如 AA-BB-CC-DD-EE-FF。
        /// </summary>
        private static string GetMac()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            if (nic == null)
                return "";
            // Each byte becomes two uppercase hex digits, joined by hyphens: bytes 0A, 1B, 2C give
            // 0A-1B-2C. The first match in GetAllNetworkInterfaces order wins.
            return string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The user name is trimmed, but the password is passed as typed.
            if (Forms.PasswordLogin(tbUser.Text.Trim(), tbPwd.Text))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                lbMsg.Text = "登录失败，用户名或密码错误";
            }
        }
    }
}
