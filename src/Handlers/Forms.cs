/*
 * Static helpers connect a WinForms record browser to a remote record service. They fill table
 * pickers, turn field/condition/value choices into SQL "where" fragments, page through search
 * results and render the rows in a virtual-mode ListView. Most state lives in the shared vars
 * class: the current table, field definitions (vars.fields), fetched records (vars.Records) and
 * the ListViewItem cache (vars.lvilist) that the virtual list reads. A search must therefore fill
 * vars before BindDataToListView builds rows and ReLoadListview sizes the list. Batch edits,
 * deletes, status changes and title fixes send ids read from the selected rows to the api and then
 * patch the visible cells. Other helpers open files or share folders, queue and check aria2
 * downloads, check series names and ISSNs against a checking service, and check file_md5 values on
 * thread-pool workers tracked in cfAllList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CbManager7.Define;
using CbManager7.Models;
using Newtonsoft.Json;
using Guodao;
using System.Diagnostics;
using Process = System.Diagnostics.Process;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using CbManager7.Components;

namespace CbManager7.Handlers {
    public class Forms {
        #region 窗口相关 for ariacheck
        /// <summary>
        /// Win32 lookup of a top-level window by class name and/or title through user32; the handle
        /// is IntPtr.Zero when no window matches.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Asks Windows to change a window's show state without waiting for the window's thread;
        /// cmdShow takes the standard SW_ show values.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        #endregion for ariacheck

        /// <summary>
        /// Every server call made by this class goes through this one NativeApi instance, which all
        /// callers share.
        /// </summary>
        private static Api.IApiInterface api = new Api.NativeApi();

        #region IsNullCallback

        public static Action<String> IsNullCallback;

        #endregion

        /// <summary>
        /// Matches a run of non-digits followed by one digit anywhere in a name, e.g. "issue2"
        /// gives name "issue" and num "2". SearchThisField only uses IsMatch, so any field name
        /// with a digit after a non-digit counts.
        /// </summary>
        public static Regex regjs = new Regex(@"(?<name>\D+)(?<num>\d)");

        private static string beiNamePwd = "";
        private static string beitable = "";
        /// <summary>
        /// Registry of file_md5 checks in progress, one entry per table. CheckFilemd5 creates it,
        /// refuses a second check for a table already in it, and sets it back to null when
        /// finished.
        /// </summary>
        private static List<CheckFilemd5> cfAllList = null;


        #region 界面

        /// <summary>
        /// Refills the table picker from api.GetAllTables; when the call yields null the picker is
        /// left empty.
        /// </summary>
        public static void BindAllTables(ToolStripComboBox cb) {
            cb.Items.Clear();
            var list = api.GetAllTables();
            if (list == null) return;

            list.ForEach(r => {
                // Only tables with the rec_cb_ prefix are listed. Users whose role is at or above
                // the threshold see all of them; others see only tables starting with rec_cb_,
                // their shortName and an underscore.
                if (r.table_name.StartsWith("rec_cb_")) {
                    if (vars.user.role >= 4194304) {
                        cb.Items.Add(r.table_name);
                    } else {
                        if (r.table_name.StartsWith("rec_cb_" + vars.user.shortName + "_")) {
                            cb.Items.Add(r.table_name);
                        }
                    }
                }
            });
            // Preselects the current month's table, named rec_cb_ + shortName + "_" + today's
            // yyMM. If no such table is listed, nothing is selected.
            foreach (var item in cb.Items) {
                if (item.ToString() == "rec_cb_" + vars.user.shortName + "_" + DateTime.Now.ToString("yyMM"))
                    cb.SelectedItem = item;
            }
        }

        /// <summary>
        /// Only records the chosen name in vars.CurrentTable and loads no data. An empty combo text
        /// leaves the current table unchanged.
        /// </summary>
        public static void ChangeTable(ToolStripComboBox cb, ListView lv) {
            var newTable = cb.Text;
            if (newTable == "")
                return;
            vars.CurrentTable = newTable;
        }

        #endregion

        #region 列表

        /// <summary>
        /// Builds the rows from vars.fields and vars.Records, and also the columns when
        /// cleanColumns is true. It stores the rows in vars.lvilist and hands them to
        /// ReLoadListview for virtual display.
        /// </summary>
        public static void BindDataToListView(ListView lv,bool cleanColumns=true) {
            if (cleanColumns) {
                lv.Columns.Clear();
                // An empty or "auto" display mode lets BindByAI choose the shown fields before the
                // columns are built. ColumnInit sets the mode to "manual", which skips this step.
                if (vars.FieldShowType == "" || vars.FieldShowType == "auto") {
                    vars.FieldShowType = "auto";
                    var bindHandle = new BindFieldsToListView.BindByAI();
                    bindHandle.setBindField();
                }

                vars.fields.ForEach(f => {
                    if (f.showable) {
                        // Fields starting with zj_ or elog are marked not showable on the shared
                        // Field object itself. They therefore stay hidden on later binds too,
                        // including binds with cleanColumns false.
                        if (f.name.StartsWith("zj_") || f.name.StartsWith("elog")) {
                            f.showable = false;
                        }
                        else {
                            var ch = new ColumnHeader();
                            ch.Text = f.name;
                            // A width saved in columnNamewidthDic overrides the field's own width.
                            ch.Width = vars.columnNamewidthDic.Keys.Contains(f.name) ? vars.columnNamewidthDic[f.name] : f.width;
                            lv.Columns.Add(ch);
                        }
                    }
                });
            }

            // The row cache is rebuilt on every call; Lv_RetrieveVirtualItem serves rows from this
            // same list.
            vars.lvilist = new List<ListViewItem>();
            vars.Records.ForEach(r => {
                var lvi = new ListViewItem();
                // The id becomes the item text and so the first cell, and the other cells follow
                // vars.fields order. Rows line up with the columns only when id is the first
                // showable field.
                lvi.Text = r.getValueString("id").ToString();

                vars.fields.Filter(f => f.showable && f.name != "id").ForEach(f => {
                    var value = r.getValueString(f.name);
                    // For these count and date-part fields a stored 0 shows as an empty cell, e.g.
                    // pages "0" appears blank while "12" stays.
                    string[] zhengshu = { "file_size", "pages", "words", "year", "month" };
                    if (zhengshu.Contains(f.name) && value == "0")
                        value = "";
                    lvi.SubItems.Add(value);
                });


                vars.lvilist.Add(lvi);
            });

            ReLoadListview(lv, vars.lvilist);

        }

        /// <summary>
        /// 把现在选定的模式视图颜值记下来
        /// </summary>
        public static void ColumnInit() {
            // Applies a saved column layout. Fields named in columnNamewidthDic come first, in
            // dictionary order, and become showable; every other field except id is appended
            // hidden, and sn is renumbered from 0.
            if (vars.columnNamewidthDic.Count > 0) {
                vars.FieldShowType = "manual";

                var list = new List<Field>();
                foreach (var colw in vars.columnNamewidthDic) {
                    list.Add(vars.fields.Find(x => x.name == colw.Key));
                }

                // i is the last index of the saved part, e.g. 3 saved names give i = 2, so
                // list[0..2] are shown and the rest hidden.
                var i = list.Count - 1;

                // A field named id is kept only if it is in the saved dictionary; otherwise it is
                // dropped from the new vars.fields.
                list.AddRange(vars.fields.FindAll(x => !vars.columnNamewidthDic.Keys.Contains(x.name) && x.name != "id"));
                for (int j = 0; j < list.Count; j++) {
                    if (j > i)
                        list[j].showable = false;
                    else
                        list[j].showable = true;
                    list[j].sn = j;
                }
                // Replaces the shared field list, so later binds, searches and edits see the new
                // order and visibility.
                vars.fields = list;
            }
        }

        /// <summary>
        /// Supplies rows to the virtual ListView from vars.lvilist by index; when the cache is null
        /// or empty, e.Item is left unset.
        /// </summary>
        private static void Lv_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e) {
            if (vars.lvilist == null || vars.lvilist.Count == 0) return;
            e.Item = vars.lvilist[e.ItemIndex];
            // When the requested index equals vars.TotalCount, the cache is swapped for a new
            // empty list.
            if (e.ItemIndex == vars.TotalCount)
                vars.lvilist = new List<ListViewItem>();
        }

        #endregion

        #region 查询

        /// <summary>
        /// 查询并进行结果绑定列表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="lv"></param>
        /// <param name="tsslTotal"></param>
        /// <param name="tbNumber"></param>
        /// <param name="tslPageTotal"></param>
        public static void Search(string sql, ListView lv, ToolStripStatusLabel tsslTotal, ToolStripTextBox tbNumber, ToolStripLabel tslPageTotal,
        ToolStripLabel tsslGetSource, ToolStripLabel tsslDoSource, ToolStripLabel tsslmessage) {
            // Starts from page 0, since SearchPage counts pages from zero.
            SearchPage(sql, lv, tsslTotal, tbNumber, tslPageTotal, 0, tsslGetSource, tsslDoSource, tsslmessage);
        }

        /// <summary>
        /// Runs a paged search whose sql text is a "where ..." clause. The fetch and the rendering
        /// are timed separately, and each time is shown in seconds rounded to two places.
        /// </summary>
        public static void SearchPage(string sql, ListView lv, ToolStripStatusLabel tsslTotal,
            ToolStripTextBox tbNumber, ToolStripLabel tslPageTotal, int page,
            ToolStripLabel tsslGetSource, ToolStripLabel tsslDoSource, ToolStripLabel tsslmessage) {
            tsslGetSource.Text = "";
            tsslDoSource.Text = "";
            // Text containing "update ", "delete ", "alter " or "drop " in any case is refused
            // with a message. Matching is by substring, so a search value such as "drop x" is
            // refused as well.
            if (sql.ToLower().Contains("update ") || sql.ToLower().Contains("delete ") || sql.ToLower().Contains("alter ") || sql.ToLower().Contains("drop "))
                MessageBox.Show("语句中含中敏感词，不能执行");
            else if (sql.ToLower().StartsWith("where")) {
                // BeginUpdate holds repainting until EndUpdate below, covering both the fetch and
                // the rebinding.
                lv.BeginUpdate();

                var sw = new Stopwatch();
                sw.Start();
                // The two calls that follow read vars.Result and vars.Records, so this fetch has
                // to finish first.
                api.GetSearchPagedRecords(sql, page, vars.PageSize);
                sw.Stop();
                tsslGetSource.Text = string.Format("获得数据时间：{0}s", Math.Round(sw.Elapsed.TotalSeconds, 2));

                Forms.SetSearchResult(tbNumber, tsslTotal, tslPageTotal);
                sw.Restart();
                BindDataToListView(lv);
                sw.Stop();
                tsslDoSource.Text = string.Format("数据渲染时间：{0}s", Math.Round(sw.Elapsed.TotalSeconds, 2));
                lv.EndUpdate();
                // The selection count is refreshed after rebinding, because the rows were
                // replaced.
                tsslmessage.Text = "选中：" + lv.SelectedIndices.Count.ToString();
            }
        }

        /// <summary>
        /// 根据字段选择，条件，值来拼接sql语句
        /// </summary>
        public static string SearchSub(ListView lv, ToolStripComboBox tscbField, ToolStripComboBox tscbCondition, ToolStripTextBox tb, ToolStripLabel tslbmsg, bool bset) {
            // Index 0 in either picker means "nothing chosen": the message label is set and an
            // empty string is returned.
            if (tscbField.SelectedIndex == 0 || tscbCondition.SelectedIndex == 0) {
                tslbmsg.Text = "请选择字段或条件！";
                return "";
            }
            tslbmsg.Text = "";
            if (bset)
                vars.ClipBoardData = tb.Text;
            StringBuilder sb = new StringBuilder();

            // subFields and json_contains_path stay empty for plain columns. They are filled only
            // for fields in a JSON group and later decide whether the json_contains_path clause is
            // added.
            string subFields = "", json_contains_path = "", fieldName;

            //获取字段名
            var field = tscbField.Text.ToLower().Trim();
            var yu = tscbCondition.SelectedItem.ToString();

            // First throws when no field has the lower-cased, trimmed picker text as its name, so
            // picker entries must match vars.fields names.
            var fd = vars.fields.First(c => c.name == field);//获取IfieldData类型数据，来获得该字段类型
            var fieldGroupName = fd.fieldGroupName;//获取字段所属标签字段名（比如jsonjournalissue组，jsonjournalissue被包含）
            //如果字段属于json,那么需要拼接！！！
            if (!string.IsNullOrEmpty(fieldGroupName)) {
                subFields = fd.fieldGroupName;//json_journal
                json_contains_path = fd.GetSubFieldName();//issue_num 2--0(包括没有itemNumber的情况)
                // A grouped field is addressed with MySQL's -> operator, e.g. group json_journal
                // with path issue_num gives json_journal->'issue_num'.
                fieldName = subFields + "->'" + json_contains_path + "'";
            } else
                fieldName = fd.name;

            // The builder holds only the column expression plus a trailing space. It is reused
            // below as the operand of the is null / is not null clauses.
            sb.Append(fieldName + " ");

            //获取查询值
            string value = "";
            // The box text is copied to vars.ClipBoardData here whatever bset is; bset only adds
            // the earlier copy.
            vars.ClipBoardData = tb.Text;
            if (fd.dataType == "int") {
                value = vars.ClipBoardData.ToString();
            } else if (fd.dataType == "datetime") {
                DateTime dt = DateTime.Now;
                // On unparsable text TryParse leaves dt at DateTime.MinValue, and that value is
                // what an equality search then uses.
                DateTime.TryParse(vars.ClipBoardData, out dt);
                // For the prefix, suffix and contains conditions the raw text is kept, so a
                // partial date such as a year is matched as text.
                if (yu.Contains("开头") || yu.Contains("结尾") || yu.Contains("相似"))
                    value = vars.ClipBoardData;
                else
                    value = dt.ToString("yyyy-MM-dd HH:mm:ss");
            } else {
                value = vars.ClipBoardData;
            }

            //拼接词意
            var end = GetEnd(fd.dataType, value, yu);
            // An int operand of "0" also covers non-numeric input, which GetEnd turns into 0. Null
            // rows are then added with "or ... is null", or excluded with "and ... is not null"
            // for "!=". Example: field pages, "=", text "x" gives "pages = 0 or pages  is null".
            if (end == "0") {
                if (vars.conditionDic[yu] == "!=")
                    end = end + string.Format(" and {0} is not null", sb.ToString());
                else
                    end = end + string.Format(" or {0} is null", sb.ToString());//尝试增入为null情况
            }

            //拼接句子
            var s = sb.ToString() + vars.conditionDic[yu] + " " + end;

            //如果是null,那么需要判断是否where 未包含
            if (end == "''") {
                // An empty text value gives the operand '' and the same null handling. Since sb
                // ends with a space, this format still yields e.g. "title is null".
                if (vars.conditionDic[yu] == "!=") {
                    s += string.Format(" and {0}is not null", sb.ToString());
                } else {
                    s += string.Format(" or {0}is null", sb.ToString());
                }
            }

            //如果是json字段，则需要在后面再补一个查询！
            if (!string.IsNullOrEmpty(subFields) && !string.IsNullOrEmpty(json_contains_path)) {
                // For a JSON sub-field, "=" with an empty value also matches rows whose JSON has
                // no such path at all, through json_contains_path(...)=0.
                if (vars.conditionDic[yu] == "=" && string.IsNullOrEmpty(value))
                    s += string.Format(" or json_contains_path({0},'one','{1}')=0", subFields, json_contains_path);
            }

            return s;
        }


        /// <summary>
        /// Builds the right-hand operand of a condition. Single quotes in the value are doubled so
        /// it stays inside one SQL string literal, e.g. O'Neil becomes O''Neil.
        /// </summary>
        private static string GetEnd(string dataType, string value, string yu = "") {

            string end = "";
            if (value != null)
                value = value.Replace("'", "''");

            // Non-int prefix patterns start with a literal double quote and suffix patterns end
            // with one. For example, value abc gives '"abc%' and '%abc"', while int fields get
            // 'abc%' and '%abc'.
            if (yu == "开头于") {
                if (dataType == "int")
                    end = string.Format("'{0}%'", value);
                else
                    end = string.Format("'\"{0}%'", value);
            }
            else if (yu == "结尾于") {
                if (dataType == "int")
                    end = "'%" + value + "'";
                else
                    end = string.Format("'%{0}\"'", value);
            }
            else if (yu == "相似于") {
                // Contains patterns are the same for every type, e.g. abc gives '%abc%'.
                if (dataType == "int")
                    end = "'%" + value + "%'";
                else
                    end = string.Format("'%{0}%'", value);
            } else {
                // Any other condition compares to a literal. Int values go through int.TryParse,
                // so "12" gives 12 and "12a" or empty gives 0, unquoted; other types give the
                // quoted text.
                int j = 0;
                if (dataType == "int") {
                    int.TryParse(value, out j);
                    end = j.ToString();
                }
                else
                    end = string.Format("'{0}'", value);
            }
            return end;
        }

        /// <summary>
        /// 只取搜索页的内容
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageNum"></param>
        public static void GetAllRecords(int pageSize, int pageNum, string where) {
            // Fetches one page of the current table for the where clause, sorted by id descending
            // on the server, and merges the records into vars.AllRecords.
            var list = new List<KeyValuePair<string, string>>{
                new KeyValuePair<string, string>("table",vars.CurrentTable),
                new KeyValuePair<string, string>("where",where),
                new KeyValuePair<string, string>("page",pageNum.ToString()),
                new KeyValuePair<string, string>("size",pageSize.ToString()),
                new KeyValuePair<string, string>("sort","id"),
                new KeyValuePair<string, string>("dir","desc")
            };

            // The request goes to port 8905 of vars.BaseUrl under /storm/where, with the
            // parameters above as form values.
            var json = Api.Http.getJSONString(vars.BaseUrl + ":8905/storm/where", list);
            try {
                SearchResult sr = JsonConvert.DeserializeObject<SearchResult>(json);
                var list2 = CommFunction.TranslateRecord(sr.list);

                if (list2 != null) {
                    list2.ForEach(x => {
                        // Records already in AllRecords by List.Contains equality are skipped, so
                        // fetching the same page twice adds nothing.
                        if (!vars.AllRecords.Contains(x))
                            vars.AllRecords.Add(x);
                    });
                }
                //如果是最后一页的话，排序
                if (vars.AllRecords.Count == sr.total) {
                    // The cast needs every id content to be a boxed int. With total 250 and page
                    // size 100, for example, this sort runs once the third page has been merged.
                    vars.AllRecords = vars.AllRecords.OrderBy(x => (int)x.id.content).ToList();
                }
            } catch (Exception ex) {
                // Any deserialization or conversion failure is only shown in a message box;
                // AllRecords keeps what it already held.
                MessageBox.Show(ex.Message);
            }

        }
        #endregion


        #region ListView的各种事件


        /// <summary>
        /// The new width goes into the layout dictionary only for columns already in it. It is
        /// always copied to the field, so a later rebind keeps it.
        /// </summary>
        public static void ChangeColumnWidth(ListView lv, ColumnWidthChangedEventArgs e) {
            //存储字段名——列长 for 模式
            if (vars.columnNamewidthDic.Keys.Contains(lv.Columns[e.ColumnIndex].Text)) {
                vars.columnNamewidthDic[lv.Columns[e.ColumnIndex].Text] = lv.Columns[e.ColumnIndex].Width;
            }

            ColumnHeader thisColumn = lv.Columns[e.ColumnIndex];
            // First throws when no field matches the header text, so every column header must be a
            // field name.
            var field = vars.fields.First(r => (r.name == thisColumn.Text));
            if (field != null) {
                field.width = thisColumn.Width;
            }
        }

        /// <summary>
        /// 因为用到了virtual模式，只能自己排序
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="e"></param>
        public static void ResortByColumn(ListView lv, ColumnClickEventArgs e) {
            // The header text is the field name, and the field's dataType decides how two records
            // compare.
            var src = lv.Columns[e.Column].Text;
            var field = vars.fields.First(f => f.name == src);
            if (field != null) {
                // A newly clicked column sorts ascending; clicking the same column again flips the
                // direction.
                if (src != vars.SortField) {
                    vars.SortField = src;
                    vars.SortAsc = true;
                }
                else {
                    vars.SortAsc = !vars.SortAsc;
                }
                // vars.Records is sorted in place; the list shows the new order only after the
                // rebind at the end.
                vars.Records.Sort((FlatRecord a, FlatRecord b) => {
                    if (vars.SortAsc) {
                        // Int values compare numerically and datetime values as DateTime. Anything
                        // else compares its string form with string.CompareTo, so digits stored as
                        // text sort as text, e.g. "10" before "9".
                        if (field.dataType == "int") {
                            // Get the integer value of the current SortColumn.
                            Object obj1 = b.getValue(src);
                            Object obj2 = a.getValue(src);
                            // A missing int value compares as 0, so it sorts among the zeros.
                            if (obj1 == null)
                                obj1 = 0;
                            if (obj2 == null)
                                obj2 = 0;
                            int i1 = (int)obj2;
                            int i2 = (int)obj1;
                            return i1.CompareTo(i2);
                        } else if (field.dataType == "datetime") {
                            Object obj1 = a.getValue(src);
                            Object obj2 = b.getValue(src);
                            // A missing date compares as the Unix epoch start, so it comes before
                            // any later date when ascending.
                            if (obj1 == null)
                                obj1 = new DateTime(1970, 1, 1);
                            if (obj2 == null)
                                obj2 = new DateTime(1970, 1, 1);
                            DateTime dt1 = (DateTime)obj1;
                            DateTime dt2 = (DateTime)obj2;
                            return dt1.CompareTo(dt2);
                        } else
                            return a.getValueString(src).CompareTo(b.getValueString(src));
                    } else {
                        // The descending branch runs the same comparisons with the operands
                        // swapped.
                        if (field.dataType == "int") {
                            Object obj1 = b.getValue(src);
                            Object obj2 = a.getValue(src);
                            if (obj1 == null)
                                obj1 = 0;
                            if (obj2 == null)
                                obj2 = 0;
                            int i1 = (int)obj1;
                            int i2 = (int)obj2;
                            return i1.CompareTo(i2);
                        } else if (field.dataType == "datetime") {
                            Object obj1 = a.getValue(src);
                            Object obj2 = b.getValue(src);
                            if (obj1 == null)
                                obj1 = new DateTime(1970, 1, 1);
                            if (obj2 == null)
                                obj2 = new DateTime(1970, 1, 1);
                            DateTime dt1 = (DateTime)obj1;
                            DateTime dt2 = (DateTime)obj2;
                            return dt2.CompareTo(dt1);
                        } else
                            return b.getValueString(src).CompareTo(a.getValueString(src));
                    }
                });
            }

            //临时方案，重新绑定
            BindDataToListView(lv,false);
        }

        /// <summary>
        /// 响应鼠标点击，得到有鼠标点击的channel
        /// </summary>
        /// <param name="lv">view</param>
        /// <param name="e">System.Windows.Forms.MouseEventArgs</param>
        public static void ListViewClick(ListView lv, MouseEventArgs e) {
            // Nothing happens unless at least one row is selected.
            if (lv.SelectedIndices.Count < 1)
                return;
            ListViewItem clickedItem = lv.GetItemAt(e.X, e.Y);
            // A click outside any item falls back to the first selected row, read from
            // vars.lvilist because the list is virtual.
            if (clickedItem == null && lv.SelectedIndices.Count > 0)
                clickedItem = vars.lvilist[lv.SelectedIndices[0]];
            if (clickedItem == null)
                return;

            // The column under the pointer comes from ListViewMouseDown.GetListViewSubItem. -1
            // means no cell, and the clipboard data and column index then keep their old values.
            var s = ListViewMouseDown.GetListViewSubItem(lv, new Point(e.X, e.Y));

            if (s > -1) {
                vars.ClipBoardData = clickedItem.SubItems[s].Text.Trim();
                // StartEditClickFieldBatch and SearchThisField later read this column index to
                // know which field was clicked.
                vars.CurrentSelectedColumnIndex = s;
            }
        }
        #endregion

        #region 业务


        /// <summary>
        /// 系统剪贴板复制内容
        /// </summary>
        public static void CopyToClipBoard() {
            try {
                // Puts vars.ClipBoardData on the clipboard under the format name "System.String".
                // Failures, such as a clipboard held by another program, are only written to debug
                // output.
                Clipboard.SetData(typeof(string).ToString(), vars.ClipBoardData);
            } catch (Exception ex) {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 列表框批量执行
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="statusField"></param>
        /// <param name="newStatus"></param>
        public static List<ExecuteResult> SetStatus(ListView lv, string statusField, int newStatus) {
            //需要修改状态的那一列的表头
            int columnIndex = SelectColumnIndex(lv, statusField);

            // Ids come from each selected item's text, which is the id cell; int.Parse throws on
            // non-numeric text.
            List<int> ids = new List<int>();
            
            var list = GetListviewSelectedItems(lv);
            for (int i = 0; i < list.Count; i++) {
                var id = int.Parse(list[i].Text);
                ids.Add(id);
            }

            string FieldName = statusField;
            var fd = vars.fields.FirstOrDefault(f => f.name == FieldName);
            // An unknown field name returns one result carrying a message, and no server call is
            // made.
            if (fd == null) {
                var dd = new ExecuteResult { message = "没有对应的字段(" + FieldName + ")" };
                return new List<ExecuteResult> { dd };
            }
            else {
                string next = "";
                // For a field in a JSON group, the update targets the group column with a path.
                // With arrayPos above 0 the path is $[pos]. plus the name minus its last
                // character, e.g. status2 at arrayPos 2 gives $[2].status; otherwise it is just
                // the field name.
                if (fd.fieldGroupName != null && fd.fieldGroupName != "") {
                    FieldName = fd.fieldGroupName;
                    if (fd.arrayPos > 0) {
                        next = "$[" + fd.arrayPos + "]." + fd.name.Substring(0, fd.name.Length - 1);
                    }
                    else {
                        next = fd.name;
                    }
                }

                // The api results are returned unchanged, and the cells below are updated whatever
                // those results say.
                var rlist = api.UpdateField(ids, FieldName, next, newStatus);
                // Each selected row whose id text is in ids gets the new status in the status
                // column. When that column is not shown (index -1), no cell changes.
                lv.SelectedIndices.Cast<int>().ToArray().ForEach(i => {
                    ids.ForEach(x => {
                        if (x.ToString() == lv.Items[i].Text && columnIndex >= 0)
                            lv.Items[i].SubItems[columnIndex].Text = newStatus.ToString();
                    });
                });
                lv.Refresh();
                return rlist;
            }
        }
        /// <summary>
        /// 批量修改List列表字段. 按照ctrl+点击
        /// </summary>
        /// <param name="fieldName"></param>
        public static List<ExecuteResult> StartEditFieldBatch(ListView lv, string fieldName, int index) {
            // First throws when fieldName is not in vars.fields.
            Field field = vars.fields.First(f => f.name == fieldName);

            if (field == null) return new List<ExecuteResult> { new ExecuteResult("字段不能为空") };

            // With no selection, a single result asks the user to select records first.
            if (lv.SelectedIndices.Count == 0) {
                return new List<ExecuteResult> { new ExecuteResult("先选择记录") };
            }
            List<ListViewItem> flv = GetListviewSelectedItems(lv);
            List<int> ids = flv.Map(lvi => int.Parse(lvi.Text)).ToList();
            List<int> lvids = lv.SelectedIndices.Cast<int>().ToList();
            // The dialog receives the record ids and the matching list indices in the same
            // selection order. The method returns null after the dialog closes; only the early
            // checks return a list.
            new frmEdit(lv, ids, field, lvids, index).ShowDialog();

            return null;
        }

        /// <summary>
        ///  获取列表中某一列的索引
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public static int GetColumnIndex(ListView lv, string columnName) {
            // Header text is matched case-insensitively; the first matching column wins, and -1
            // means none.
            int n = 0;
            int index = -1;
            foreach (ColumnHeader col in lv.Columns) {
                if (col.Text.ToLower() == columnName.ToLower()) {
                    index = n;
                    break;
                }
                ++n;
            }
            return index;
        }

        /// <summary>
        /// Collects the selected items in selection index order; in virtual mode each lv.Items[i]
        /// is produced through the RetrieveVirtualItem handler.
        /// </summary>
        public static List<ListViewItem> GetListviewSelectedItems(ListView lv) {
            var arrList = new List<ListViewItem>();
            foreach (int i in lv.SelectedIndices) {
                arrList.Add(lv.Items[i]);
            }
            return arrList;
        }

        public static List<ExecuteResult> StartEditClickFieldBatch(ListView lv) {

            // The field is taken from the column last recorded by ListViewClick.
            string fieldName = lv.Columns[vars.CurrentSelectedColumnIndex].Text;
            int index = lv.Columns[vars.CurrentSelectedColumnIndex].Index;
            return StartEditFieldBatch(lv, fieldName, index);
        }

        /// <summary>
        /// Refetches the given ids and overwrites both their vars.Records entries and every visible
        /// cell of the selected rows with the fresh values.
        /// </summary>
        private static void updateSomeData(ListView lv, List<int> ids) {
            var dict = new Dictionary<int, FlatRecord>();
            api.GetSomeData(ids).ForEach(fr => {
                // The lookup is keyed by id, so a duplicate id in the reply makes Dictionary.Add
                // throw.
                dict.Add((int)fr.id.content, fr);
            });

            List<ListViewItem> flv = new List<ListViewItem>();
            foreach (int i in lv.SelectedIndices)
                flv.Add(lv.Items[i]);

            flv.ForEach(lvi => {
                int id = int.Parse(lvi.Text);
                if (dict.ContainsKey(id)) {
                    // Records are matched by the string form of their id.
                    var fd = vars.Records.FirstOrDefault(x => x.id.content.ToString() == id.ToString());
                    if (fd != null)
                        vars.Records[vars.Records.IndexOf(fd)] = dict[id];
                    // Each cell is refilled by its column header name, so every column headed by a
                    // field name gets that field's current value.
                    lv.Columns.Cast<ColumnHeader>().ForEach(ch => {
                        var key = ch.Text;
                        var pf = dict[id];
                        var value = pf.getValueString(key);
                        lvi.SubItems[ch.Index].Text = value;
                    });
                }
            });
        }

        /// <summary>
        /// Pass-through to api.UpdateJsonField; callers in this class treat an empty result list as
        /// success.
        /// </summary>
        public static List<ExecuteResult> ExecuteReplaceField(List<Int32> ids, string field, string subfield, int pos, string newValue) {
            return api.UpdateJsonField(ids, field, subfield, pos, newValue);
        }

        /// <summary>
        /// 刷新更新好的部分
        /// </summary>
        /// <param name="lv"></param>
        public static void UpdateSomeData(ListView lv) {
            // Ids are the first cell of each selected row, in selection order.
            List<int> ids = lv.SelectedIndices.Cast<int>().Map(lvi => int.Parse(lv.Items[lvi].SubItems[0].Text)).ToList();
            updateSomeData(lv, ids);
        }
        #endregion


        #region 初始化界面，登录
        //自动登录
        public static bool AutoLogin(string mac) {
            // Returns the api's verdict for a login keyed by the given mac string.
            return api.LoginByMac(mac);
        }

        //用户密码登录
        public static bool PasswordLogin(string username, string password) {
            return api.LoginByPassword(username, password);
        }

        /// <summary>
        /// 搜索后，显示页数、总数等信息
        /// </summary>
        /// <param name="tbNumber"></param>
        /// <param name="tsslTotal"></param>
        /// <param name="tslPageTotal"></param>
        public static void SetSearchResult(ToolStripTextBox tbNumber, ToolStripStatusLabel tsslTotal, ToolStripLabel tslPageTotal) {
            // Nothing changes until a search has set vars.Result.
            if (vars.Result == null)
                return;
            // The box shows a 1-based page number, e.g. page 0 shows as 1.
            tbNumber.Text = (vars.Result.page + 1).ToString();
            // Range example: CurrentPage 2, PageSize 50 and TotalCount 120 give 101~120.
            var source = vars.CurrentPage * vars.PageSize + 1;
            var target = Math.Min((vars.CurrentPage + 1) * vars.PageSize, vars.TotalCount);
            tsslTotal.Text = source + "~" + target + "/" + vars.Result.total.ToString();
            // The page count rounds up: total 120 with size 50 gives 119/50+1 = 3. Total 0 gives
            // 1, because -1/50 truncates to 0.
            tslPageTotal.Text = "/" + ((vars.Result.total - 1) / vars.PageSize + 1).ToString();
        }

        /// <summary>
        /// 下一页功能
        /// </summary>
        /// <param name="tbNumber"></param>
        /// <param name="tsslTotal"></param>
        /// <param name="tslPageTotal"></param>
        /// <param name="direction"></param>
        /// <param name="tsslmessage"></param>
        public static void PageNext(string sql, ListView lv, ToolStripStatusLabel tsslTotal, ToolStripTextBox tbNumber, ToolStripLabel tslPageTotal, 
            int direction, ToolStripLabel tsslGetSource, ToolStripLabel tsslDoSource, ToolStripLabel tsslmessage) {
            // The box holds page+1, and intnumber + direction is passed on as a zero-based page.
            // For example, box "3" with direction 0 asks for page index 3, displayed afterwards as
            // 4; non-numeric text parses as 0.
            int intnumber = 0;
            int.TryParse(tbNumber.Text, out intnumber);
            if (intnumber < 0) {
                return;
            }
            intnumber = intnumber + direction;
            // The target must lie between 0 and the last zero-based page, (TotalCount-1)/PageSize;
            // e.g. 120 rows at 50 per page allow 0 to 2. Outside that range nothing happens.
            if (intnumber >= 0 && intnumber <= (vars.TotalCount - 1) / vars.PageSize) {
                SearchPage(sql, lv, tsslTotal, tbNumber, tslPageTotal, intnumber, tsslGetSource, tsslDoSource, tsslmessage);
            }
        }

        /// <summary>
        /// 查找某个字段
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="tb"></param>
        /// <param name="ase"></param>
        public static void SearchThisField(ListView lv, ToolStripTextBox tb, AddStyle ase, ToolStripComboBox tscb, ToolStripTextBox tstb) {
            // Carries the clicked cell into the search controls. AddStyle.ANone sets the field
            // picker and value box; other styles append an and/or condition to the text box.
            string SearchField = "";
            var fieldname = lv.Columns[vars.CurrentSelectedColumnIndex].Text;
            // First throws when the clicked header is not a field name.
            var field = vars.fields.First(f => f.name == fieldname);
            if (field == null)
                return;

            var subFields = "";
            var json_contains_path = "";
            var fieldGroupName = field.fieldGroupName;
            //如果字段属于json,那么需要拼接！！！
            if (!string.IsNullOrEmpty(fieldGroupName)) {
                subFields = field.fieldGroupName;//json_journal
                json_contains_path = field.GetSubFieldName();//issue_num 2--0(包括没有itemNumber的情况)
                SearchField = subFields + "->'" + json_contains_path + "'";
            }
            else
                SearchField = field.name;

            if (ase == AddStyle.ANone) {
                var data = vars.ClipBoardData;
                // Every field is tested and the picker keeps the last match, so the later field in
                // vars.fields order wins. For a plain field, any name that is a substring counts,
                // e.g. "name" inside "file_name". For a JSON field, any name matched by regjs
                // selects the clicked column itself.
                vars.fields.ForEach(x => {
                    string xname = x.name;
                    //判斷欄為+標籤
                    if (SearchField.Contains("->")) {
                        // js is the part from "->" onward, e.g. "->'issue'" for
                        // json_journal->'issue'; other field names are selected when they occur in
                        // it.
                        var js = SearchField.Substring(SearchField.IndexOf("->"));//取得欄位最後到"->" +類似 'xxxxx
                        if (regjs.IsMatch(xname)) {
                            tscb.SelectedItem = fieldname;
                        }//阻檔系統機制
                         //比對開頭ＸＸ字串
                        else {
                            if (js.Contains(xname)) {//如果在原欄位後段 存在此字段
                                tscb.SelectedItem = xname;
                            }
                        }
                    } else {
                        //一般欄位
                        if (SearchField.Contains(xname))
                            tscb.SelectedItem = xname;
                    }

                });
                // The value box gets the clicked cell text, ready for SearchSub.
                tstb.Text = data;
            }
            else {
                // AAdd appends with "and" and any other style with "or". The text box is not
                // checked for a leading where.
                if (ase == AddStyle.AAdd)
                    tb.Text = tb.Text + " and " + SearchField;
                else
                    tb.Text = tb.Text + " or " + SearchField;
                // Ints are appended unquoted as clicked. Dates become a day prefix match with a
                // leading double quote, like GetEnd builds. Other values are quoted with single
                // quotes doubled.
                if (field.dataType == "int") {
                    tb.Text = tb.Text + "=" + vars.ClipBoardData.ToString();
                } else if (field.dataType == "datetime") {
                    DateTime dt = DateTime.Now;
                    DateTime.TryParse(vars.ClipBoardData, out dt);
                    tb.Text = tb.Text + " like '\"" + dt.ToString("yyyy-MM-dd") + "%'";
                } else {
                    tb.Text = tb.Text + "='" + (vars.ClipBoardData ?? "").Replace("'", "''") + "'";
                }
            }
        }

        /// <summary>
        /// After a Yes confirmation, sends the selected ids to api.Delete in batches; the list
        /// itself is not refreshed here.
        /// </summary>
        public static void Delete(ListView lv) {
            DialogResult dr = MessageBox.Show("删除后不能恢复，你确定要删除吗？", "危险操作", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes) {
                List<ListViewItem> flv = GetListviewSelectedItems(lv);
                List<int> ids = flv.Map(lvi => {
                    return int.Parse(lvi.Text);
                }).ToList();
                //删除太多啦，要分批删除！
                var idslist = SplitList(ids, 3);
                // Seven ids, for example, become three calls with 3, 3 and 1 ids.
                idslist.ForEach(x => api.Delete(x));
            }
        }

        /// <summary>
        /// Splits the list into consecutive chunks of at most splitNum items; an empty list gives
        /// no chunks.
        /// </summary>
        private static List<List<T>> SplitList<T>(List<T> list, int splitNum) {
            List<List<T>> ssl = new List<List<T>>();

            for (int k = 0; k < list.Count; k += splitNum) {
                ssl.Add(list.Skip(k).Take(splitNum).ToList());
            }
            return ssl;
        }

        /// <summary>
        /// Sorts the rows with Form1.mySorter, then switches the list to virtual mode sized to the
        /// row count.
        /// </summary>
        public static void ReLoadListview(ListView lv, List<ListViewItem> lls) {
            lls.Sort(Form1.mySorter);
            lv.BeginUpdate();
            // A list already in virtual mode has no items of its own to clear (Mono throws).
            if (!lv.VirtualMode)
                lv.Items.Clear();
            lv.VirtualMode = true;
            lv.VirtualListSize = lls.Count;
            // A handler is attached on each call. Lv_RetrieveVirtualItem reads vars.lvilist rather
            // than lls, and both callers here pass vars.lvilist.
            lv.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(Lv_RetrieveVirtualItem);
            lv.EndUpdate();
        }

        #endregion

        #region 文件与共享

        /// <summary>
        /// Returns the last IPv4 address listed for this host's name, or an empty string when there
        /// is none; IPv6 entries fail the InterNetwork check.
        /// </summary>
        public static string GetIp() {
            //有可能会返回ipv6的地址！！需要加以处理。
            // This function only return Only 1 IP address for a host
            string IP = string.Empty;
            var serverIP = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

            foreach (var ipa in serverIP.AddressList) {
                if (ipa.AddressFamily.ToString() == "InterNetwork") {
                    IP = ipa.ToString();
                }
            }
            return IP;
        }

        public static void Open(ListView lv, ToolStripLabel tslb, bool fileOpen) {
            
            // Exactly one selected row and a known local address in vars.ip are required.
            if (lv.SelectedIndices.Count != 1 || string.IsNullOrEmpty(vars.ip)) {
                MessageBox.Show("必须选择一行 或者 未取到当地IP");
                return;
            }
            string rowId = GetListviewSelectedItems(lv)[0].Text;
            // The record is found by comparing the string form of its id with the row's id text.
            var dd = vars.Records.FirstOrDefault(x => x.id.content.ToString() == rowId);
            if (dd == null) {
                MessageBox.Show("没找到该数据");
                return;
            }
            string local = dd.local_path?.content?.ToString();
            string remote = dd.remote_path?.content?.ToString();
            string urlforpublish = dd.urlforpublish?.content?.ToString();
            if (fileOpen) {

                //测试源文件路径id,winodws形式，测试nginx形式
                var path = OpenFile.testFile(local, remote, urlforpublish);

                // OpenFile.testFile picks a usable path from the local, remote and published
                // locations. An empty result opens nothing.
                if (!string.IsNullOrEmpty(path)) {
                    if (fileOpen) {
                        Process.Start(path);
                    }
                }
            }
            else {
                // For a folder, only the local and remote paths are tried.
                var path = OpenFile.testDirectory(local, remote);

                if (!string.IsNullOrEmpty(path)) {
                    Process.Start(path);
                }
            }
        }

        /// <summary>
        /// Turns "host@share:folder" into a UNC path, e.g. "srv@docs:a\\b\\" gives \\srv\docs\a\b.
        /// Input that does not split into exactly three parts shows a message and returns null.
        /// </summary>
        private static string ArrangeSharePath(string Path) {
            string[] ss = Path.Split(new char[] { '@', ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (ss.Length != 3) {
                MessageBox.Show("Path传值失败");
                return null;
            }
            ss[2] = string.Join(@"\", ss[2].Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries));
            return @"\\" + string.Join(@"\", ss);
        }

        /// <summary>
        /// Finds share credentials, first by ip and then by a different non-empty remoteIp. The
        /// user is prompted with frmRemoteAdminPwd only when remoteIp is empty or equals ip.
        /// Returns true only when both name and password end up non-empty.
        /// </summary>
        private static bool GetNamePwd(List<RemoteipUsernamePwd> list, string ip, string remoteIp, out string openIp, out string openName, out string openPwd) {
            bool hasRemoteIp = false;
            openPwd = openName = openIp = string.Empty;
            var cur = list.FirstOrDefault(x => x.remoteIp == ip);
            if (cur != null) {
                openIp = cur.remoteIp;
                openName = cur.username;
                openPwd = cur.password;
            }
            else {
                if (ip != remoteIp && !string.IsNullOrEmpty(remoteIp)) {
                    cur = list.FirstOrDefault(x => x.remoteIp == remoteIp);
                    if (cur != null) {
                        openIp = cur.remoteIp;
                        openName = cur.username;
                        openPwd = cur.password;
                    }
                }
                else {
                    frmRemoteAdminPwd far = new frmRemoteAdminPwd(ip);
                    if (DialogResult.OK == far.ShowDialog()) {
                        openIp = ip;
                        openName = far.name;
                        openPwd = far.pwd;
                    }
                }
            }
            if (!string.IsNullOrEmpty(openName) && !string.IsNullOrEmpty(openPwd))
                hasRemoteIp = true;
            return hasRemoteIp;
        }

        private static bool OpenShare(string shareIp, string userName, string pwd, bool fileOpen, string fileFullName) {
            bool isOpen = false;
            // Connects to the share root \\shareIp with the credentials, and only then tries to
            // open the file or its folder.
            if (Models.FileShare.connectState(@"\\" + shareIp, userName, pwd)) {
                isOpen = OpenFileOrDir(fileFullName, fileOpen);
            }
            return isOpen;
        }

        /// <summary>
        /// Opens the file when fileOpen is set and it exists, otherwise its folder, through the
        /// shell. Returns true only when something was started; a missing folder or any exception
        /// is shown in a message box.
        /// </summary>
        private static bool OpenFileOrDir(string fileFullName, bool fileOpen) {
            bool isOpen = false;
            try {
                string dirPath = Path.GetDirectoryName(fileFullName);
                if (Directory.Exists(dirPath)) {
                    if (fileOpen) {
                        if (File.Exists(fileFullName)) {
                            Process.Start(fileFullName);
                            isOpen = true;
                        }
                    }
                    else {
                        Process.Start(dirPath);
                        isOpen = true;
                    }
                }
                else {
                    MessageBox.Show("文件夹" + dirPath + "不存在");
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            return isOpen;
        }

        #endregion

        /// <summary>
        /// Builds an HTML fragment with the path as a paragraph and one link per entry, value as
        /// href and key as text, all HTML-encoded.
        /// </summary>
        public static string GethtmlStr(Dictionary<string, string> dic, string title, string path) {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("<p>{0}</p>", System.Net.WebUtility.HtmlEncode(path)));
            foreach (var item in dic)
                sb.AppendLine(string.Format("<div><a href='{0}'>{1}</a></div>", System.Net.WebUtility.HtmlEncode(item.Value), System.Net.WebUtility.HtmlEncode(item.Key)));

            return sb.ToString();
        }

        /// <summary>
        /// Maps file_name to source for each selected row. A file name seen before keeps its first
        /// source, and rows without a matching record add nothing.
        /// </summary>
        public static Dictionary<string, string> GetFilenameSource(ListView li) {
            var sel = GetListviewSelectedItems(li);

            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (var item in sel) {

                string id = item.Text;
                vars.Records.ForEach(x => {
                    // Each selected id scans the whole of vars.Records.
                    if (x.id.content.ToString() == id) {
                        if (!dic.Keys.Contains(x.file_name.content.ToString()))
                            dic.Add(x.file_name.content.ToString(), x.source.content.ToString());
                    }
                });
            }
            return dic;
        }

        public static void CreateTxt(string path, string content) {

            // The directory is created first so FileStream can create the file; FileMode.Create
            // overwrites any existing file.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                Directory.CreateDirectory(Path.GetDirectoryName(path));

            FileStream fs1 = new FileStream(path, FileMode.Create);
            // UTF8Encoding.GetBytes emits no byte-order mark, so the file is UTF-8 without a BOM.
            var s = new UTF8Encoding();
            byte[] data = s.GetBytes(content);
            fs1.Write(data, 0, data.Length);
            fs1.Flush();
            fs1.Close();
        }

        public static string ReadTxt(string path) {
            // Reads the whole file as UTF-8 and closes the reader before returning.
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            string content = sr.ReadToEnd();
            sr.Close();
            return content;
        }
        

        /// <summary>
        /// Sets one cell per row; rowList holds list indices, not record ids.
        /// </summary>
        public static void AlterFieldValue(ListView li, List<int> rowList, int fieldColumnIndex, string value) {
            foreach (var item in rowList)
                li.Items[item].SubItems[fieldColumnIndex].Text = value;
        }


        /// <summary>
        /// 获得自带宽带指定地址所用的时间
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static double GetResponseTimeSpan(string url) {
            // Returns the round-trip time in milliseconds only when the endpoint answers "yes" in
            // any case; any other answer gives 0.
            double responseMiliSeconds = 0;
            var watch = new Stopwatch();
            watch.Start();

            string j = Api.Http.getJSONString(url);
            watch.Stop();
            if (j.ToLower() == "yes") {
                responseMiliSeconds = watch.Elapsed.TotalMilliseconds;
            }
            return responseMiliSeconds;
        }

        /// <summary>
        /// 哪个网段的速度快一点儿
        /// </summary>
        /// <returns></returns>
        public static string WhichBaseUrl() {
            // Probes /storm/text on port 8905 of the inner and outer base urls; a url counts as
            // reachable when it answers "yes".
            Logger.log("查找网络");
            string url = ":8905/storm/text";
            NetUrl inUrl = new NetUrl() { type = "in", baseUrl = vars.inUrl, url = vars.inUrl + url, available = false };
            NetUrl outUrl = new NetUrl() { type = "out", baseUrl = vars.outUrl, url = vars.outUrl + url, available = false };
            Logger.log("生成两个url地址");
            var list = new List<NetUrl> { inUrl, outUrl };
            // Returns the base url of a reachable candidate, or an empty string when neither
            // answers "yes".
            NetUrl netUrl = list.Filter(u => {
                return Api.Http.getJSONString(u.url).ToLower() == "yes";

            }).AsParallel().FirstOrDefault();
            return netUrl?.baseUrl ?? "";
        }

        #region 后缀与链接
        /// <summary>
        /// 修改后缀名
        /// </summary>
        /// <param name="suffix"></param>
        /// <param name="lv"></param>
        public static void AlterSuffix(string suffix, ListView lv) {
            // Column 0 holds the id, so an index still 0 after the loop also means "no file_name
            // column" and stops here.
            int columnIndex = 0;
            foreach (ColumnHeader ch in lv.Columns) {
                if (ch.Text == "file_name")
                    columnIndex = ch.Index;
            }
            if (columnIndex == 0)
                return;
            //原文--修改后文件全名--修改结果
            var dic = new Dictionary<int, KeyValuePair<int, string>>();
            foreach (ListViewItem selectedItem in GetListviewSelectedItems(lv)) {
                var cur = selectedItem.SubItems[columnIndex].Text;
                // Replaces the text after the last dot, or adds a dot when there is none:
                // "a.b.pdf" with "doc" gives "a.b.doc", and "readme" gives "readme.doc".
                cur = (cur.Contains(".") ? cur.Substring(0, cur.LastIndexOf('.') + 1) : cur + ".") + suffix;
                //逗号之前是主键id，逗号之后是替换的数据
                dic.Add(selectedItem.Index, new KeyValuePair<int, string>(int.Parse(selectedItem.Text), cur));
            }
            // Each change goes to the server alone, into file_name of source_json at position 1. A
            // null or empty result counts as success and shows the new name; otherwise the cell
            // shows the name with the failure marker.
            dic.ForEach(x => {
                var exe = ExecuteReplaceField(new List<int> { x.Value.Key }, "source_json", "file_name", 1, x.Value.Value);
                if (exe == null || exe.Count == 0)
                    lv.Items[x.Key].SubItems[columnIndex].Text = x.Value.Value;
                else
                    lv.Items[x.Key].SubItems[columnIndex].Text = x.Value.Value + "修改失败";
            });
        }

        /// <summary>
        /// Header text is matched case-insensitively; unlike GetColumnIndex, the last matching
        /// column wins, and -1 means none.
        /// </summary>
        public static int SelectColumnIndex(ListView lv, string columnName) {
            int index = -1;
            foreach (ColumnHeader ch in lv.Columns) {
                if (ch.Text.ToLower() == columnName.ToLower())
                    index = ch.Index;
            }
            return index;
        }

        /// <summary>
        /// Writes the links page for the selected rows to a fixed file, then opens the matching
        /// localhost URL in the given browser. The page therefore shows only if a local web server
        /// serves that folder.
        /// </summary>
        public static void OpenLinks(ListView listView1, System.Windows.Forms.ToolStripComboBox cbMyTables, string browser) {

            //先创建本地的html文件，再打开本地文件的地址！
            string path = @"D:\nginx\html\CbManager7links.html";
            var dic = GetFilenameSource(listView1);
            // The table picker must have a selected item; its text is passed as the title.
            string content = GethtmlStr(dic, cbMyTables.SelectedItem.ToString(), path);
            CreateTxt(path, content);
            if (File.Exists(path))
                Process.Start(browser, "http://localhost/CbManager7links.html");
        }

        #endregion

        /// <summary>
        /// Header text is trimmed and matched case-insensitively; the first match wins, and -1
        /// means none.
        /// </summary>
        public static int GetColumnIndex(string columnName, ListView lv) {
            int index = -1;
            foreach (ColumnHeader ch in lv.Columns) {
                if (ch.Text.ToLower().Trim() == columnName.ToLower().Trim()) {
                    index = ch.Index;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Returns "" when the column is not shown.
        /// </summary>
        public static string GetColumnValue(int rowIndex, string columnName, ListView lv) {
            string vs = string.Empty;
            var index = GetColumnIndex(columnName, lv);
            if (index > -1) {
                vs = lv.Items[rowIndex].SubItems[index].Text;
            }
            return vs;
        }

        //将单位标题填进去
        public static void SetValue(ListView lv) {
            // Reads a JSON array of source/title pairs from the clipboard. Bad JSON shows the
            // error with the text; a null or empty array shows the text; both stop here.
            var s = Clipboard.GetData(DataFormats.StringFormat)?.ToString() ?? "";
            List<titlesource> tsList = null;
            try {
                tsList = JsonConvert.DeserializeObject<List<titlesource>>(s);
            } catch (Exception e) {
                MessageBox.Show(e.Message + "\r\n" + s);
                return;
            }
            if (tsList == null || tsList.Count == 0) {
                MessageBox.Show(s);
                return;
            }

            int titleIndex = GetColumnIndex("title", lv);
            int sourceIndex = GetColumnIndex("source", lv);
            int idIndex = GetColumnIndex("id", lv);
            // Both title and source columns must be shown; the id column is read below as well.
            if (titleIndex == -1 || sourceIndex == -1)
                return;
            foreach (var li in lv.SelectedIndices) {
                // Rows are read from vars.lvilist by selected index, the same list that backs the
                // virtual view.
                var lvi = vars.lvilist[(int)li];

                string source = lvi.SubItems[sourceIndex].Text;
                string title = lvi.SubItems[titleIndex].Text;
                // Rows are matched on the exact source text, and the first pair with that source
                // is used.
                var tsl = tsList.FirstOrDefault(x => x.source == source);

                if (tsl != null) {
                    // Only a differing title is written: first to the server's title column with
                    // no sub-field and position -1, then to the cell, and the view is repainted.
                    if (tsl.title != title) {
                        int id = int.Parse(lvi.SubItems[idIndex].Text);
                        ExecuteReplaceField(new List<int> { id }, "title", "", -1, tsl.title);
                        lvi.SubItems[titleIndex].Text = tsl.title;
                        lv.Invalidate();

                    }
                } else {
                    // Each selected row whose source has no pair in the clipboard shows its own
                    // message.
                    MessageBox.Show(string.Format(" is null"));
                }
            }
        }


        /// <summary>
        /// Fetches series statistics for a table and strips one pair of surrounding double quotes
        /// from every non-null property value. A blank table name returns null without a request.
        /// </summary>
        public static List<Seriesname_specialno_Count> GetSeriesname_Specialno_Count(string table) {
            if (string.IsNullOrWhiteSpace(table))
                return null;
            // The table name is appended to the query string as it is.
            string url = vars.BaseUrl + ":8905/storm/search/series?table=" + table;
            var list = Api.Http.getJSONObject<List<Seriesname_specialno_Count>>(url, null);
            if (list != null) {
                list.ForEach(x => {
                    x.GetType().GetProperties().ForEach(p => {
                        var y = p.GetValue(x, null);
                        if (y != null) {
                            var z = y.ToString().Trim();
                            // Only values that actually change are written back, e.g. "\"Acta\""
                            // becomes Acta.
                            var f = RemoveYinhao(z);
                            if (z != f)
                                p.SetValue(x, f, null);
                        }
                    });
                });
            }
            return list;
        }

        /// <summary>
        /// Removes one leading and one trailing double quote when both are present; otherwise the
        /// value is returned unchanged.
        /// </summary>
        private static string RemoveYinhao(string value) {
            if (value.StartsWith("\"") && value.EndsWith("\"")) {
                value = value.Substring(1, value.Length - 2);
            }
            return value;
        }


        /// <summary>
        /// Checks a series name and its special numbers against vars.checkSeriesnameUrl and returns
        /// advice text. rightWrongStr receives a mark or code, as set below.
        /// </summary>
        public static string GetResultAndAdvise(Seriesname_specialno_Count ssc, out string rightWrongStr) {
            var conditionList = new List<Check_Seriesname_Specialno.Condition>();
            // Each entry is a 4- or 5-character label, whitespace, then an ISSN-shaped number,
            // e.g. "EISSN 1234-567X" gives ssn EISSN and num 1234-567X.
            Regex regexSpecialno = new Regex(@"(?<ssn>\w{4,5})\s+(?<num>\d{4}-\d{3}[\dX])");

            NamePEIssn peissn = new NamePEIssn { name = ssc.seriesName };

            if (!string.IsNullOrWhiteSpace(ssc.specialNo)) {
                // Entries are split on ASCII or full-width semicolons, trimmed and upper-cased
                // before matching.
                ssc.specialNo.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(x => {
                    var c = x.Trim().ToUpper();
                    if (regexSpecialno.IsMatch(c)) {
                        var ssnat = regexSpecialno.Match(c);
                        var aa = ssnat.Groups["ssn"].Value;
                        var bb = ssnat.Groups["num"].Value;
                        if (!string.IsNullOrWhiteSpace(aa) && !string.IsNullOrWhiteSpace(bb)) {
                            try {
                                // The label names a NamePEIssn property. A label without such a
                                // property throws inside the try, so the entry is dropped and adds
                                // no condition.
                                peissn.GetType().GetProperty(aa).SetValue(peissn, bb);
                                conditionList.Add(new Check_Seriesname_Specialno.Condition { keyword = bb ?? "" });

                            } catch { }
                        }
                    }
                });
            }

            // The series name is always sent as the last condition, wrapped in double quotes.
            conditionList.Add(new Check_Seriesname_Specialno.Condition { keyword = "\"" + ssc.seriesName + "\"" });
            var cs = new Check_Seriesname_Specialno { conditions = conditionList };
            var checkUrl = vars.checkSeriesnameUrl;
            var js = JsonConvert.SerializeObject(cs);
            var csr = Api.Http.Post<Check_Seriesname_Specialno_Result>(js, checkUrl);
            string adviseStr = "";
            rightWrongStr = "";
            // Codes: "1" means no reply, "2" a reply with no entries, and "3" no entry with
            // effective 1.
            if (csr != null && csr.list != null && csr.list.Count() > 0) {
                var effectiveList = csr.list.Where(x => x.effective == 1);

                if (effectiveList != null && effectiveList.Count() > 0) {
                    var sb = new StringBuilder();
                    bool b = true;
                    // Advice is kept only when every effective entry yields some. The first entry
                    // with none makes the mark ✔ and clears the advice; otherwise the mark is ✘
                    // with one advice line per entry.
                    foreach (var item in effectiveList) {
                        var t2 = GetAdvise(item, peissn);
                        if (string.IsNullOrWhiteSpace(t2)) {
                            b = false;
                            break;
                        } else {
                            sb.AppendLine(t2);
                        }
                    }
                    adviseStr = sb.ToString().Trim();
                    if (b && !string.IsNullOrWhiteSpace(adviseStr))
                        rightWrongStr = "✘";
                    else {
                        rightWrongStr = "✔";
                        adviseStr = "";
                    }


                } else {
                    rightWrongStr = "3";
                }
            } else {
                if (csr == null)
                    rightWrongStr = "1";
                else if (csr.list == null || csr.list.Count() == 0)
                    rightWrongStr = "2";

            }

            return adviseStr;

        }


        /// <summary>
        /// Opens the share folder for the current table's shortName segment, connecting with the
        /// stored credentials first when the folder is not yet reachable.
        /// </summary>
        internal static void OpenAriaDir() {
            var table2 = GetTable2(vars.CurrentTable);
            if (table2 == null)
                return;
            bool ok = false;
            // ariaSharePathNamePwd holds the share root as Key, and the user name and password as
            // Value.Key and Value.Value.
            var userpath = vars.ariaSharePathNamePwd.Key + table2;
            if (Directory.Exists(userpath))
                ok = true;
            else {
                ok = Models.FileShare.connectState(userpath, vars.ariaSharePathNamePwd.Value.Key, vars.ariaSharePathNamePwd.Value.Value);
            }
            if (ok)
                Process.Start(userpath);
        }

        //输入磁盘文件检查状态
        private static bool CheckRemoteFileExist(string filename, string username, string pwd, string repath) {

            // A visible folder without the file counts as absent with no connection attempt. Only
            // an unreachable folder triggers a connection to repath and a second look.
            if (File.Exists(filename))
                return true;
            else if (Directory.Exists(Path.GetDirectoryName(filename))) {
                return false;
            }
            else {
                bool exist = false;
                try {
                    exist = Models.FileShare.connectState(repath, username, pwd);
                } catch { }
                if (exist) {
                    if (File.Exists(filename))
                        exist = true;
                    else
                        exist = false;
                }
                return exist;
            }

        }

        /// <summary>
        /// Returns the third underscore-separated part when there are at least four, e.g.
        /// rec_cb_xy_t1 gives xy; otherwise null.
        /// </summary>
        private static string GetTable2(string table) {
            var ss = table.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (ss.Count >= 4)
                return ss[2];
            return null;
        }


        /// <summary>
        /// Asks the aria status endpoint about each selected row's download, then shows a summary
        /// of complete, active, error, removed and unchecked ids.
        /// </summary>
        internal static void AriaCheck(ListView lv, string idColumnStr, string filenameColumnStr, string aria_idColumnStr) {
            int idIndex = GetColumnIndex(lv, idColumnStr);
            int filenameIndex = GetColumnIndex(lv, filenameColumnStr);
            int aria_idIndex = GetColumnIndex(lv, aria_idColumnStr);

            // The id and file name columns are required; when the aria_id column is absent, the id
            // is looked up in vars.Records.
            if (idIndex < 0 || filenameIndex < 0)
                return;
            var listli = GetListviewSelectedItems(lv);

            //get filename aria_id
            var idfilenameariaDic = new Dictionary<string, KeyValuePair<string, string>>();

            if (listli.Count > 0) {
                listli.ForEach(x => {
                    string id = x.SubItems[idIndex].Text;
                    // Rows with a blank id are skipped, and a repeated id keeps its first row.
                    if (!string.IsNullOrWhiteSpace(id) && !idfilenameariaDic.Keys.Contains(id)) {
                        string aria_id = null;
                        if (aria_idIndex != -1) {
                            aria_id = x.SubItems[aria_idIndex].Text;
                        } else {
                            aria_id = vars.Records.FirstOrDefault(FD => FD.id.content.ToString() == id)?.aria_id?.content?.ToString();
                        }
                        idfilenameariaDic.Add(id, new KeyValuePair<string, string>(x.SubItems[filenameIndex].Text
                                                    , aria_id));
                    }
                });
            }
            //aria2 本地检测地址
            int count = idfilenameariaDic.Count;
            if (count > 0) {
                string url = vars.ariaDownloadStatusUrl;
                string startWith = "[\"";
                string endWith = "\"]";
                List<string> completeList = new List<string>();
                List<string> activeList = new List<string>();
                List<string> failList = new List<string>();
                List<string> errorList = new List<string>();
                List<string> removeList = new List<string>();
                idfilenameariaDic.ForEach(x => {

                    string id = x.Key;
                    string filename = x.Value.Key;
                    string aria_id = x.Value.Value;
                    // The request body is a JSON array holding the gid string; an empty or missing
                    // aria_id is sent as [""].
                    string gid = "[\"" + aria_id + "\"]";

                    string j = Api.Http.Post(gid, url);

                    // A reply such as ["complete"] is unwrapped to complete, and waiting counts as
                    // active. Any other status, or a reply not shaped like that, counts as a
                    // failed check.
                    if (j.StartsWith(startWith) && j.EndsWith(endWith)) {
                        j = j.Replace(startWith, "").Replace(endWith, "");
                        switch (j) {
                            case "complete":
                                completeList.Add(id); break;
                            case "active":
                                activeList.Add(id); break;
                            case "error":
                                errorList.Add(id); break;
                            case "removed":
                                removeList.Add(id); break;
                            case "waiting":
                                activeList.Add(id); break;
                            default:
                                failList.Add(id); break;
                        }
                    } else {
                        failList.Add(id);
                    }
                });

                // One "all done" message appears only when every id is complete; otherwise each
                // category is listed.
                if (completeList.Count == count)
                    MessageBox.Show("全部下载完成!");
                else {
                    string info = "完成:" + GetResultShowStr(completeList) + "\r\n"
                                + "进行中:" + GetResultShowStr(activeList) + "\r\n"
                                + "下载错误:" + GetResultShowStr(errorList) + "\r\n"
                                + "下载移除:" + GetResultShowStr(removeList) + "\r\n"
                                + "检查失败:" + GetResultShowStr(failList) + "\r\n";
                    MessageBox.Show(info);
                }
            }


        }

        /// <summary>
        /// Gives "0" for an empty list, otherwise the count followed by the ids, e.g. ids 5 and 9
        /// give 2(5,9).
        /// </summary>
        private static string GetResultShowStr(List<string> list) {
            return list == null || list.Count == 0 ? "0" : string.Format("{0}({1})", list.Count, string.Join(",", list));
        }


        /// <summary>
        /// 获得 检查源地址name famous后的建议！！！
        /// </summary>
        /// <param name="resultFromUrl"></param>
        /// <param name="nssnFromSearch"></param>
        /// <returns></returns>
        private static string GetAdvise(Check_Seriesname_Specialno_Result.List resultFromUrl, NamePEIssn nssnFromSearch) {
            // Compares one service entry with the numbers parsed from the record and lists the
            // changes as numbered items; returns an empty string when nothing differs.
            StringBuilder sb = new StringBuilder();

            //此list为每个修改项的list
            List<string> item_change_list = new List<string>();

            //case不敏感之后再去比对
            var a = new {
                name = string.IsNullOrEmpty(resultFromUrl.name) ? null : resultFromUrl.name.Trim().ToLower()
                ,
                ISSN = resultFromUrl.issn
                ,
                EISSN = resultFromUrl.eissn
                ,
                PISSN = resultFromUrl.pissn
            };

            // Names are trimmed and lower-cased on both sides, so differences only in case or
            // outer spaces do not count.
            var b = new {
                name = string.IsNullOrEmpty(nssnFromSearch.name) ? null : nssnFromSearch.name.Trim().ToLower()
                ,
                ISSN = nssnFromSearch.ISSN
                ,
                EISSN = nssnFromSearch.EISSN
                ,
                PISSN = nssnFromSearch.PISSN
            };

            bool bb = false;
            // A differing name is reported only when the service name is not blank.
            if (a.name != b.name) {
                if (!string.IsNullOrWhiteSpace(a.name)) {
                    item_change_list.Add(" series_name 修改为：" + resultFromUrl.name);
                    bb = true;
                }
            }

            //绑定issn数据开始
            List<string> item_change_list_issn = new List<string>();
            //得到，属性
            var props = a.GetType().GetProperties();
            string excludeProp = "name";
            // ISSN, EISSN and PISSN of b are read by the names of a's properties. A null service
            // value is never reported; a non-null one that differs is reported, e.g.
            // EISSN:1234-567X.
            foreach (var prop in props) {
                if (prop.Name != excludeProp) {
                    var propavalue = prop.GetValue(a, null);
                    var propbvalue = b.GetType().GetProperty(prop.Name).GetValue(b, null);
                    if (propavalue != null) {
                        if (!propavalue.Equals(propbvalue)) {
                            item_change_list_issn.Add(prop.Name + ":" + propavalue.ToString());
                            bb = true;
                        }
                    }
                }
            }
            // A single special_no line joins all differing numbers with "; ".
            if (bb)
                item_change_list.Add(" special_no 修改为：" + string.Join("; ", item_change_list_issn).Trim());
            //绑定issn数据结束

            //处理int_change_list，表示要修改的这些类全在这个list中
            for (int i = 0; i < item_change_list.Count; i++) {
                // Items are numbered from 1 in the form "(1)、 ... 。 ".
                sb.Append(string.Format("({0})、{1} 。 ", i + 1, item_change_list[i]));
            }

            return sb.ToString().Trim();

        }



        /// <summary>
        /// Reads the cell under the mouse pointer right now, in list coordinates; returns "" when
        /// the pointer is over no item or cell.
        /// </summary>
        public static string GetCurrentListViewCellData(ListView lv) {
            string s = "";

            Point tmpPoint = lv.PointToClient(Control.MousePosition);
            ListViewItem tmpListViewItem = lv.GetItemAt(tmpPoint.X, tmpPoint.Y);

            ListViewItem.ListViewSubItem tmpListViewSubItem = tmpListViewItem?.GetSubItemAt(tmpPoint.X, tmpPoint.Y);

            if (tmpListViewSubItem != null) {
                s = tmpListViewSubItem.Text;
            }
            return s;    //返回单前光标所在单元格的值
        }



        #region 教育部教材目录查重
        /// <summary>
        /// Asks the md5 service on port 8102 whether a file_md5 is known. It returns true with a
        /// fixed reason when it exists and false with the raw reply otherwise. It returns null,
        /// again with the raw reply, when the reply cannot be read.
        /// </summary>
        public static bool? CheckFile_md5(string filemd5, out string reason) {
            bool? result = null;

            string url = vars.BaseUrl + ":8102/v1/md5/" + filemd5;
            string json = Api.Http.getJSONString(url);
            File_md5 f5 = null;
            try {
                f5 = JsonConvert.DeserializeObject<File_md5>(json);
                if (f5.Exist) {
                    reason = "file_md5已存在！";
                    result = true;
                }
                else {
                    reason = json;
                    result = false;
                }
            } catch {
                reason = json;
            }
            return result;
        }



        /// <summary>
        /// Writes the value into the named column of cached rows whose id is in ids, then reloads
        /// the virtual list from vars.lvilist.
        /// </summary>
        public static void ShowValueInListview(List<int> ids, ListView listView, string columnName, string value) {
            var titleIndex = GetColumnIndex(listView, columnName);

            vars.lvilist.Where(x => ids.Contains(int.Parse(x.Text)))
                .ForEach(x => {
                    if (x.Index >= 0)
                        listView.Items[x.Index].SubItems[titleIndex].Text = value;
                });
            ReLoadListview(listView, vars.lvilist);
        }


        /// <summary>
        /// 批量检测file_md5
        /// </summary>
        /// <param name="tsslMessage"></param>
        /// <param name="check"></param>
        /// <param name="lv"></param>
        public static void CheckFilemd5(ToolStripStatusLabel tsslMessage, CheckFilemd5 check, ListView lv) {
            // Collects id and file_md5 pairs from check.listView: selected rows, or all cached
            // rows when AllOrSelect is true. It checks every registered table on the thread pool,
            // then marks duplicates by title on the server and, for the current table, in lv.
            tsslMessage.Text = "file_md5检测进行中...";
            if (check == null || string.IsNullOrEmpty(check.table)) {
                MessageBox.Show("传值失败");
                return;
            }
            // The first call creates the registry; a table already registered shows a message and
            // returns.
            if (cfAllList == null)
                cfAllList = new List<CheckFilemd5>();
            else {
                CheckFilemd5 item = cfAllList.FirstOrDefault(x => x.table == check.table);
                if (item != null) {
                    MessageBox.Show("该表已进行中...");
                    return;
                }
            }
            cfAllList.Add(check);


            // Result and input lists are created only when missing, so lists passed in keep their
            // contents.
            if (check.repeatYesIdList == null)
                check.repeatYesIdList = new List<int>();
            if (check.repeatNOIdList == null)
                check.repeatNOIdList = new List<int>();
            if (check.repeatNullIdList == null)
                check.repeatNullIdList = new List<int>();

            if (check.idF5List == null)
                check.idF5List = new List<IdFilemd5>();
            var txtReason = new Dictionary<string, string>();

            // The file_md5 column index comes from check.listView, and that column must be shown
            // there.
            int index = GetColumnIndex(check.listView, "file_md5");

            if (!check.AllOrSelect) {
                foreach (ListViewItem lvi in GetListviewSelectedItems(check.listView)) {
                    check.idF5List.Add(new IdFilemd5 { id = int.Parse(lvi.Text), file_md5 = lvi.SubItems[index].Text });
                }
            }
            else {
                foreach (ListViewItem lvi in vars.lvilist) {
                    check.idF5List.Add(new IdFilemd5 { id = int.Parse(lvi.Text), file_md5 = lvi.SubItems[index].Text });
                }
            }

            // The event is sized to the number of registered checks. Each check is queued and
            // WaitAll is called right after it, inside the loop, before the next one is queued.
            using (MutipleThreadResetEvent countdown = new MutipleThreadResetEvent(cfAllList.Count)) {
                cfAllList.ForEach(x =>//需要调用的方法
                {
                    ThreadPool.QueueUserWorkItem(DoCheckFilemd5, new CheckFilemdAndMultiTRE(x, countdown));
                    countdown.WaitAll();
                });
            }

            //有时候会虽然下面的实在当前列表中执行，前一部却在另外一个列表框中进行，会出现更改在其他列表框中，所以要进行处理
            cfAllList.ForEach(cfa => {
                bool yes = true;
                // A check for another table switches vars.CurrentTable to that table, so after the
                // loop the current table is the last one processed. Only checks for the original
                // current table update lv.
                if (cfa.table != vars.CurrentTable) {
                    yes = false;
                    vars.CurrentTable = cfa.table;
                }

                string message = "重复";
                // Every duplicate id gets the title 重复 on the server, and an empty result list
                // counts as success.
                if (cfa.repeatYesIdList != null && cfa.repeatYesIdList.Count > 0) {
                    //替换掉title
                    if (0 == ExecuteReplaceField(cfa.repeatYesIdList, "title", "", -1, message).Count) {

                        if (yes) {
                            //界面更新
                            ShowValueInListview(cfa.repeatYesIdList, lv, "title", message);
                        }
                    }
                }
            });
            // Clearing the registry lets the same table be checked again.
            cfAllList = null;
            string oo = "file_md5检测完成";
            tsslMessage.Text = oo;
            MessageBox.Show(oo);
        }




        /// <summary>
        /// 线程执行的方法
        /// For ThreadPool
        /// </summary>
        /// <param name="obj"></param>
        public static void DoCheckFilemd5(object obj) {
            // Thread-pool entry point: runs the check, then calls SetOne on the event so the
            // waiting caller can continue.
            var ctr = obj as CheckFilemdAndMultiTRE;
            if (ctr != null) {
                var check = ctr.checkFilemd5;
                if (check != null && ctr.mutipleThread != null) {
                    RunCheckFilemd5(check, ref cfAllList);
                }
                ctr.mutipleThread.SetOne();
            } else {
                MessageBox.Show("传参失败DoCheckFilemd5");
            }
        }

        /// <summary>
        /// 线程执行的方法
        /// For 自定义线程
        /// </summary>
        /// <param name="check"></param>
        /// <param name="list"></param>
        public static void RunCheckFilemd5(CheckFilemd5 check, ref List<CheckFilemd5> list) {
            // Sorts each id into yes, no or null by CheckFile_md5's answer. The lists belong to
            // the same check object the registry holds, so the caller reads the results directly.
            if (check != null) {

                check.idF5List.ForEach(if5 => {
                    string reason;
                    bool? yes = CheckFile_md5(if5.file_md5, out reason);
                    switch (yes) {
                        case false:
                            check.repeatNOIdList.Add(if5.id); break;
                        case true:
                            check.repeatYesIdList.Add(if5.id); break;
                        default:
                            check.repeatNullIdList.Add(if5.id); break;
                    }
                });

                // First throws when no registry entry has this table.
                var aa = list.First(x => x.table == check.table);
                if (aa == null)
                    list.Add(check);
                else
                    aa = check;
            }
        }

        /// <summary>
        /// Chunks by taking the first i+perInt items and skipping i: with perInt 3 and 7 items this
        /// gives [0..2], [3..5], [6].
        /// </summary>
        private static List<List<T>> SeparateList<T>(List<T> tList, int perInt) {
            List<List<T>> ttt = new List<List<T>>();
            int num = perInt;

            for (int i = 0; i < tList.Count; i += perInt) {
                List<T> aa = new List<T>();
                aa = tList.Take(num).Skip(i).ToList();
                num = num + perInt;
                ttt.Add(aa);
            }

            return ttt;
        }

        #endregion


        /// <summary>
        /// 使用aria下载
        /// </summary>
        public static void AriaDownload(ListView lv, string idColumnStr, string sourceColumnStr, string filenameColumnStr, string aria_idStr) {
            // Queues aria downloads for the selected rows into /data/download/ plus the table's
            // shortName segment and stores each returned gid in the aria_id field. Problems go to
            // a timestamped err.txt, which is then opened.
            int sourceIndex = -1, filenameIndex = -1, aria_idIndex = -1, idIndex = -1;
            // Headers match case-insensitively, except the id header, which is compared with
            // idColumnStr as given. Each header fills only the first index it matches, in the
            // order source, file name, aria_id, id.
            lv.Columns.Cast<ColumnHeader>().ForEach(x => {
                var xtext = x.Text.ToLower();
                if (xtext == sourceColumnStr.ToLower())
                    sourceIndex = x.Index;
                else if (xtext == filenameColumnStr.ToLower())
                    filenameIndex = x.Index;
                else if (xtext == aria_idStr.ToLower())
                    aria_idIndex = x.Index;
                else if (xtext == idColumnStr)
                    idIndex = x.Index;
            });

            var ariaList = new List<Aria>();
            var listli = Forms.GetListviewSelectedItems(lv);
            if (listli != null && listli.Count > 0) {
                string postUrl = vars.ariaDownloadUrl;
                string dir = "";
                // The shortName segment is the third underscore-separated part of the table name,
                // as in GetTable2. With fewer than four parts, no download is made.
                var dirs = vars.CurrentTable.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (dirs.Count >= 4)
                    dir = @"/data/download/" + dirs[2];

                var filenameIdDic = new Dictionary<string, Tuple<string, int>>();

                if (!string.IsNullOrWhiteSpace(dir)) {
                    string startWith = "[\"";
                    string endWith = "\"]";
                    List<string> errList = new List<string>();
                    listli.ForEach(x => {
                        //知道是source 因为可能表头随时变动
                        string id = x.SubItems[idIndex].Text;

                        var paper = vars.Records.FirstOrDefault(r => r.id.content.ToString() == id);

                        // Source and file name come from their columns when shown, otherwise from
                        // the row's record; without a record they are null.
                        string source = sourceIndex == -1 ? paper == null ? null : paper.source.content.ToString() : x.SubItems[sourceIndex].Text;
                        string filename = filenameIndex == -1 ? paper == null ? null : paper.file_name.content.ToString() : x.SubItems[filenameIndex].Text;

                        string aria_id = string.Empty;
                        if (aria_idIndex == -1) {

                            if (paper != null && paper.aria_id != null && paper.aria_id.content != null)
                                aria_id = paper.aria_id.content.ToString();
                        }
                        else
                            aria_id = x.SubItems[aria_idIndex].Text;
                        if (!string.IsNullOrWhiteSpace(filename) && !string.IsNullOrWhiteSpace(source)) {
                            string rePath = vars.ariaSharePathNamePwd.Key + dirs[2] + @"\" + filename;
                            // A row is queued when it has no aria_id yet, or when its file is not
                            // found under the share root, the shortName folder and the file name.
                            if (string.IsNullOrWhiteSpace(aria_id) || !CheckRemoteFileExist(rePath, vars.ariaSharePathNamePwd.Value.Key, vars.ariaSharePathNamePwd.Value.Value, vars.ariaSharePathNamePwd.Key)) {
                                var aria = new Aria(dir, filename, source);
                                ariaList.Add(aria);

                                // The first row for each file name is remembered so the gid can be
                                // written back to its record.
                                if (!filenameIdDic.Keys.Contains(filename))
                                    filenameIdDic.Add(filename, new Tuple<string, int>(id, x.Index));
                            }
                            else
                                errList.Add("id为" + id + "的文件 " + filename + " 存在");
                        }
                        else
                            errList.Add("id为" + id + "的数据没有filename或者url");

                    });
                    if (ariaList.Count > 0) {

                        var field = vars.fields.FirstOrDefault(x => x.name == aria_idStr);
                        ariaList.ForEach(aa => {
                            // Each download is posted alone as a one-item JSON array, and a reply
                            // like ["gid"] is unwrapped to the gid.
                            string js = JsonConvert.SerializeObject(new List<Aria>() { aa });

                            string j = Api.Http.Post(js, postUrl);
                            if (j.StartsWith(startWith) && j.EndsWith(endWith)) {
                                string aria_id = j.Replace(startWith, "").Replace(endWith, "");
                                Tuple<string, int> idstr = filenameIdDic.Keys.Contains(aa.name) ? filenameIdDic[aa.name] : null;
                                string lvd = null;
                                int index = -1;
                                if (idstr != null) {
                                    lvd = idstr.Item1;
                                    index = idstr.Item2;
                                }
                                if (field != null && !string.IsNullOrWhiteSpace(lvd) && index >= 0) {
                                    int id = int.Parse(lvd);
                                    // The gid goes into the aria_id field's JSON group at its
                                    // array position. Nothing is written when that field is not in
                                    // vars.fields or the file name has no remembered row.
                                    Forms.ExecuteReplaceField(new List<int> { id }, field.fieldGroupName, field.GetRealFieldName(), field.arrayPos, aria_id);
                                }
                            }
                            else {
                                errList.Add("filename为 " + aa.name + " aria传输错误：" + j);
                            }
                        });
                    }
                    else {
                        // Even when nothing was queued, the error file or success message below
                        // still follows this message.
                        MessageBox.Show("未取得下载项目，可能已经下载过了 或者 没有下载地址 或者 文件已存在");
                    }

                    if (errList.Count > 0) {
                        string content = string.Format("下载传递失败，共{0}个：\r\n", errList.Count);
                        content += string.Join("\r\n", errList);
                        // The error file is written to the application folder and named after the
                        // current time, to the second.
                        string path = Path.Combine(Application.StartupPath, DateTime.Now.ToString("yyyyMMddHHmmss") + " err.txt");
                        File.WriteAllText(path, content);
                        Process.Start(path);
                    }
                    else {
                        MessageBox.Show("aria传递成功！");
                    }
                }
                else
                    MessageBox.Show("未取得名字简写");
            }
            else
                MessageBox.Show("未选择链接");
        }
    }
}
