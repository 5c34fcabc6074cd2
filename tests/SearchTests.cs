/*
 * Drives the shared main window through login, search, paging, table choice, column sorting and
 * layout saving, and checks what the list and status items show afterwards. Every test reuses the
 * form that MainWindow.Open builds once. UI work goes through Ui.Do and Ui.Get so it runs on the
 * single UI thread. Tests that change process-wide state in vars or Form1.mySorter save it first
 * and put it back in finally blocks, because the form and that state outlive each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CbManager7.Define;
using CbManager7.Handlers;
using CbManager7.Models;
using Newtonsoft.Json;
using Xunit;

namespace CbManager7.Tests
{
    /// <summary>J1–J4, J7, J8: log in, search, page, choose a table, sort, keep the layout.</summary>
    public class SearchTests
    {
        /// <summary>
        /// Table names carry the current year and month, e.g. a run in March 2025 gives
        /// rec_cb_zs_2503. Prev steps to day 1 of this month and back one day, so it lands in the
        /// previous month even across a year boundary: January 2025 gives rec_cb_zs_2412.
        /// </summary>
        public static readonly string Now = "rec_cb_zs_" + DateTime.Now.ToString("yyMM");
        public static readonly string Prev = "rec_cb_zs_" + new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1).ToString("yyMM");

        readonly Form1 f;
        readonly ListView lv;

        /// <summary>
        /// xUnit builds a new instance for each test, but Open returns the same form every time, so
        /// only the first test pays for the login; Reset drops any dialog handler, answer or
        /// messages left by an earlier test.
        /// </summary>
        public SearchTests()
        {
            f = MainWindow.Open();
            lv = MainWindow.List;
            Ui.Reset();
        }

        /// <summary>
        /// Reads a form field by reflection without switching threads, so callers that touch the
        /// control's state wrap the call in Ui.Get or Ui.Do.
        /// </summary>
        T C<T>(string name) => Ui.Field<T>(f, name);
        /// <summary>
        /// Reads the item's text on the UI thread.
        /// </summary>
        string Text(string name) => Ui.Get(() => C<ToolStripItem>(name).Text);

        /// <summary>Chooses a table in cbMyTables and searches it.</summary>
        internal static void Search(string table, string where)
        {
            var form = MainWindow.Open();
            // The table is selected before the condition is typed, so the search runs against that
            // table.
            Ui.Do(() => Ui.Field<ToolStripComboBox>(form, "cbMyTables").SelectedItem = table);
            MainWindow.Search(where);
        }

        /// <summary>The ids the list shows, in its order.</summary>
        internal static int[] Ids()
        {
            var l = MainWindow.List;
            // Counts rows by VirtualListSize and fetches each through Items[i], giving the ids in
            // display order; the first column's text is parsed as the id, and int.Parse throws if
            // it is not a whole number.
            return Ui.Get(() => Enumerable.Range(0, l.VirtualListSize).Select(i => int.Parse(l.Items[i].Text)).ToArray());
        }

        [Fact]
        public void J1_LoginShowsOwnTablesThisMonthAndUser()
        {
            // Every table offered must carry the logged-in user's prefix. Refreshing the table
            // list must then select this month's table and make it vars.CurrentTable.
            var tables = Ui.Get(() => C<ToolStripComboBox>("cbMyTables").Items.Cast<object>().Select(x => x.ToString()).ToList());
            Assert.All(tables, t => Assert.StartsWith("rec_cb_zs_", t));
            Assert.Contains(Prev, tables);
            Ui.Click(f, "tsmiTableRefresh");
            Assert.Equal(Now, Ui.Get(() => C<ToolStripComboBox>("cbMyTables").SelectedItem?.ToString()));
            Assert.Equal(Now, vars.CurrentTable);
            Assert.Equal("张三(zs)", Text("tsslUserInfo"));
            Assert.Contains(Text("lbinout"), new[] { "内网", "外网" });
        }

        [Fact]
        public void J1_WrongPasswordIsRefusedAndTheDialogStays()
        {
            string msg = null;
            bool open = false;
            // Ui's timer calls this on the UI thread while ShowDialog blocks. That lets the
            // handler press login, read the message label and see that the dialog is still
            // visible, all before it cancels.
            Ui.OnDialog = d =>
            {
                Ui.Field<TextBox>(d, "tbUser").Text = "zhangsan";
                Ui.Field<TextBox>(d, "tbPwd").Text = "wrong";
                Ui.Field<Button>(d, "btnLogin").PerformClick();
                msg = Ui.Field<Label>(d, "lbMsg").Text;
                open = d.Visible;
                Ui.Field<Button>(d, "btnCancel").PerformClick();
            };
            // ShowDialog returns Cancel because the handler closes the dialog with the cancel
            // button, not because login failed.
            var result = Ui.Get(() => new frmLogin().ShowDialog());
            Assert.Equal(DialogResult.Cancel, result);
            Assert.True(open);
            Assert.Equal("登录失败，用户名或密码错误", msg);
            // A refused login leaves the user who was already logged in unchanged in vars.user.
            Assert.Equal("zs", vars.user.shortName);
        }

        [Fact]
        public void J1_AdminSeesEveryRecordTable()
        {
            try
            {
                // Logging in as admin changes process-wide login state, so the finally block logs
                // back in as the usual account for the tests that follow.
                Assert.True(Forms.PasswordLogin("admin", "admin123"));
                var tables = Ui.Get(() =>
                {
                    // A fresh combo box that sits on no form is filled, so the shared window's
                    // table list stays as it is.
                    var cb = new ToolStripComboBox();
                    Forms.BindAllTables(cb);
                    return cb.Items.Cast<object>().Select(x => x.ToString()).ToList();
                });
                var month = DateTime.Now.ToString("yyMM");
                // Both sides are sorted, so only the set of table names counts, not the order
                // BindAllTables adds them in.
                Assert.Equal(new[] { "rec_cb_admin_" + month, "rec_cb_ls_" + month, Now, Prev }.OrderBy(x => x), tables.OrderBy(x => x));
            }
            finally
            {
                Assert.True(Forms.PasswordLogin("zhangsan", "123456"));
            }
        }

        [Theory]
        [InlineData("02-00-00-00-00-01", true)]
        [InlineData("02-00-00-00-00-99", false)]
        public void J1_MacLogin(string mac, bool ok)
        {
            // Whether the MAC login succeeds or not, the short name afterwards must still be the
            // usual user's.
            Assert.Equal(ok, Forms.AutoLogin(mac));
            Assert.Equal("zs", vars.user.shortName);
        }

        /// <summary>A sign-in server that reads the request and hangs up without an answer.</summary>
        [Fact]
        public void J1_LoginWithNoAnswerIsRefused()
        {
            // Port 0 lets the system pick a free loopback port, which is read back from
            // LocalEndpoint.
            var server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            server.Start();
            var auth = vars.AuthUrl;
            // IsBackground keeps this thread from holding the test process open if no client ever
            // connects.
            var t = new System.Threading.Thread(() =>
            {
                using (var c = server.AcceptTcpClient())
                {
                    var buf = new byte[4096];
                    var s = c.GetStream();
                    var got = "";
                    // n is assigned inside the condition. EndsWith is checked first, so once a
                    // whole JSON body has arrived no further Read blocks. The connection is then
                    // disposed without any reply being written.
                    for (int n; !got.EndsWith("}") && (n = s.Read(buf, 0, buf.Length)) > 0;)
                        got += System.Text.Encoding.UTF8.GetString(buf, 0, n);
                }
            }) { IsBackground = true };
            t.Start();
            try
            {
                // Points sign-in at the silent server; the finally block restores the real URL and
                // stops the listener.
                vars.AuthUrl = "http://127.0.0.1:" + ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
                Assert.False(Forms.PasswordLogin("zhangsan", "123456"));
                Assert.Equal("zs", vars.user.shortName);
            }
            finally { vars.AuthUrl = auth; server.Stop(); }
        }

        [Fact]
        public void J1_NoNetworkAnswersShowsNeither()
        {
            var (inUrl, outUrl) = (vars.inUrl, vars.outUrl);
            try
            {
                // Port 1 on loopback normally has no listener, so both probes fail and
                // WhichBaseUrl must return the key for neither network working.
                vars.inUrl = vars.outUrl = "http://127.0.0.1:1";
                Assert.Equal("内外网都不能用！", vars.inoutDic[Forms.WhichBaseUrl()]);
            }
            finally { (vars.inUrl, vars.outUrl) = (inUrl, outUrl); }
        }

        [Fact]
        public void J2_SearchShowsColumnsRowsAndCounts()
        {
            Search(Now, "where id > 0");
            // The test expects all 30 rows on one page, giving the status "first~last/total" as
            // 1~30/30 and a page total of /1. The columns must be the showable fields in
            // vars.fields order.
            Assert.Equal(Enumerable.Range(1, 30), Ids().OrderBy(i => i));
            var columns = Ui.Get(() => lv.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToList());
            Assert.Equal(vars.fields.Where(x => x.showable).Select(x => x.name), columns);
            Assert.Contains("title", columns);
            Assert.Equal("1~30/30", Text("tsslStatInfo"));
            Assert.Equal("/1", Text("tslPageTotal"));
            Assert.Equal("1", Text("tstbPageNumber"));
        }

        [Theory]
        [InlineData("where id > 0; update x set a = 1", true)]
        [InlineData("where id > 0; DELETE from x", true)]
        [InlineData("where id > 0; alter table x", true)]
        [InlineData("where id > 0; drop table x", true)]
        [InlineData("id > 0", false)]
        public void J2_WritingOrWherelessConditionIsNotRun(string where, bool refused)
        {
            // A narrow search first sets a known list, ids 1 to 4. Each bad condition must leave
            // that list and its counts in place. The four writing keywords each bring one message
            // box, while a condition with no "where" is dropped with no message at all.
            Search(Now, "where id < 5");
            MainWindow.Search(where);
            Assert.Equal(refused ? new[] { "语句中含中敏感词，不能执行" } : new string[0], Ui.Messages);
            Assert.Equal(new[] { 1, 2, 3, 4 }, Ids().OrderBy(i => i));
            Assert.Equal("1~4/4", Text("tsslStatInfo"));
        }

        /// <summary>A page whose record holds a broken JSON column leaves the last page whole.</summary>
        [Fact]
        public void J2_UnreadablePageKeepsTheLastOne()
        {
            Search(Now, "where id < 5");
            var records = vars.Records;
            // The page's author_json is cut off, so it cannot be parsed. The current page, the
            // total and the very same record list object from the 4-row search must survive; the
            // first page is expected as CurrentPage 0.
            CommFunction.NewResultHandle("{\"total\":99,\"page\":3,\"size\":30,\"list\":[{\"id\":7,\"author_json\":\"[{\"}]}");
            Assert.Equal((0, 4), (vars.CurrentPage, vars.TotalCount));
            Assert.Same(records, vars.Records);
            Assert.Equal(4, vars.Result.total);
        }

        [Fact]
        public void J2_ConditionIsRememberedForAutocomplete()
        {
            // A random GUID makes the condition unique, so finding it in FirstWhere.txt and in the
            // autocomplete list shows this search added it.
            var where = "where id > 0 and location != '" + Guid.NewGuid().ToString("N") + "'";
            Search(Now, where);
            Assert.Contains(where, File.ReadAllLines("FirstWhere.txt"));
            var offered = Ui.Get(() => C<ToolStripTextBox>("tstbSearchCondition").AutoCompleteCustomSource.Cast<string>().ToList());
            Assert.Contains(where, offered);
        }

        /// <summary>
        /// Sets the page box first when a page is given, then picks a path: arrow keys go through
        /// the form's KeyDown handler, Enter through the page box's KeyDown handler, and any other
        /// name is clicked as a toolstrip item. All of it runs in one Ui.Do, so the handler sees
        /// the new box text.
        /// </summary>
        void PageBy(string handler, string page = null)
        {
            Ui.Do(() =>
            {
                if (page != null) C<ToolStripTextBox>("tstbPageNumber").Text = page;
                if (handler.StartsWith("Key"))
                    Ui.Call(f, "Form1_KeyDown", f, new KeyEventArgs(handler == "KeyLeft" ? Keys.Left : Keys.Right));
                else if (handler == "Enter")
                    Ui.Call(f, "tstbPageNumber_KeyDown", f, new KeyEventArgs(Keys.Return));
                else
                    Ui.Click(f, handler);
            });
        }

        [Fact]
        public void J3_PagesWithButtonsBoxAndKeys()
        {
            var size = vars.PageSize;
            try
            {
                // With 7 rows a page, 30 rows make 5 pages: four full pages and a last page of 2
                // rows.
                vars.PageSize = 7;
                Search(Now, "where id > 0");
                Assert.Equal("1~7/30", Text("tsslStatInfo"));
                Assert.Equal("/5", Text("tslPageTotal"));
                PageBy("tsbPageNext");
                Assert.Equal("8~14/30", Text("tsslStatInfo"));
                Assert.Equal(Enumerable.Range(8, 7), Ids().OrderBy(i => i));
                PageBy("tsbPagePrev");
                Assert.Equal("1~7/30", Text("tsslStatInfo"));
                // Going to page 4 shows rows 22 to 28, i.e. (4-1)*7+1 to 4*7.
                PageBy("tsbPageGo", "4");
                Assert.Equal("22~28/30", Text("tsslStatInfo"));
                // The right arrow reaches the short last page, 29~30.
                PageBy("KeyRight");
                Assert.Equal("29~30/30", Text("tsslStatInfo"));
                Assert.Equal(new[] { 29, 30 }, Ids().OrderBy(i => i));
                PageBy("KeyLeft");
                Assert.Equal("22~28/30", Text("tsslStatInfo"));
                // Enter in the page box behaves like Go and leaves "2" in the box.
                PageBy("Enter", "2");
                Assert.Equal("8~14/30", Text("tsslStatInfo"));
                Assert.Equal("2", Text("tstbPageNumber"));
            }
            finally { vars.PageSize = size; }
        }

        /// <summary>Paging never leaves the pages there are (30 rows of 10 are pages 1–3).</summary>
        [Theory]
        [InlineData("1", "tsbPagePrev")]
        [InlineData("3", "tsbPageNext")]
        [InlineData("9", "tsbPageGo")]
        public void J3_PagingStaysWithinThePages(string page, string handler)
        {
            var size = vars.PageSize;
            try
            {
                vars.PageSize = 10;
                Search(Now, "where id > 0");
                // Page 9 does not exist among the 3 pages, so that case starts from page 1; the
                // others start on the edge page they test.
                PageBy("tsbPageGo", page == "9" ? "1" : page);
                var before = Text("tsslStatInfo");
                // Stepping past the first or last page, or going to a missing page, must leave the
                // status text and a full 10-row page as they were.
                PageBy(handler, page);
                Assert.Equal(before, Text("tsslStatInfo"));
                Assert.Equal(10, Ids().Length);
            }
            finally { vars.PageSize = size; }
        }

        [Fact]
        public void J4_ChooseRefreshAndCopyTable()
        {
            var cb = C<ToolStripComboBox>("cbMyTables");
            try
            {
                Search(Prev, "where id > 0");
                Assert.Equal(Prev, vars.CurrentTable);
                // Copy must put the current table's name on the clipboard.
                Ui.Click(f, "复制ToolStripMenuItem");
                Assert.Equal(Prev, Ui.Get(() => Clipboard.GetText()));
                // Removing Prev from the box and refreshing checks that refresh rebuilds the list,
                // with Prev back, and selects this month's table again.
                Ui.Do(() => cb.Items.Remove(Prev));
                Ui.Click(f, "tsmiTableRefresh");
                Assert.Contains(Prev, Ui.Get(() => cb.Items.Cast<object>().Select(x => x.ToString()).ToList()));
                Assert.Equal(Now, vars.CurrentTable);
            }
            finally { Ui.Do(() => cb.SelectedItem = Now); }
        }

        [Fact]
        public void J7_HeaderClickSortsIdsAsNumbersAndFlips()
        {
            // The sorter is static and shared by every test, so its column and order are restored
            // afterwards.
            var (col, order) = (Form1.mySorter.ColumnIndex, Form1.mySorter.SortOrder);
            try
            {
                Search(Now, "where id between 8 and 12");
                // Setting ColumnIndex to 1 makes the click on column 0 a change of column, which
                // the test expects to sort ascending; a second click on the same column flips to
                // descending. Ids 8 to 12 mix one and two digits, so text order would put 10
                // first, and the expected order shows ids compare as numbers.
                Form1.mySorter.ColumnIndex = 1;
                Ui.Do(() => Ui.Call(f, "ListView1_ColumnClick", lv, new ColumnClickEventArgs(0)));
                Assert.Equal(new[] { 8, 9, 10, 11, 12 }, Ids());
                Ui.Do(() => Ui.Call(f, "ListView1_ColumnClick", lv, new ColumnClickEventArgs(0)));
                Assert.Equal(new[] { 12, 11, 10, 9, 8 }, Ids());
            }
            finally { (Form1.mySorter.ColumnIndex, Form1.mySorter.SortOrder) = (col, order); }
        }

        [Theory]
        [InlineData("id")]
        [InlineData("cb_time")]
        [InlineData("location")]
        public void J7_ResortByColumnOrdersRecordsAndFlips(string column)
        {
            Search(Now, "where id < 9");
            var index = Ui.Get(() => Forms.GetColumnIndex(lv, column));
            Func<string[]> values = () => vars.Records.Select(r => r.getValueString(column)).ToArray();
            // This handler reorders vars.Records and tracks vars.SortAsc. If the first click left
            // the records descending, one more click makes them ascending, so asc is always
            // captured ascending before the next click flips it.
            Ui.Do(() => Ui.Call(f, "listView1_ColumnClick", lv, new ColumnClickEventArgs(index)));
            if (vars.SortAsc == false)
                Ui.Do(() => Ui.Call(f, "listView1_ColumnClick", lv, new ColumnClickEventArgs(index)));
            var asc = values();
            Ui.Do(() => Ui.Call(f, "listView1_ColumnClick", lv, new ColumnClickEventArgs(index)));
            var desc = values();
            // Ids are compared as integers, and every other column as strings through
            // Comparer<object>.Default.
            Func<string, object> key = v => column == "id" ? (object)int.Parse(v) : v;
            Assert.Equal(asc.OrderBy(key, Comparer<object>.Default), asc);
            Assert.Equal(asc.OrderByDescending(key, Comparer<object>.Default), desc);
        }

        /// <summary>Runs code with vars.fields, widths, page size and logins put back after.</summary>
        void KeepingLayout(Action body)
        {
            // Each field's showable flag and sn are copied out as well, because the body may
            // change the field objects in place and a copied list would still point at the changed
            // objects.
            var fields = vars.fields.ToList();
            var shown = fields.Select(x => (x.showable, x.sn)).ToList();
            var widths = new Dictionary<string, int>(vars.columnNamewidthDic);
            var (size, type) = (vars.PageSize, vars.FieldShowType);
            // Logins are copied field by field so that edits to the live entries do not reach the
            // snapshot.
            var logins = vars.ipNamePwdList.Select(x => new RemoteipUsernamePwd { remoteIp = x.remoteIp, username = x.username, password = x.password }).ToList();
            try { body(); }
            finally
            {
                // The flags are restored on the same objects before the list is put back.
                for (int i = 0; i < fields.Count; i++) (fields[i].showable, fields[i].sn) = shown[i];
                vars.fields = fields;
                vars.columnNamewidthDic = widths;
                (vars.PageSize, vars.FieldShowType, vars.ipNamePwdList) = (size, type, logins);
                // Rebinding redraws the list with the restored columns before DoClosing is called
                // on it.
                Ui.Do(() => Forms.BindDataToListView(lv, true));
                Ui.Do(() => Form1.DoClosing(lv));
            }
        }

        [Fact]
        public void J8_ChosenFieldsAreShown()
        {
            KeepingLayout(() =>
            {
                Search(Now, "where id < 4");
                var want = new[] { "id", "location", "title" };
                // The handler ticks only the three wanted names in clbFields and presses OK. The
                // columns are compared sorted, so only which columns are shown counts, not their
                // order.
                Ui.OnDialog = d =>
                {
                    var clb = Ui.Field<CheckedListBox>(d, "clbFields");
                    for (int i = 0; i < clb.Items.Count; i++)
                        clb.SetItemChecked(i, want.Contains(clb.Items[i].ToString()));
                    Ui.Field<Button>(d, "btnOk").PerformClick();
                };
                Ui.Click(f, "tsmiFieldManual");
                Assert.Equal(want, Ui.Get(() => lv.Columns.Cast<ColumnHeader>().Select(c => c.Text).OrderBy(x => x).ToArray()));
                Assert.Equal(3, Ids().Length);
                // The saved layout file must name the same three columns.
                var saved = JsonConvert.DeserializeObject<EndSave>(File.ReadAllText(vars.endSavePath));
                Assert.Equal(want, saved.columnNameWidth.Select(c => c.columnName).OrderBy(x => x));
            });
        }

        [Fact]
        public void J8_WidthChangeSavesWidthsPageSizeAndLogins()
        {
            KeepingLayout(() =>
            {
                Search(Now, "where id < 4");
                // The page size is changed without a new search, so the saved 55 can only come
                // from the width-change handler.
                vars.PageSize = 55;
                var index = Ui.Get(() => Forms.GetColumnIndex(lv, "title"));
                Ui.Do(() =>
                {
                    // Setting the width and then calling the handler by hand mirrors a user
                    // dragging the column edge.
                    lv.Columns[index].Width = 123;
                    Ui.Call(f, "listView1_ColumnWidthChanged", lv, new ColumnWidthChangedEventArgs(index));
                });
                var saved = JsonConvert.DeserializeObject<EndSave>(File.ReadAllText(vars.endSavePath));
                Assert.Equal(123, saved.columnNameWidth.Single(c => c.columnName == "title").columnWidth);
                // The file must hold one entry for each column in the list, not only the one whose
                // width changed.
                Assert.Equal(Ui.Get(() => lv.Columns.Count), saved.columnNameWidth.Count);
                Assert.Equal(55, saved.pageSize);
                Assert.Equal(vars.ipNamePwdList.Select(x => x.remoteIp + x.username), saved.ipNamePwdList.Select(x => x.remoteIp + x.username));
                Assert.Equal(123, vars.columnNamewidthDic["title"]);
            });
        }

        [Fact]
        public void J8_SavedLayoutIsRestored()
        {
            KeepingLayout(() =>
            {
                // id already has width 50 in memory while the file says 60. The expected map keeps
                // 50 and adds title and location from the file, so widths already held win over
                // saved ones.
                vars.columnNamewidthDic = new Dictionary<string, int> { { "id", 50 } };
                var save = new EndSave
                {
                    pageSize = 42,
                    columnNameWidth = new List<columns> { new columns { columnName = "id", columnWidth = 60 }, new columns { columnName = "title", columnWidth = 111 }, new columns { columnName = "location", columnWidth = 222 } },
                    ipNamePwdList = new List<RemoteipUsernamePwd> { new RemoteipUsernamePwd { remoteIp = "192.168.1.103", username = "u9", password = "p9" }, new RemoteipUsernamePwd { remoteIp = "10.0.0.9", username = "u10", password = "p10" } },
                };
                File.WriteAllText(vars.endSavePath, JsonConvert.SerializeObject(save));
                Ui.Do(() => Ui.Call(f, "SetEndSave"));
                Assert.Equal(42, vars.PageSize);
                Assert.Equal(new Dictionary<string, int> { { "id", 50 }, { "title", 111 }, { "location", 222 } }, vars.columnNamewidthDic);
                var login = vars.ipNamePwdList.Single(x => x.remoteIp == "192.168.1.103");
                Assert.Equal(("u9", "p9"), (login.username, login.password));
                Assert.Equal("u10", vars.ipNamePwdList.Single(x => x.remoteIp == "10.0.0.9").username);
                // Both saved logins are merged into vars.ipNamePwdList, and the test expects four
                // entries after the merge.
                Assert.Equal(4, vars.ipNamePwdList.Count);

                // After ColumnInit and a fresh search, the list must show the restored widths in
                // the order id, title, location.
                Forms.ColumnInit();
                Search(Now, "where id < 4");
                var cols = Ui.Get(() => lv.Columns.Cast<ColumnHeader>().Select(c => c.Text + ":" + c.Width).ToArray());
                Assert.Equal(new[] { "id:50", "title:111", "location:222" }, cols);
            });
        }
    }
}
