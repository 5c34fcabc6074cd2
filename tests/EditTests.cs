/*
 * Clicks Form1's editing menu items and checks each change in two places: the list cells (Cell)
 * and a fresh read from the service (Server). Show picks a table, searches it and selects rows by
 * id, going through Ui.Reset each time. Tests set Ui.OnDialog to fill in and confirm the dialog
 * that the next click opens. Ui.Messages collects the message boxes the click raises. Written
 * values end with Stamp, so a pass cannot come from a value left by an earlier run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CbManager7.Components;
using CbManager7.Define;
using CbManager7.Handlers;
using CbManager7.Models;
using Newtonsoft.Json;
using Xunit;

namespace CbManager7.Tests
{
    /// <summary>
    /// J9–J17: editing, statuses, refresh, delete, copy, open, links, suffix and titles, through
    /// Form1's menu items against the stand-ins. Mutates only ids 1, 2, 5, 6, 8, 9, 11, 12 of this
    /// month's table and deletes only in last month's table.
    /// </summary>
    public class EditTests
    {
        /// <summary>
        /// The table names carry the year and month, for example "rec_cb_zs_" plus yyMM.
        /// AddMonths(-1) rolls January back to December of the year before.
        /// </summary>
        static readonly string Now = "rec_cb_zs_" + DateTime.Now.ToString("yyMM");
        static readonly string Prev = "rec_cb_zs_" + DateTime.Now.AddMonths(-1).ToString("yyMM");
        /// <summary>
        /// Evaluated on every use, so each access goes through MainWindow.Open again.
        /// </summary>
        static Form1 F => MainWindow.Open();
        static ListView Lv => MainWindow.List;
        /// <summary>
        /// Tick counts make each run's written values distinct from those of earlier runs.
        /// </summary>
        static string Stamp => DateTime.Now.Ticks.ToString();
        static readonly string[] Read = { "title", "source", "file_name", "mirror_quality", "cb_status", "dl_status" };

        /// <summary>Searches <paramref name="table"/> and selects the rows with the given ids.</summary>
        static void Show(string table, string where, params int[] select)
        {
            MainWindow.Open();
            Ui.Reset();
            Ui.Do(() =>
            {
                Ui.Field<ToolStripComboBox>(F, "cbMyTables").SelectedItem = table;
                // Both the combo and vars.CurrentTable are set, so the search that follows runs
                // against this table.
                vars.CurrentTable = table;
                // the columns read here stay shown if another test left a manual choice of fields
                vars.fields.Where(f => Read.Contains(f.name)).ToList().ForEach(f => f.showable = true);
            });
            MainWindow.Search(where);
            Ui.Do(() =>
            {
                // The selection is rebuilt from lvilist, the items behind the virtual list, by
                // matching each row's id text. Ids that are not on the page are ignored.
                Lv.SelectedIndices.Clear();
                for (int i = 0; i < Lv.VirtualListSize; i++)
                    if (select.Contains(int.Parse(vars.lvilist[i].Text)))
                        Lv.SelectedIndices.Add(i);
            });
        }

        /// <summary>
        /// Gives -1 for a column that is not shown; the status test relies on this for zr_status.
        /// </summary>
        static int Col(string name) => Ui.Get(() => Forms.SelectColumnIndex(Lv, name));

        /// <summary>
        /// Single throws when the id is missing from the page or appears twice.
        /// </summary>
        static string Cell(int id, string column) => Ui.Get(() =>
            vars.lvilist.Single(x => x.Text == id.ToString()).SubItems[Forms.SelectColumnIndex(Lv, column)].Text);

        /// <summary>What the service holds now, read fresh through /storm/some.</summary>
        static FlatRecord Server(int id) =>
            ((Api.IApiInterface)new Api.NativeApi()).GetSomeData(new List<int> { id }).SingleOrDefault();

        /// <summary>Answers frmEdit with a value; closes it if it stays open after a failure. Clicks from
        /// the dialog's own loop (BeginInvoke) so the harness's timer can answer a message box.</summary>
        static Action<Form> Edit(string value) => f => f.BeginInvoke(new Action(() =>
        {
            Ui.Field<TextBox>(f, "tbValue").Text = value;
            Ui.Field<Button>(f, "btnOk").PerformClick();
            // A failed edit leaves the dialog open. Cancelling it ends its modal loop, so the
            // click returns and the failure message can be checked.
            if (f.Visible)
                f.DialogResult = DialogResult.Cancel;
        }));

        // J9
        [Fact]
        public void BatchEdit_WritesTheClickedColumnForEverySelectedRow()
        {
            // Id 3 is shown but not selected, which lets the last assertion prove that only the
            // selected rows change.
            Show(Now, "where id in (1,2,3)", 1, 2);
            var title = "批改" + Stamp;
            Ui.OnDialog = Edit(title);
            Ui.Do(() =>
            {
                // Set as a right-click on the title column would set it. The batch edit writes the
                // clicked column.
                vars.CurrentSelectedColumnIndex = Forms.SelectColumnIndex(Lv, "title");
                Ui.Click(F, "tsmiBatchEdit");
            });
            foreach (var id in new[] { 1, 2 })
            {
                Assert.Equal(title, Cell(id, "title"));
                Assert.Equal(title, Server(id).getValueString("title"));
            }
            Assert.NotEqual(title, Cell(3, "title"));
        }

        [Theory]
        [InlineData("tsmiOtherFieldAuthor2", "author2", 2)]         // author_json[1].author
        [InlineData("tsmiOtherFieldSchoolName2", "school_name2", 12)] // dissertation_json.school[1]
        [InlineData("包名ToolStripMenuItem", "group_code", 1)]        // process_json.group_code
        public void OtherField_WritesTheFieldInItsJsonGroup(string item, string field, int id)
        {
            // Each menu item targets one field inside its JSON group, so the value is checked on
            // the service only.
            Show(Now, "where id = " + id, id);
            var value = field + Stamp;
            Ui.OnDialog = Edit(value);
            Ui.Do(() => Ui.Click(F, item));
            Assert.Equal(value, Server(id).getValueString(field));
        }

        [Fact]
        public void BatchEdit_RefusedByTheServiceIsShownAndCellsKept()
        {
            Show(Now, "where id = 8", 8);
            var before = Cell(8, "mirror_quality");
            // A non-numeric mirror_quality is refused. The message must start with 修改失败 and name
            // id 8 followed by a space, and both the cell and the service must keep the old value.
            Ui.OnDialog = Edit("不是数字");
            Ui.Do(() => Ui.Click(F, "tsmiOtherFieldMirrorQuality"));
            Assert.Contains(Ui.Messages, m => m.StartsWith("修改失败") && m.Contains("8 "));
            Assert.Equal(before, Cell(8, "mirror_quality"));
            Assert.Equal(before, Server(8).getValueString("mirror_quality"));
        }

        [Fact]
        public void BatchEdit_WithNoRowSelected_AsksForOne()
        {
            Show(Now, "where id in (1,2)");
            // The search leaves no row selected, so the single result carries the prompt instead
            // of an edit.
            var result = Ui.Get(() => Forms.StartEditFieldBatch(Lv, "title", Forms.SelectColumnIndex(Lv, "title")));
            Assert.Equal("先选择记录", result.Single().message);
        }

        // J10 (zr_status has no column in the list: only the service changes)
        [Theory]
        [InlineData("tsmiCbStatus16", "cb_status", 16, true)]
        [InlineData("tsmiDlStatus8", "dl_status", 8, true)]
        [InlineData("tsmZr2", "zr_status", 2, false)]
        public void SetStatus_WritesTheStatusOnTheServiceAndInTheCells(string item, string field, int code, bool shown)
        {
            Show(Now, "where id in (5,9)", 5, 9);
            Ui.Do(() => Ui.Click(F, item));
            // Col decides whether the cell check runs at all: zr_status has no column, so only the
            // service is compared.
            Assert.Equal(shown, Col(field) >= 0);
            foreach (var id in new[] { 5, 9 })
            {
                Assert.Equal(code.ToString(), Server(id).getValueString(field));
                if (shown)
                    Assert.Equal(code.ToString(), Cell(id, field));
            }
        }

        // J11
        [Fact]
        public void UpdateSome_RereadsTheSelectedRowsFromTheService()
        {
            // Id 12 is shown but only 11 is selected. The title then changes on the service behind
            // the list's back, so the cell still holds the old one.
            Show(Now, "where id in (11,12)", 11);
            var title = "服务端改" + Stamp;
            ((Api.IApiInterface)new Api.NativeApi()).UpdateField(new List<int> { 11 }, "title", "", title);
            Assert.NotEqual(title, Cell(11, "title"));
            Ui.Do(() => Ui.Click(F, "tsmiUpdateSome"));
            Assert.Equal(title, Cell(11, "title"));
            // The reread has to update vars.Records as well as the cell.
            Assert.Equal(title, vars.Records.Single(r => r.getValueString("id") == "11").getValueString("title"));
        }

        // J12 (No first: nothing goes; then Yes: all four go, in batches of 3 + 1, and the page reloads)
        [Fact]
        public void Delete_AsksFirst_ThenDeletesInBatchesAndReloads()
        {
            var ids = new List<int> { 1, 2, 3, 4 };
            Show(Prev, "where id > 0", 1, 2, 3, 4);
            // The first click is answered No, so exactly one confirmation shows and all four
            // records remain.
            Ui.MessageAnswer = DialogResult.No;
            Ui.Do(() => Ui.Click(F, "tsmiMenuDelete"));
            Assert.Contains("删除后不能恢复", Ui.Messages.Single());
            Assert.Equal(4, ((Api.IApiInterface)new Api.NativeApi()).GetSomeData(ids).Count);

            // Show runs Ui.Reset again before the second click, and this time the deletion is
            // expected to go ahead.
            Show(Prev, "where id > 0", 1, 2, 3, 4);
            Ui.Do(() => Ui.Click(F, "tsmiMenuDelete"));
            Assert.Empty(((Api.IApiInterface)new Api.NativeApi()).GetSomeData(ids));
            Assert.Equal(0, Ui.Get(() => Lv.VirtualListSize));
            // After the reload the list is empty and the status label ends in a total of 0.
            Assert.EndsWith("/0", Ui.Get(() => Ui.Field<ToolStripStatusLabel>(F, "tsslStatInfo").Text));
        }

        // J13 (vars.ClipBoardData as GetListViewSubItem would set it on the right-click)
        [Fact]
        public void CopyCell_PutsTheClickedValueOnTheClipboard()
        {
            MainWindow.Open();
            var value = "cell-" + Stamp; // ASCII, as for J17
            Ui.Do(() =>
            {
                vars.ClipBoardData = value;
                Ui.Click(F, "cmsiCopyCell");
            });
            // The clipboard is read by the type name "System.String" as its data format.
            Assert.Equal(value, Ui.Get(() => Clipboard.GetData(typeof(string).ToString())));
        }

        // J14: the shell open itself throws Win32Exception under Mono, so the test stops there
        [Fact]
        public void Open_HandsTheRecordsLocalFileAndFolderToTheShell()
        {
            Show(Now, "where id = 1", 1);
            // A Field holding null replaces urlforpublish, the same shape a JSON null produces.
            vars.Records.Single().urlforpublish = new Field("urlforpublish", null); // as a JSON null gives it
            var local = vars.Records.Single().getValueString("local_path");
            Assert.Equal(local, OpenFile.testFile(local, "", ""));
            // testDirectory is expected to return everything before the last backslash, for
            // example "D:\a" for "D:\a\b.pdf".
            Assert.Equal(local.Substring(0, local.LastIndexOf('\\')), OpenFile.testDirectory(local, ""));
            foreach (var item in new[] { "打开文件ToolStripMenuItem", "打开所在文件夹ToolStripMenuItem" })
            {
                // Ui.Do wraps what the click throws, so the Win32Exception is expected as the
                // inner exception.
                var ex = Assert.ThrowsAny<Exception>(() => Ui.Do(() => Ui.Click(F, item)));
                Assert.IsType<Win32Exception>(ex.InnerException);
            }
        }

        [Theory]
        [InlineData(1, "local_path")]     // the file is there
        [InlineData(20, "urlforpublish")] // no file: its published URL
        [InlineData(26, null)]            // neither: nothing to open
        public void OpenFile_FallsBackFromTheLocalFileToThePublishedUrl(int id, string expected)
        {
            Show(Now, "where id = " + id);
            var r = vars.Records.Single();
            var path = OpenFile.testFile(r.getValueString("local_path"), r.getValueString("remote_path"), r.getValueString("urlforpublish"));
            // When there is neither a local file nor a URL, testFile is expected to return an
            // empty string.
            Assert.Equal(expected == null ? "" : r.getValueString(expected), path);
        }

        [Fact]
        public void OpenFile_RemotePathConnectsItsShareFirst()
        {
            var log = System.IO.Path.Combine(CheckTests.RunDir, "cmd.log");
            // The lines already in the log are counted first, so only commands written during this
            // call are searched.
            int lines = System.IO.File.Exists(log) ? System.IO.File.ReadAllLines(log).Length : 0;
            var login = new RemoteipUsernamePwd { remoteIp = "127.0.0.1", username = "u1", password = "p1" };
            // The login is removed in finally so that later tests never see it, even when the
            // assertion fails.
            vars.ipNamePwdList.Add(login);
            try { Assert.Equal("", OpenFile.testFile("", @"\\127.0.0.1\share\none.pdf", "")); }
            finally { vars.ipNamePwdList.Remove(login); }
            // The share is expected to be connected with its stored password and user before the
            // missing file makes testFile return "".
            Assert.Contains(System.IO.File.ReadAllLines(log).Skip(lines), l => l.EndsWith(@"net use \\127.0.0.1 p1 /user:u1"));
        }

        [Fact]
        public void Open_WithTwoRowsSelected_AsksForOne()
        {
            // Two rows are selected, so opening the file should stop with a prompt instead of
            // running.
            Show(Now, "where id in (1,2)", 1, 2);
            Ui.Do(() => Ui.Click(F, "打开文件ToolStripMenuItem"));
            Assert.StartsWith("必须选择一行", Ui.Messages.Single());
        }

        // J15: the page goes to D:\nginx\html, which is Windows' own (with MONO_IOMAP it would land
        // in the working folder), so the test checks the content it would write there
        [Fact]
        public void Links_PageLinksEachFileNameToItsSource()
        {
            Show(Now, "where id in (1,3,4)", 1, 3);
            // Rows 1 and 3 are selected. Row 4 is shown but not selected, so its file must not
            // appear on the page.
            var page = Ui.Get(() => Forms.GethtmlStr(Forms.GetFilenameSource(Lv), Now, @"D:\nginx\html\CbManager7links.html"));
            Assert.Contains("<div><a href='http://127.0.0.1:8907/zs_01.pdf'>zs_01.pdf</a></div>", page);
            Assert.Contains("<div><a href='http://127.0.0.1:8907/zs_03.pdf'>zs_03.pdf</a></div>", page);
            Assert.DoesNotContain("zs_04", page);
            var odd = Forms.GethtmlStr(new Dictionary<string, string> { { "a&b<1>.pdf", "http://x/?a=1&b='2'" } }, Now, "p");
            // In both the href and the text, & becomes &amp;, ' becomes &#39; and < > become &lt;
            // &gt;.
            Assert.Contains("<a href='http://x/?a=1&amp;b=&#39;2&#39;'>a&amp;b&lt;1&gt;.pdf</a>", odd);
        }

        // J16 (the row shown as id 999 stands for a record deleted elsewhere since the page loaded)
        [Fact]
        public void Suffix_RenamesFileNameOnTheServiceAndInTheList_MarksFailedRows()
        {
            Show(Now, "where id in (1,12)", 1, 12);
            // Relabelling row 1 as 999 makes its update target a record the service does not hold.
            Ui.Do(() => vars.lvilist.Single(x => x.Text == "1").Text = "999");
            // With no suffix to replace, the new suffix is simply appended, giving zs_12.docx.
            Ui.Do(() => vars.lvilist.Single(x => x.Text == "12").SubItems[Col("file_name")].Text = "zs_12"); // a name with no suffix
            Ui.OnDialog = f => f.BeginInvoke(new Action(() =>
            {
                Ui.Field<TextBox>(f, "tbSuffix").Text = "docx";
                Ui.Field<Button>(f, "btnOk").PerformClick();
            }));
            Ui.Do(() => Ui.Click(F, "修改文件后缀ToolStripMenuItem"));
            Assert.Equal("zs_12.docx", Cell(12, "file_name"));
            Assert.Equal("zs_12.docx", Server(12).getValueString("file_name"));
            // The failed row shows the renamed file with 修改失败 after it, while the service keeps
            // zs_01.pdf.
            Assert.Equal("zs_01.docx修改失败", Cell(999, "file_name"));
            Assert.Equal("zs_01.pdf", Server(1).getValueString("file_name"));
        }

        // J17 (ASCII clipboard text: Mono's X11 clipboard turns other text into "?")
        [Fact]
        public void TitlesFromClipboard_SetEachTitleBySource()
        {
            Show(Now, "where id in (5,6)", 5, 6);
            var t = "title-" + Stamp + "-";
            // The JSON array pairs each new title with the row's current source, and the menu item
            // matches rows by that source.
            var json = JsonConvert.SerializeObject(new[] { 5, 6 }.Select(id => new { title = t + id, source = Cell(id, "source") }));
            Ui.Do(() => Clipboard.SetText(json));
            Ui.Do(() => Ui.Click(F, "规整title根据source规整titleToolStripMenuItem"));
            foreach (var id in new[] { 5, 6 })
            {
                Assert.Equal(t + id, Cell(id, "title"));
                Assert.Equal(t + id, Server(id).getValueString("title"));
            }
        }

        [Fact]
        public void TitlesFromClipboard_BadJsonShowsTheParseError()
        {
            Show(Now, "where id = 5", 5);
            var title = Cell(5, "title");
            Ui.Do(() => Clipboard.SetText("not json"));
            Ui.Do(() => Ui.Click(F, "规整title根据source规整titleToolStripMenuItem"));
            var message = Ui.Messages.Single();
            // The message carries the parser's text, then a line break, then the clipboard content
            // as it was read.
            Assert.Contains("parsing", message);
            Assert.EndsWith("\r\nnot json", message);
            Ui.Do(Clipboard.Clear);
            // With the clipboard empty, the click raises one more message, making two in all, and
            // the title on the service stays as it was.
            Ui.Do(() => Ui.Click(F, "规整title根据source规整titleToolStripMenuItem"));
            Assert.Equal(2, Ui.Messages.Count);
            Assert.Equal(title, Server(5).getValueString("title"));
        }
    }
}
