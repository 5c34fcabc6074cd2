/*
 * Handles the main form's search toolbar, paging buttons, list view events and context menus, and
 * hands nearly all the work to the static Forms helper and to shared state in vars. RunSearch
 * saves non-blank conditions to two remembered-condition files, rebuilds the condition box's
 * autocomplete from them, runs the search and then records each column's width. ShowSql and
 * RemoveBeforeWhereAnd edit the where-clause text by adding, replacing or removing one clause. The
 * status and field menu handlers each pass a fixed field name, and sometimes a fixed value, to
 * Forms for the rows in listView1.
 */
using CbManager7.Define;
using CbManager7.Handlers;
using CbManager7.Models;
using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Timer = System.Timers.Timer;

namespace CbManager7 {
    public partial class Form1 : Form {
        /// <summary>
        /// Clicking the column that is already sorted flips its order; clicking another column
        /// makes it the sort column and starts it ascending.
        /// </summary>
        private void ListView1_ColumnClick(object sender, ColumnClickEventArgs e) {
            if (e.Column == mySorter.ColumnIndex) {
                mySorter.SortOrder = mySorter.SortOrder == SortOrder.Descending ? SortOrder.Ascending : SortOrder.Descending;
            }
            else {
                mySorter.SortOrder = SortOrder.Ascending;
                mySorter.ColumnIndex = e.Column;
            }
            // Sorts vars.lvilist rather than listView1.Items. Invalidate then makes the list view
            // repaint so it shows the new order.
            vars.lvilist.Sort(mySorter);
            listView1.Invalidate();
        }

        /// <summary>
        /// Rebuilds the autocomplete source of the condition box from both remembered-condition
        /// files. Both lists add to the same box's source, the second after the first.
        /// </summary>
        private void InitTextBoxRemind() {
            // Clearing first matters because both calls below only add entries, so without it each
            // rebuild after a search would add the file contents again.
            tstbSearchCondition.AutoCompleteCustomSource.Clear();
            firstRemind.InitAutoCompleteCustomSource(tstbSearchCondition, "FirstWhere.txt");
            secondRemind.InitAutoCompleteCustomSource(tstbSearchCondition, "SecondWhere.txt");
        }

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so this
        /// handler only forwards to SetBaseUrl, which marshals the label update itself.
        /// </summary>
        private void Time_Elapsed(object sender, ElapsedEventArgs e) {
            SetBaseUrl();
        }

        private void SetBaseUrl() {
            // The URL is chosen and stored on the calling thread; only the label write goes
            // through Invoke, because a control must be changed on the thread that created it.
            vars.BaseUrl = Forms.WhichBaseUrl();
            Invoke(new Action(() => {
                // The label shows the vars.inoutDic entry for the URL that was just chosen, so
                // that dictionary needs an entry for every URL WhichBaseUrl can return.
                lbinout.Text = vars.inoutDic[vars.BaseUrl];
            }));
        }

        private void tsmiTableRefresh_Click(object sender, EventArgs e) {
            Forms.BindAllTables(cbMyTables);
        }

        private void tsmiFieldManual_Click(object sender, EventArgs e) {
            // ShowDialog blocks until the fields dialog closes, so the rebind and DoClosing below
            // run only after the user is done editing fields.
            var fieldsForm = new frmFields();
            fieldsForm.ShowDialog();
            Forms.BindDataToListView(listView1, true);
            DoClosing(listView1);
        }

        private void tsbtnSearchButton_Click(object sender, EventArgs e) {
            RunSearch();
        }

        /// <summary>
        /// Runs one search from the current condition text and keeps the column widths of the
        /// result in vars.columnNamewidthDic.
        /// </summary>
        private void RunSearch() {
            if (init)
                Forms.ColumnInit();
            else
                init = false;
            // The search button stays disabled while Forms.Search runs and is enabled again at the
            // end.
            tsbSearch.Enabled = false;
            // Conditions are remembered only when the condition box is non-blank. The content box
            // text is then remembered too, even if it is empty.
            if (tstbSearchCondition.Text.Trim() != "") {
                firstRemind.Remind(tstbSearchCondition.Text.Trim());
                secondRemind.Remind(tstbcontent.Text.Trim());
                InitTextBoxRemind();
            }

            // The untrimmed condition text is passed here, while the paging handlers pass trimmed
            // text.
            string where = tstbSearchCondition.Text;
            Forms.Search(where, listView1, tsslStatInfo, tstbPageNumber, tslPageTotal, tsslGetSource, tsslDoSource, tsslMessage);
            // Runs after Search has built the columns. A header name not yet in the dictionary is
            // added and a known one gets its width overwritten, so each name has one entry holding
            // its latest width.
            foreach (ColumnHeader item in listView1.Columns) {
                if (!vars.columnNamewidthDic.Keys.Contains(item.Text))
                    vars.columnNamewidthDic.Add(item.Text, item.Width);
                else
                    vars.columnNamewidthDic[item.Text] = item.Width;
            }
            tsbSearch.Enabled = true;
            // ColumnInit runs only while init is true, and init is cleared after each search, so
            // the columns are set up once until something sets init again.
            init = false;
        }

        private bool Second_oneUse() {
            // Returns true only when neither combo box is on its first entry (index 0) and the
            // content box holds non-blank text.
            if (tscbfield.SelectedIndex != 0 && tscbcondition.SelectedIndex != 0 &&
                !string.IsNullOrEmpty(tstbcontent.Text.Trim()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Edits the where-clause text in three ways. If oldRecordStr is non-empty and found, it is
        /// replaced by addSqlStr, or removed when addSqlStr is empty. Otherwise addSqlStr is
        /// appended. Example: text "where a=1" with addSqlStr "b=2" and no old match gives "where
        /// a=1 and b=2".
        /// </summary>
        private void ShowSql(string oldRecordStr, string addSqlStr) {
            string newKey = "";
            // The trimmed text is compared, so a box holding " where " still counts as the bare
            // "where" case below.
            string text = tstbSearchCondition.Text.Trim();
            bool oldBool = false;
            if (!string.IsNullOrEmpty(oldRecordStr) && text.Contains(oldRecordStr))
                oldBool = true;
            if (oldBool) {
                // String.Replace swaps every occurrence of oldRecordStr, not just the first.
                if (addSqlStr != "")
                    newKey = text.Replace(oldRecordStr, addSqlStr);
                else
                    newKey = RemoveBeforeWhereAnd(text, oldRecordStr);
            }
            else {
                // A bare "where" gets the clause after a space with no "and", and an empty box
                // gets a new "where" prefix. Any other text gets the clause joined with " and ".
                if (text == "where") {
                    newKey = text + " " + addSqlStr;
                }
                else if (text == "")
                    newKey = "where " + addSqlStr;
                else
                    newKey = text + " and " + addSqlStr;
            }

            // Set on the hosted text box: Mono's ToolStripTextBox.Text raises TextChanged twice,
            // the first time with the old text.
            tstbSearchCondition.TextBox.Text = newKey;
        }

        /// <summary>
        /// Removes clause Str from allStr together with one adjacent connective. Example: "where
        /// a=1 and b=2 and c=3" without "b=2" splits into "where a=1 and " and " and c=3". The
        /// first piece has three words, its trailing "and" is dropped, and the result is "where a=1
        /// and c=3".
        /// </summary>
        private string RemoveBeforeWhereAnd(string allStr, string Str) {
            // RemoveEmptyEntries drops empty pieces, so when Str ends the text only one piece
            // remains. When allStr equals Str no piece remains and the text comes back unchanged.
            var list = allStr.Split(new string[] { Str }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Two or more pieces: Str has text on both sides. Only the first two pieces are kept
            // and rejoined; anything after a second occurrence is dropped.
            if (list.Count >= 2) {
                // If only "where" comes before the clause, the text after it loses its leading
                // connective: "where a=1 and b=2" without "a=1" gives "where b=2".
                if (list[0].Trim().ToLower() == "where") {
                    // Splitting on spaces with RemoveEmptyEntries also collapses repeated spaces
                    // in the rest, because the words are rejoined with single spaces.
                    var rest = list[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // Only a lowercase "and" or "or" is removed; the check is case-sensitive,
                    // unlike the "where" check above.
                    if (rest.Count > 0 && (rest[0] == "and" || rest[0] == "or"))
                        rest.RemoveAt(0);
                    return ("where " + string.Join(" ", rest)).Trim();
                }
                var list2 = list[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // The first piece needs more than two words, such as "where a=1 and". Otherwise
                // the text is returned unchanged by the last return.
                if (list2.Count > 2) {
                    return RemoveLastWord(list2) + " " + list[1].Trim();
                }
            }
            else if (list.Count == 1) {
                // Str ended the text. Example: "where a=1 and b=2" without "b=2" leaves "where a=1
                // and", which becomes "where a=1". Removing the only clause in "where a=1" leaves
                // just "where".
                var list3 = list[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                return RemoveLastWord(list3);
            }
            // Reached when the cases above do not apply; the text then comes back unchanged.
            return allStr;
        }

        /// <summary>
        /// Drops the last word only if it is exactly "and" or "or", case-sensitive. Last() throws
        /// on an empty list.
        /// </summary>
        private string RemoveLastWord(List<string> list) {
            // The list is changed in place before it is joined, so callers must not reuse the list
            // expecting its old contents.
            var lw = list.Last();
            if (lw == "and" || lw == "or") {
                list.RemoveAt(list.Count - 1);
            }
            return string.Join(" ", list);
        }

        /// <summary>
        /// Starts one background thread per block of 300 records. The total is the number after the
        /// '/' in the status label, so that label must contain a '/' followed by a number. Example:
        /// a total of 750 gives ceil(750/300) = 3 threads, for pages 0, 1 and 2.
        /// </summary>
        private void GetAllRecordsByThreads() {
            string totalStr = tsslStatInfo.Text.Split('/')[1];
            int limit_num = 300;
            int threadNum = (int)Math.Ceiling(double.Parse(totalStr) / (limit_num * 1.0));
            for (int i = 0; i < threadNum; i++) {
                // The loop index is copied into page, so each lambda keeps its own value. A C#
                // for-loop variable is shared across iterations, so without the copy the lambdas
                // could all see a later value of i.
                int page = i;
                var thread1 = new Thread(() => {
                    Forms.GetAllRecords(limit_num, page, tstbSearchCondition.Text);
                }) {
                    // Background threads do not keep the process alive, so these fetches stop when
                    // the application exits.
                    IsBackground = true
                };
                thread1.Start();
            }
        }

        public void Write(string path, string str) {
            // FileMode.Append creates the file if it is missing and positions at its end, so each
            // call adds one line after any existing content.
            var fs = new FileStream(path, FileMode.Append);
            var sw = new StreamWriter(fs);
            sw.WriteLine(str);
            // Closing the writer flushes the buffered line to the file; without it the line could
            // be lost.
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// After the width change, DoClosing is called with the list view. Manual field editing
        /// calls DoClosing the same way.
        /// </summary>
        private void listView1_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e) {
            Forms.ChangeColumnWidth(listView1, e);
            DoClosing(listView1);
        }

        private void listView1_MouseDown(object sender, MouseEventArgs e) {
            Forms.ListViewClick(listView1, e);
        }

        private void cmsiCopyCell_Click(object sender, EventArgs e) {
            Forms.CopyToClipBoard();
        }

        /// <summary>
        /// Each status menu handler passes only a field name ("cb_status" or "dl_status") and a
        /// fixed number to Forms.SetStatus, which applies it to the rows of listView1.
        /// </summary>
        private void tsmiCbStatus1_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "cb_status", 1);
        }

        private void tsmiCbStatus16_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "cb_status", 16);
        }

        private void tsmiCbStatus2_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "cb_status", 2);
        }

        private void tsmiCbStatus4_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "cb_status", 4);
        }

        private void cbStatus8_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "cb_status", 8);
        }

        private void tsmiDlStatus0_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "dl_status", 0);
        }

        private void tsmiDlStatus1_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "dl_status", 1);
        }

        private void tsmiDlStatus2_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "dl_status", 2);
        }

        private void tsmiDlStatus4_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "dl_status", 4);
        }

        private void tsmiDlStatus8_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "dl_status", 8);
        }

        private void tsmiDlStatus16_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "dl_status", 16);
        }

        private void tsmiCbStatus0_Click(object sender, EventArgs e) {
            Forms.SetStatus(listView1, "cb_status", 0);
        }

        private void tsmiBatchEdit_Click(object sender, EventArgs e) {
            Forms.StartEditClickFieldBatch(listView1);
        }

        private void tsmiUpdateSome_Click(object sender, EventArgs e) {
            Forms.UpdateSomeData(listView1);
        }

        /// <summary>
        /// The three paging handlers differ only in the number given to Forms.PageNext: -1 from the
        /// go button, 0 from next and -2 from previous. All of them pass the trimmed condition
        /// text.
        /// </summary>
        private void tsbPageGo_Click(object sender, EventArgs e) {
            GoToTypedPage();
        }

        private void GoToTypedPage() {
            Forms.PageNext(tstbSearchCondition.Text.Trim(), listView1, tsslStatInfo, tstbPageNumber, tslPageTotal, -1, tsslGetSource, tsslDoSource, tsslMessage);
        }

        private void tsbPageNext_Click(object sender, EventArgs e) {
            Forms.PageNext(tstbSearchCondition.Text.Trim(), listView1, tsslStatInfo, tstbPageNumber, tslPageTotal, 0, tsslGetSource, tsslDoSource, tsslMessage);
        }

        private void tsbPagePrev_Click(object sender, EventArgs e) {
            Forms.PageNext(tstbSearchCondition.Text.Trim(), listView1, tsslStatInfo, tstbPageNumber, tslPageTotal, -2, tsslGetSource, tsslDoSource, tsslMessage);
        }

        private void tsmiMenuFilePreset_Click(object sender, EventArgs e) {
            new frmConfig().ShowDialog();
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e) {
            Forms.ResortByColumn(listView1, e);
        }

        private void tssiSearchThisField_Click(object sender, EventArgs e) {
            // The tscbDlCbZr combo is reset to its first entry before SearchThisField builds a
            // condition with AddStyle.ANone.
            tscbDlCbZr.SelectedIndex = 0;
            Forms.SearchThisField(listView1, tstbSearchCondition, AddStyle.ANone, tscbfield, tstbcontent);
        }

        /// <summary>
        /// After the delete, the current page is searched again. Example: a page box holding "3"
        /// passes 2 to SearchPage. A box that does not parse leaves pagenum at 0 and passes -1.
        /// </summary>
        private void tsmiMenuDelete_Click(object sender, EventArgs e) {
            Forms.Delete(listView1);
            int pagenum = 0;
            int.TryParse(tstbPageNumber.Text, out pagenum);
            string where = tstbSearchCondition.Text;
            Forms.SearchPage(where, listView1, tsslStatInfo, tstbPageNumber, tslPageTotal, pagenum - 1, tsslGetSource, tsslDoSource, tsslMessage);
        }

        /// <summary>
        /// Each handler from here on passes one column name twice, as the field to edit and to
        /// SelectColumnIndex to find that column's index in listView1. A new field handler must use
        /// the same name in both places.
        /// </summary>
        private void tsmiOtherFieldAuthor1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "author1", Forms.SelectColumnIndex(listView1, "author1"));
        }

        private void tsmiOtherFieldEmail3_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "email3", Forms.SelectColumnIndex(listView1, "email3"));
        }

        private void tsmiOtherFieldAuthor2_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "author2", Forms.SelectColumnIndex(listView1, "author2"));
        }

        private void tsmiOtherFieldGui_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "gui", Forms.SelectColumnIndex(listView1, "gui"));
        }

        private void tsmiOtherFieldDocType_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "doc_type", Forms.SelectColumnIndex(listView1, "doc_type"));
        }

        private void tsmiOtherFieldTitle_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "title", Forms.SelectColumnIndex(listView1, "title"));
        }

        private void tsmiOtherFieldSubject_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "subject", Forms.SelectColumnIndex(listView1, "subject"));
        }

        private void tsmiOtherFieldDescription_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "description", Forms.SelectColumnIndex(listView1, "description"));
        }

        private void tsmiOtherFieldLocation_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "location", Forms.SelectColumnIndex(listView1, "location"));
        }

        private void tsmiOtherFieldEmail1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "email1", Forms.SelectColumnIndex(listView1, "email1"));
        }

        private void tsmiOtherFieldOrgan1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ1", Forms.SelectColumnIndex(listView1, "organ1"));
        }

        private void tsmiOtherFieldOrganName1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ_name1", Forms.SelectColumnIndex(listView1, "organ_name1"));
        }

        private void tsmiOtherFieldOrganId1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ_id1", Forms.SelectColumnIndex(listView1, "organ_id1"));
        }

        private void tsmiOtherFieldEmail2_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "email2", Forms.SelectColumnIndex(listView1, "email2"));
        }

        private void tsmiOtherFieldOrgan2_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ2", Forms.SelectColumnIndex(listView1, "organ2"));
        }

        private void tsmiOtherFieldOrganName2_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ_name2", Forms.SelectColumnIndex(listView1, "organ_name2"));
        }

        private void tsmiOtherFieldOrganId2_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ_id2", Forms.SelectColumnIndex(listView1, "organ_id2"));
        }

        private void tsmiOtherFieldAuthor3_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "author3", Forms.SelectColumnIndex(listView1, "author3"));
        }

        private void tsmiOtherFieldOrgan3_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ3", Forms.SelectColumnIndex(listView1, "organ3"));
        }

        private void tsmiOtherFieldOrganName3_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ_name3", Forms.SelectColumnIndex(listView1, "organ_name3"));
        }

        private void tsmiOtherFieldOrganId3_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organ_id3", Forms.SelectColumnIndex(listView1, "organ_id3"));
        }

        private void tsmiOtherFieldDbName1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "db_name1", Forms.SelectColumnIndex(listView1, "db_name1"));
        }

        private void tsmiOtherFieldCategory1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "category1", Forms.SelectColumnIndex(listView1, "category1"));
        }

        private void tsmiOtherFieldDbName2_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "db_name2", Forms.SelectColumnIndex(listView1, "db_name2"));
        }

        private void tsmiOtherFieldCategory2_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "category2", Forms.SelectColumnIndex(listView1, "category2"));
        }

        private void tsmiOtherFieldDbName3_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "db_name3", Forms.SelectColumnIndex(listView1, "db_name3"));
        }

        private void tsmiOtherFieldCategory3_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "category3", Forms.SelectColumnIndex(listView1, "category3"));
        }

        private void tsmiOtherFieldDbName4_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "db_name4", Forms.SelectColumnIndex(listView1, "db_name4"));
        }

        private void tsmiOtherFieldCategory4_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "category4", Forms.SelectColumnIndex(listView1, "category4"));
        }

        private void tsmiOtherFieldDbName5_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "db_name5", Forms.SelectColumnIndex(listView1, "db_name5"));
        }

        private void tsmiOtherFieldCategory5_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "category5", Forms.SelectColumnIndex(listView1, "category5"));
        }

        private void tsmiOtherFieldDbName6_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "db_name6", Forms.SelectColumnIndex(listView1, "db_name6"));
        }

        private void tsmiOtherFieldCategory6_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "category6", Forms.SelectColumnIndex(listView1, "category6"));
        }

        private void tsmiOtherFieldPublisherName_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "publisher_name", Forms.SelectColumnIndex(listView1, "publisher_name"));
        }

        private void tsmiOtherFieldPublisherId_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "publisher_id", Forms.SelectColumnIndex(listView1, "publisher_id"));
        }

        /// <summary>
        /// Uses the same pattern as the handlers around it for "publish_time".
        /// </summary>
        private void PublishTime_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "publish_time", Forms.SelectColumnIndex(listView1, "publish_time"));
        }

        private void tsmiOtherFieldYear_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "year", Forms.SelectColumnIndex(listView1, "year"));
        }

        private void tsmiOtherFieldMonth_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "month", Forms.SelectColumnIndex(listView1, "month"));
        }

        /// <summary>
        /// Edits the "identifier" field; both the edit and the column lookup use that name.
        /// </summary>
        private void tsmiOtherFieldIdentifier_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "identifier", Forms.SelectColumnIndex(listView1, "identifier"));
        }

        private void tsmiOtherFieldSeriesName_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "series_name", Forms.SelectColumnIndex(listView1, "series_name"));
        }

        private void tsmiOtherFieldSeriesId_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "series_id", Forms.SelectColumnIndex(listView1, "series_id"));
        }

        private void tsmiOtherFieldSpecialNo_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "special_no", Forms.SelectColumnIndex(listView1, "special_no"));
        }

        private void tsmiOtherFieldVol_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "vol", Forms.SelectColumnIndex(listView1, "vol"));
        }

        /// <summary>
        /// Edits "issue" in the same way as the other field handlers.
        /// </summary>
        private void Issue_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "issue", Forms.SelectColumnIndex(listView1, "issue"));
        }

        private void tsmiOtherFieldSponsor_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "sponsor", Forms.SelectColumnIndex(listView1, "sponsor"));
        }

        private void tsmiOtherFieldMeetingName_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "meeting_name", Forms.SelectColumnIndex(listView1, "meeting_name"));
        }

        private void tsmiOtherFieldMeetingId_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "meeting_id", Forms.SelectColumnIndex(listView1, "meeting_id"));
        }

        private void tsmiOtherFieldEncrypted_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "encrypted", Forms.SelectColumnIndex(listView1, "encrypted"));
        }

        private void tsmiOtherFieldMirrorQuality_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "mirror_quality", Forms.SelectColumnIndex(listView1, "mirror_quality"));
        }

        private void tsmiOtherFieldNeedRepair_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "need_repair", Forms.SelectColumnIndex(listView1, "need_repair"));
        }

        private void tsmiOtherFieldIsImg_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "is_img", Forms.SelectColumnIndex(listView1, "is_img"));
        }

        private void tsmiOtherFieldSource_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "source", Forms.SelectColumnIndex(listView1, "source"));
        }

        private void tsmiOtherFieldRefPage_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "ref_page", Forms.SelectColumnIndex(listView1, "ref_page"));
        }

        private void tsmiOtherFieldRefDomain_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "ref_domain", Forms.SelectColumnIndex(listView1, "ref_domain"));
        }

        private void tsmiOtherFieldOrganization_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "organization", Forms.SelectColumnIndex(listView1, "organization"));
        }

        private void tsmiOtherFieldFileName_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "file_name", Forms.SelectColumnIndex(listView1, "file_name"));
        }

        private void tsmiOtherFieldFileType_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "file_type", Forms.SelectColumnIndex(listView1, "file_type"));
        }

        private void tsmiOtherFieldFileMd5_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "file_md5", Forms.SelectColumnIndex(listView1, "file_md5"));
        }

        private void tsmiOtherFieldFileOriginName_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "file_origin_name", Forms.SelectColumnIndex(listView1, "file_origin_name"));
        }

        private void tsmiOtherFieldLocalPath_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "local_path", Forms.SelectColumnIndex(listView1, "local_path"));
        }

        /// <summary>
        /// This menu item edits "cb_user".
        /// </summary>
        private void toolStripMenuItem74_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "cb_user", Forms.SelectColumnIndex(listView1, "cb_user"));
        }

        private void tsmiOtherFieldCbTime_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "cb_time", Forms.SelectColumnIndex(listView1, "cb_time"));
        }

        /// <summary>
        /// Unlike the cb_status menu items above, which set fixed numbers, this handler opens the
        /// batch field edit for "cb_status".
        /// </summary>
        private void tsmiOtherFieldCbStatus_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "cb_status", Forms.SelectColumnIndex(listView1, "cb_status"));
        }

        private void tsmiOtherFieldCbComment_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "cb_comment", Forms.SelectColumnIndex(listView1, "cb_comment"));
        }

        /// <summary>
        /// Opens the batch field edit for "dl_status"; the dl_status menu items above set fixed
        /// numbers instead.
        /// </summary>
        private void tsmiOtherFieldDlStatus_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "dl_status", Forms.SelectColumnIndex(listView1, "dl_status"));
        }

        private void tsmiOtherFieldXkCn_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "xk_cn", Forms.SelectColumnIndex(listView1, "xk_cn"));
        }

        private void tsmiOtherFieldXkEn_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "xk_en", Forms.SelectColumnIndex(listView1, "xk_en"));
        }

        private void tsmiOtherFieldDegree_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "degree", Forms.SelectColumnIndex(listView1, "degree"));
        }

        private void tsmiOtherFieldTutor_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "tutor", Forms.SelectColumnIndex(listView1, "tutor"));
        }

        private void tsmiOtherFieldMajor_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "major", Forms.SelectColumnIndex(listView1, "major"));
        }

        private void tsmiOtherFieldSchoolName1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "school_name1", Forms.SelectColumnIndex(listView1, "school_name1"));
        }

        private void tsmiOtherFieldSchoolId1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "school_id1", Forms.SelectColumnIndex(listView1, "school_id1"));
        }

        private void tsmiOtherFieldDepartment1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "department1", Forms.SelectColumnIndex(listView1, "department1"));
        }

        private void tsmiOtherFieldCountryName1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "country_name1", Forms.SelectColumnIndex(listView1, "country_name1"));
        }

        private void tsmiOtherFieldCountryCode1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "country_code1", Forms.SelectColumnIndex(listView1, "country_code1"));
        }

        private void tsmiOtherFieldStateName1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "state_name1", Forms.SelectColumnIndex(listView1, "state_name1"));
        }

        /// <summary>
        /// The last field handler edits "state_code1" through the same column-name lookup as the
        /// others.
        /// </summary>
        private void tsmiOtherFieldStateCode1_Click(object sender, EventArgs e) {
            Forms.StartEditFieldBatch(listView1, "state_code1", Forms.SelectColumnIndex(listView1, "state_code1"));
        }
    }
}
