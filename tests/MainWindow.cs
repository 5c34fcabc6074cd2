using System.IO;
using System.Windows.Forms;
using CbManager7.Define;

namespace CbManager7.Tests
{
    /// <summary>
    /// The main window as the program opens it: Form1_Load with the login dialog answered by
    /// zhangsan/123456, against the stand-ins. Opened once and shared by the tests.
    /// </summary>
    public static class MainWindow
    {
        private static Form1 form;

        public static string Folder = Path.Combine(Path.GetTempPath(), "cbmanager7-tests");

        public static Form1 Open()
        {
            if (form != null)
                return form;
            Directory.CreateDirectory(Folder);
            vars.endSavePath = Path.Combine(Folder, "endSave.txt");
            File.Delete(vars.endSavePath);
            Ui.Do(() =>
            {
                Ui.Reset();
                Ui.OnDialog = Login("zhangsan", "123456");
                form = new Form1();
                form.Show();
                Ui.Reset();
            });
            return form;
        }

        /// <summary>Answers frmLogin with a user name and password.</summary>
        public static System.Action<Form> Login(string user, string pwd)
        {
            return f =>
            {
                if (!(f is frmLogin))
                    return;
                Ui.Field<TextBox>(f, "tbUser").Text = user;
                Ui.Field<TextBox>(f, "tbPwd").Text = pwd;
                Ui.Field<Button>(f, "btnLogin").PerformClick();
            };
        }

        /// <summary>Types a condition and presses the search button.</summary>
        public static void Search(string where)
        {
            var f = Open();
            Ui.Do(() =>
            {
                Ui.Field<ToolStripTextBox>(f, "tstbSearchCondition").Text = where;
                Ui.Click(f, "tsbSearch");
            });
        }

        public static ListView List => Ui.Field<ListView>(Open(), "listView1");
    }
}
