/*
 * UI tests for the check menu, the page-size preset, share logins, the tray and the floating
 * window, run against the open main window. Show picks this month's table, makes the needed
 * columns visible, searches and selects rows by id. Cell reads a value back, WaitFor polls with a
 * time limit, and Run executes actions that raise message boxes on a pool task. Several tests
 * change shared state (vars.PageSize, vars.ipNamePwdList, a private static list in Forms,
 * FrmTopmost.isShow) and restore it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CbManager7.Define;
using CbManager7.Handlers;
using CbManager7.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CbManager7.Tests
{
    /// <summary>
    /// J18–J23: the 检查 menu (series name / ISSN, file_md5, aria2), the preset, the share logins,
    /// the tray and the floating window. J24 (多开) is not run: it would start a second program.
    /// </summary>
    public class CheckTests
    {
        /// <summary>
        /// The name comes from the two-digit year and month of the clock, so the tests read the
        /// table of the month they run in.
        /// </summary>
        static readonly string Table = "rec_cb_zs_" + DateTime.Now.ToString("yyMM");
        static Form1 F => MainWindow.Open();
        static ListView L => MainWindow.List;

        /// <summary>stubs/run, found through stubs/bin on PATH (where cmd.exe stands in).</summary>
        internal static string RunDir => Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("PATH")
            .Split(Path.PathSeparator).First(p => File.Exists(Path.Combine(p, "cmd.exe")))), "run");

        /// <summary>This month's table, the columns a check reads, the rows of where, these ids selected.</summary>
        static void Show(string where, params int[] selectIds)
        {
            MainWindow.Open();
            Ui.Do(() =>
            {
                Ui.Field<ToolStripComboBox>(F, "cbMyTables").SelectedItem = Table;
                var need = new[] { "id", "title", "source", "file_name", "file_md5" };
                // FieldShowType switches to manual only when a needed column was hidden; otherwise
                // the setting is left alone.
                if (vars.fields.Any(f => need.Contains(f.name) && !f.showable))
                {
                    vars.fields.Where(f => need.Contains(f.name)).ToList().ForEach(f => f.showable = true);
                    vars.FieldShowType = "manual";
                }
            });
            MainWindow.Search(where);
            Ui.Do(() =>
            {
                L.SelectedIndices.Clear();
                // The list is virtual, so rows are walked by index up to VirtualListSize. The
                // first column must hold the id, since int.Parse reads it.
                for (int i = 0; i < L.VirtualListSize; i++)
                    if (selectIds.Contains(int.Parse(L.Items[i].Text)))
                        L.SelectedIndices.Add(i);
            });
        }

        /// <summary>
        /// Finds the column by its header name and returns null when no row has that id.
        /// </summary>
        static string Cell(int id, string column) => Ui.Get(() =>
        {
            int c = Forms.GetColumnIndex(L, column);
            for (int i = 0; i < L.VirtualListSize; i++)
                if (L.Items[i].Text == id.ToString())
                    return L.Items[i].SubItems[c].Text;
            return null;
        });

        /// <summary>Waits (bounded) for done.</summary>
        static void WaitFor(Func<bool> done, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            // Polls every 200 ms. done is checked once more after the loop, so a result that
            // arrives at the deadline still passes.
            while (!done() && DateTime.Now < end)
                Thread.Sleep(200);
            Assert.True(done(), "timed out");
        }

        /// <summary>Ui.Do for code that shows a message box.</summary>
        static void Run(Action action)
        {
            // Running from a pool task lets WaitFor stop a message box left open after 20 seconds
            // instead of hanging. GetResult then rethrows any exception the action raised.
            var t = Task.Run(() => Ui.Do(action));
            WaitFor(() => t.IsCompleted);
            t.GetAwaiter().GetResult();
        }

        static bool Enabled(string item) => Ui.Get(() => Ui.Field<ToolStripItem>(F, item).Enabled);

        // ---- J18 刊名刊号检查

        [Fact]
        public void SeriesCheck_ListsEveryGroupWithMarkAndAdvice_InOneWindow()
        {
            Show("where id > 0");
            Ui.Reset();
            Ui.Do(() => Ui.Click(F, "刊名刊号检查ToolStripMenuItem"));
            // Single fails if the click opened no window or more than one.
            var frm = Ui.Get(() => Application.OpenForms.OfType<frmCheckSeriesname_Specialno>().Single());
            var lv = Ui.Field<ListView>(frm, "listView1");
            try
            {
                // Seven groups are expected. The rows are keyed by series name, so the names must
                // be distinct.
                WaitFor(() => Ui.Get(() => lv.Items.Count) == 7);
                var rows = Ui.Get(() => lv.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()));
                Assert.Equal(new[] { "中国图书馆学报", "ISSN 1001-8867", "4", "✔", "" }, rows["中国图书馆学报"]);
                Assert.Equal("✘", rows["情报学报"][3]);
                Assert.Contains("ISSN:1000-0135", rows["情报学报"][4]);
                Assert.Equal("3", rows["数字图书馆通讯"][3]);
                Assert.Equal("2", rows["未知学刊"][3]);
                Assert.StartsWith("★", rows["图书情报工作"][3]);
                // The counts together cover all 30 rows matched by id > 0.
                Assert.Equal(30, rows.Values.Sum(r => int.Parse(r[2])));

                // A second click must not open a second check window.
                Ui.Do(() => Ui.Click(F, "刊名刊号检查ToolStripMenuItem"));
                Assert.Equal(1, Ui.Get(() => Application.OpenForms.Cast<Form>().Count(f => f.Name == "frmCheckSeriesname_Specialno")));
            }
            finally { Ui.Do(() => frm.Close()); }
        }

        [Theory]
        [InlineData("中国图书馆学报", "ISSN 1001-8867", "✔", "")]
        [InlineData("library hi tech", "ISSN 0737-8831", "✔", "")]
        [InlineData("Journal of Documentation", "ISSN 0022-0418; EISSN 1758-7379", "✔", "")]
        [InlineData("情报学报", "ISSN 1000-0136", "✘", "special_no 修改为：ISSN:1000-0135")]
        [InlineData("Journal of Documentation", "ISSN 0022-0418", "✘", "EISSN:1758-7379")]
        [InlineData("数字图书馆通讯", "ISSN 1672-0000", "3", "")]
        [InlineData("未知学刊", "ISSN 9999-0001", "2", "")]
        public void SeriesCheck_MarksWhatTheCatalogueSays(string name, string specialNo, string mark, string advice)
        {
            var ssc = new Seriesname_specialno_Count { seriesName = name, specialNo = specialNo, count = 1 };
            string got = Forms.GetResultAndAdvise(ssc, out string gotMark);
            Assert.Equal(mark, gotMark);
            // No advice means exactly an empty string; otherwise the text only has to contain the
            // expected advice.
            if (advice == "") Assert.Equal("", got);
            else Assert.Contains(advice, got);
        }

        // ---- J19 filemd5检查

        [Theory]
        [InlineData("多个ToolStripMenuItem", 15, true)]
        [InlineData("整表ToolStripMenuItem", 16, true)]
        [InlineData("多个ToolStripMenuItem", 16, false)]
        public void Md5Check_MarksKnownFilesAsRepeated(string item, int selected, bool id15Repeated)
        {
            const string title15 = "论文查重系统比较（15）", title16 = "知识图谱构建方法综述（16）";
            // Gives row 15 a known title, so a change to 重复 can be seen.
            Forms.ExecuteReplaceField(new List<int> { 15 }, "title", "", -1, title15);
            // With 多个, only the selected rows are checked, so 15 is marked only when it is
            // selected. 整表 checks the whole table even with only 16 selected. Row 16 keeps its
            // title in every case.
            Show("where id in (15, 16)", selected);
            Ui.Reset();
            Ui.Do(() => Ui.Click(F, item));
            WaitFor(() => Ui.Messages.Contains("file_md5检测完成"));
            string expected = id15Repeated ? "重复" : title15;
            Assert.Equal(expected, Cell(15, "title"));
            Assert.Equal(title16, Cell(16, "title"));
            Assert.Equal("file_md5检测完成", Ui.Get(() => Ui.Field<ToolStripStatusLabel>(F, "tsslMessage").Text));

            // Searching again reloads the rows, which shows the mark was stored and not only drawn
            // in the list.
            Show("where id in (15, 16)");
            Assert.Equal(expected, Cell(15, "title"));
            Assert.Equal(title16, Cell(16, "title"));
        }

        [Theory]
        [InlineData(true, "该表已进行中...")]
        [InlineData(false, "传值失败")]
        public void Md5Check_RefusesATableAlreadyRunningOrNoTable(bool running, string message)
        {
            Show("where id in (15, 16)", 15);
            // The private static cfAllList is set by reflection to mark the table as running, and
            // reset to null afterwards so later tests see no running table.
            var cf = typeof(Forms).GetField("cfAllList", BindingFlags.NonPublic | BindingFlags.Static);
            if (running)
                cf.SetValue(null, new List<CheckFilemd5> { new CheckFilemd5 { table = Table } });
            Ui.Reset();
            try
            {
                // An empty table name gives the 传值失败 case.
                Run(() => Forms.CheckFilemd5(Ui.Field<ToolStripStatusLabel>(F, "tsslMessage"),
                    new CheckFilemd5 { table = running ? Table : "", AllOrSelect = false, listView = L }, L));
            }
            finally { cf.SetValue(null, null); }
            Assert.Equal(new[] { message }, Ui.Messages);
        }

        // ---- J20 aria2

        [Fact]
        public void Aria_DownloadsSelectedRows_StoresAriaId_CheckReportsComplete()
        {
            // Starting two seconds back allows for file time granularity and small clock
            // differences.
            var start = DateTime.Now.AddSeconds(-2);
            Show("where id in (21, 22, 23)", 21, 22);
            Ui.Reset();
            Ui.Do(() => Ui.Click(F, "aria2下载ToolStripMenuItem"));
            WaitFor(() => Ui.Messages.Contains("aria传递成功！"));
            foreach (var name in new[] { "zs_21.pdf", "zs_22.pdf" })
            {
                var file = Path.Combine(RunDir, "aria", "data", "download", "zs", name);
                // Only files written during this test count, so leftovers from earlier runs cannot
                // pass.
                WaitFor(() => File.Exists(file) && File.GetLastWriteTime(file) >= start);
            }

            Show("where id in (21, 22, 23)", 21, 22);
            var ariaIds = Ui.Get(() => vars.Records.ToDictionary(r => r.getValueString("id"), r => r.getValueString("aria_id")));
            // Selected rows get a 16-character lowercase hex aria id; row 23 was not selected and
            // keeps an empty one.
            Assert.Matches("^[0-9a-f]{16}$", ariaIds["21"]);
            Assert.Matches("^[0-9a-f]{16}$", ariaIds["22"]);
            Assert.Equal("", ariaIds["23"]);

            // AriaCheck is retried until its only message reports every download complete, because
            // downloads finish asynchronously.
            WaitFor(() =>
            {
                Ui.Reset();
                Run(() => Forms.AriaCheck(L, "id", "file_name", "aria_id"));
                return Ui.Messages.SequenceEqual(new[] { "全部下载完成!" });
            });
        }

        [Fact]
        public void AriaCheck_ReportsEachState()
        {
            Show("where id in (2, 3)", 2, 3); // aria ids from the seed, unknown to the aria service
            Ui.Reset();
            Run(() => Forms.AriaCheck(L, "id", "file_name", "aria_id"));
            // Both seeded ids are reported as removed, in either order.
            Assert.Matches(@"^完成:0\r\n进行中:0\r\n下载错误:0\r\n下载移除:2\((2,3|3,2)\)\r\n检查失败:0\r\n$", Ui.Messages.Single());
        }

        [Theory]
        [InlineData(7, "id为7的数据没有filename或者url")]
        [InlineData(13, "id为13的数据没有filename或者url")]
        [InlineData(0, null)]
        public void AriaDownload_RowsWithoutNameOrUrl_OrNoSelection_SendNothing(int id, string error)
        {
            // Id 0 matches no row, so that case selects nothing.
            Show("where id in (7, 13)", id);
            // Error files already present are recorded, so only those made by this click are
            // checked and deleted.
            var before = Directory.GetFiles(Application.StartupPath, "* err.txt");
            Ui.Reset();
            Ui.Do(() => Ui.Click(F, "aria2下载ToolStripMenuItem"));
            // Waits until the menu item is enabled again and a message has appeared; the short
            // sleep leaves time for an error file written after the message.
            WaitFor(() => Enabled("aria2下载ToolStripMenuItem") && Ui.Messages.Count > 0);
            Thread.Sleep(300);
            var errFiles = Directory.GetFiles(Application.StartupPath, "* err.txt").Except(before).ToList();
            try
            {
                if (error == null)
                {
                    Assert.Equal(new[] { "未选择链接" }, Ui.Messages);
                    Assert.Empty(errFiles);
                }
                else
                {
                    Assert.StartsWith("未取得下载项目", Ui.Messages.First());
                    Assert.Contains(error, File.ReadAllText(errFiles.Single()));
                }
            }
            finally { errFiles.ForEach(File.Delete); }
            Show("where id in (7, 13)");
            // No row received an aria id.
            Assert.All(Ui.Get(() => vars.Records.Select(r => r.getValueString("aria_id")).ToList()), a => Assert.Equal("", a));
        }

        [Fact]
        public void OpenAriaDir_ConnectsTheUsersShare_ThenOpensIt()
        {
            Show("where id in (21)");
            var log = Path.Combine(RunDir, "cmd.log");
            // Counts the log lines before the call, so only the lines it adds are searched.
            int lines = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            Assert.ThrowsAny<Exception>(() => Forms.OpenAriaDir()); // Process.Start of a share folder: Mono can't open folders
            // The share connection is logged before the attempt to open the folder throws.
            Assert.Contains(File.ReadAllLines(log).Skip(lines), l => l.EndsWith(@"net use \\192.168.1.146\aria2c\zs <ARIA_SHARE_PASSWORD> /user:aria2c"));
        }

        // ---- J21 预设

        [Fact]
        public void Preset_SetsPageSize_UsedBySearch_SavedOnClosing()
        {
            int old = vars.PageSize;
            Show("where id > 0");
            try
            {
                Ui.Reset();
                Ui.OnDialog = f =>
                {
                    // The dialog handler sets 7 and presses OK, as a user would.
                    Ui.Field<NumericUpDown>(f, "nudPageSize").Value = 7;
                    Ui.Field<Button>(f, "btnOk").PerformClick();
                };
                Ui.Do(() => Ui.Click(F, "tsmiMenuFilePreset"));
                Assert.Equal(7, vars.PageSize);
                MainWindow.Search("where id > 0");
                Assert.Equal(7, Ui.Get(() => L.VirtualListSize));
                // The status shows rows 1 to 7 of 30.
                Assert.Equal("1~7/30", Ui.Get(() => Ui.Field<ToolStripStatusLabel>(F, "tsslStatInfo").Text));
                Ui.Do(() => Form1.DoClosing(L));
                // DoClosing writes the page size into the JSON file at vars.endSavePath.
                Assert.Equal(7, (int)JObject.Parse(File.ReadAllText(vars.endSavePath))["pageSize"]);
            }
            finally { vars.PageSize = old; }
        }

        // ---- J22 共享登录

        [Fact]
        public void CtrlP_EditsShareLogins_SavedAndRestored()
        {
            MainWindow.Open();
            // A copy, so the finally block can restore the list.
            var saved = vars.ipNamePwdList.ToList();
            try
            {
                Ui.Reset();
                Ui.OnDialog = f =>
                {
                    // typed as a user does: into a cell's editor, the new row (*) included
                    var dgv = Ui.Field<DataGridView>(f, "dgv");
                    void Type(int row, int col, string text)
                    {
                        dgv.CurrentCell = dgv.Rows[row].Cells[col];
                        dgv.BeginEdit(true);
                        dgv.EditingControl.Text = text;
                        dgv.EndEdit();
                    }
                    // Row 0 gets a new password, row 1 gets a blank IP so it is dropped on save,
                    // and a new row is typed in, which leaves the count unchanged. saved must hold
                    // at least two logins.
                    Type(0, 2, "changed");
                    Type(1, 0, " ");
                    var added = dgv.NewRowIndex;
                    Type(added, 0, "10.0.0.9");
                    Type(added, 1, "u9");
                    Type(added, 2, "p9");
                    Ui.Field<Button>(f, "btnOk").PerformClick();
                };
                Run(() => Ui.Call(F, "Form1_KeyDown", F, new KeyEventArgs(Keys.Control | Keys.P)));
                Assert.Equal(new[] { "修改成功" }, Ui.Messages);
                Assert.Equal(saved.Count, vars.ipNamePwdList.Count);
                Assert.DoesNotContain(vars.ipNamePwdList, x => x.remoteIp == saved[1].remoteIp);
                Assert.Equal("changed", vars.ipNamePwdList[0].password);
                Assert.Contains(vars.ipNamePwdList, x => x.remoteIp == "10.0.0.9" && x.username == "u9" && x.password == "p9");

                // Saves the list, changes it in memory, then SetEndSave reloads it, which must
                // bring back the saved values.
                Ui.Do(() => Form1.DoClosing(L));
                vars.ipNamePwdList.RemoveAll(x => x.remoteIp == "10.0.0.9");
                vars.ipNamePwdList[0].password = "other";
                Ui.Do(() => Ui.Call(F, "SetEndSave"));
                Assert.Equal("changed", vars.ipNamePwdList[0].password);
                Assert.Contains(vars.ipNamePwdList, x => x.remoteIp == "10.0.0.9" && x.password == "p9");
            }
            finally
            {
                vars.ipNamePwdList.Clear();
                vars.ipNamePwdList.AddRange(saved);
            }
        }

        // ---- J23 托盘、悬浮窗、退出 (退出 itself ends the process: only its DoClosing is run here)

        [Fact]
        public void Close_HidesWindow_FloatingWindowFollowsIsShow_TrayShowsItAgain()
        {
            MainWindow.Open();
            var top = Ui.Field<Form>(F, "myTopMost");
            try
            {
                FrmTopmost.isShow = false;
                // A user close is cancelled and hides the main window; with isShow false, the
                // floating window stays hidden too.
                var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Ui.Do(() => Ui.Call(F, "Form1_FormClosing", F, e));
                Assert.True(e.Cancel);
                Assert.False(Ui.Get(() => F.Visible));
                Assert.False(Ui.Get(() => top.Visible));

                Ui.Do(() => Ui.Click(F, "显示主界面ToolStripMenuItem"));
                Assert.True(Ui.Get(() => F.Visible));
                Assert.Equal(FormWindowState.Normal, Ui.Get(() => F.WindowState));

                // Closes for other reasons, such as Windows shutting down, are not cancelled.
                var other = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
                Ui.Do(() => Ui.Call(F, "Form1_FormClosing", F, other));
                Assert.False(other.Cancel);

                Ui.Do(() => Form1.DoClosing(L));
                // The saved column names must follow the list's current column order.
                var saved = JObject.Parse(File.ReadAllText(vars.endSavePath))["columnNameWidth"].Select(c => (string)c["columnName"]);
                Assert.Equal(Ui.Get(() => L.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToList()), saved);
            }
            finally { Ui.Do(() => { F.Show(); F.WindowState = FormWindowState.Normal; }); }
        }

        [Fact]
        public void FloatingWindow_ShownByTray_DoubleClickRestoresMain()
        {
            MainWindow.Open();
            var top = Ui.Field<Form>(F, "myTopMost");
            try
            {
                Ui.Do(() => { FrmTopmost.isShow = false; top.Hide(); });
                Ui.Do(() => Ui.Click(F, "显示悬浮窗ToolStripMenuItem"));
                Assert.True(FrmTopmost.isShow);
                Assert.True(Ui.Get(() => top.Visible));


                // The main window is hidden first, so the double-click handler has to make it
                // visible again.
                Ui.Do(() => { F.Hide(); Ui.Call(top, "label1_DoubleClick", top, EventArgs.Empty); });
                Assert.True(Ui.Get(() => F.Visible));
                Assert.Equal(FormWindowState.Normal, Ui.Get(() => F.WindowState));
            }
            finally
            {
                Ui.Do(() => { FrmTopmost.isShow = false; top.Hide(); F.Show(); F.WindowState = FormWindowState.Normal; });
            }
        }

        // ---- J24 多开: the handler starts CbManager7.exe from the startup folder. Under the test
        // host that folder is the host's own and holds no CbManager7.exe, so the start fails there.

        [Fact]
        public void SecondInstance_StartsTheProgramFileOfTheStartupFolder()
        {
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "CbManager7.exe")));
            var ex = Assert.ThrowsAny<Exception>(() => Ui.Do(() => Ui.Click(F, "多开1ToolStripMenuItem")));
            // The Win32Exception from the failed start arrives as the inner exception of what the
            // click throws.
            Assert.IsType<Win32Exception>(ex.InnerException);
        }
    }
}
