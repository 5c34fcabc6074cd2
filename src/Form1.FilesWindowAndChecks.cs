/*
 * Menu, keyboard and mouse handlers for the main form, most of which forward listView1, the table
 * combo box and status labels to static helpers on Forms. Shared state lives in vars: the current
 * table, the virtual-mode item cache, login and saved settings. Two search fragments are kept in
 * oldSecond_1Str and oldSecond_2Str, and ShowSql gets each old fragment with its new one. Closing
 * by the user only hides the window; the exit item saves column layout and settings through
 * DoClosing, then ends the process. Checksum and aria jobs run on background threads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CbManager7.Define;
using CbManager7.Models;
using CbManager7.Handlers;
using System.Threading;
using Newtonsoft.Json;

namespace CbManager7
{
    public partial class Form1 : Form
    {
        private void tsmiOtherFieldSchoolName2_Click(object sender, EventArgs e)
        {
            // Each handler in this run passes one field name twice: as the field to edit and to
            // look up its column in listView1. The handlers differ only in that name.
            Forms.StartEditFieldBatch(listView1, "school_name2", Forms.SelectColumnIndex(listView1, "school_name2"));
        }

        private void tsmiOtherFieldSchoolId2_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "school_id2", Forms.SelectColumnIndex(listView1, "school_id2"));
        }

        private void tsmiOtherFieldDepartment2_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "department2", Forms.SelectColumnIndex(listView1, "department2"));
        }

        private void tsmiOtherFieldCountryName2_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "country_name2", Forms.SelectColumnIndex(listView1, "country_name2"));
        }

        private void tsmiOtherFieldCountryCode2_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "country_code2", Forms.SelectColumnIndex(listView1, "country_code2"));
        }

        private void tsmiOtherFieldStateName2_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "state_name2", Forms.SelectColumnIndex(listView1, "state_name2"));
        }

        private void tsmiOtherFieldStateCode2_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "state_code2", Forms.SelectColumnIndex(listView1, "state_code2"));
        }

        private void tsmiOtherFieldSchoolName3_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "school_name3", Forms.SelectColumnIndex(listView1, "school_name3"));
        }

        private void tsmiOtherFieldSchoolId3_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "school_id3", Forms.SelectColumnIndex(listView1, "school_id3"));
        }

        private void tsmiOtherFieldDepartment3_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "department3", Forms.SelectColumnIndex(listView1, "department3"));
        }

        private void tsmiOtherFieldCountryName3_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "country_name3", Forms.SelectColumnIndex(listView1, "country_name3"));
        }

        private void tsmiOtherFieldCountryCode3_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "country_code3", Forms.SelectColumnIndex(listView1, "country_code3"));
        }

        private void tsmiOtherFieldStateName3_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "state_name3", Forms.SelectColumnIndex(listView1, "state_name3"));
        }

        private void tsmiOtherFieldStateCode3_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "state_code3", Forms.SelectColumnIndex(listView1, "state_code3"));
        }

        #region//打开文件
        private void 打开文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The boolean passed to Forms.Open is the only difference from the next handler. The
            // double-click handler further down also passes true.
            Forms.Open(listView1, tsslMessage, true);
        }

        private void 打开所在文件夹ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.Open(listView1, tsslMessage, false);
        }

        private void 生成链接文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from building or opening the links is shown as a message box, so
                // the form stays usable.
                Forms.OpenLinks(listView1, cbMyTables, "chrome.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion//打开文件

        #region//listview
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This count covers normal selection changes; ranges selected in virtual mode are
            // counted by VirtualItemsSelectionRangeChanged.
            tsslMessage.Text = "选中：" + listView1.SelectedIndices.Count;
        }

        private void andToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.SearchThisField(listView1, tstbSearchCondition, AddStyle.AAdd, tscbfield, tstbcontent);
        }

        private void orToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.SearchThisField(listView1, tstbSearchCondition, AddStyle.AOr, tscbfield, tstbcontent);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is cancelled and turned into hiding. Other close
            // reasons, such as shutdown, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                // The floating window's visibility follows the shared FrmTopmost.isShow flag, so
                // it shows only if it was switched on.
                myTopMost.Visible = FrmTopmost.isShow;
                this.Hide();
            }
        }

        /// <summary>
        /// Saves each column's header text and width, in column order, together with
        /// vars.ipNamePwdList and vars.PageSize. These go into one EndSave object, and its JSON is
        /// written to vars.endSavePath. The exit handler calls this before disposing the form,
        /// while listView1 still has its columns.
        /// </summary>
        public static void DoClosing(ListView lv)
        {
            List<columns> l = new List<columns>();
            foreach (var r in lv.Columns)
            {
                var o = ((ColumnHeader)r);
                columns c = new columns { columnName = o.Text, columnWidth = o.Width };
                l.Add(c);
            }
            var es = new EndSave();
            es.columnNameWidth = l;
            es.ipNamePwdList = vars.ipNamePwdList;
            es.pageSize = vars.PageSize;
            String strJson = JsonConvert.SerializeObject(es);
            Forms.CreateTxt(vars.endSavePath, strJson);
        }
        #endregion//listview

        #region//打开表格
        private void cbMyTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            Forms.ChangeTable(cbMyTables, listView1);
        }
        #endregion//打开表格
        private void tstbSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key runs the search; other keys pass through.
            if (e.KeyCode == Keys.Return)
                RunSearch();
        }
        private void tstbPageNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                GoToTypedPage();
        }
        //修改ext
        private void 修改文件后缀ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Suffix s = new Suffix();
            // The callback must be set before the modal ShowDialog call, because the dialog hands
            // the chosen suffix back through it to GetSuffix.
            s.getSuffixCallback = GetSuffix;
            s.ShowDialog();
        }

        private void GetSuffix(string name)
        {
            // Applies the name from the Suffix dialog to listView1 through Forms.AlterSuffix.
            Forms.AlterSuffix(name, listView1);
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Forms.Open(listView1, tsslMessage, true);
        }

        private void 多开1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts another copy of this program from the startup folder (Path.Combine, so that
            // Mono also finds the program's folder, and its assemblies, from the path).
            System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "CbManager7.exe"));

        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // Left and Right page through results with the same arguments, except for the offset:
            // -2 for Left and 0 for Right.
            if (e.KeyCode == Keys.Left)
            {
                Forms.PageNext(
                    tstbSearchCondition.Text.Trim(),
                    listView1,
                    tsslStatInfo,
                    tstbPageNumber,
                    tslPageTotal,
                    -2,
                    tsslGetSource,
                    tsslDoSource,
                    tsslMessage
                    );
            }
            else if (e.KeyCode == Keys.Right)
            {
                Forms.PageNext(
                    tstbSearchCondition.Text.Trim(),
                    listView1,
                    tsslStatInfo,
                    tstbPageNumber,
                    tslPageTotal,
                    0,
                    tsslGetSource,
                    tsslDoSource,
                    tsslMessage
                    );
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.P)
            {
                if (DialogResult.OK == new frmRemoteIp().ShowDialog())
                {
                    MessageBox.Show("修改成功");
                }
            }

        }

        /// <summary>
        /// Replaces the whole condition with "where ". Trimmed and lowercased this is "where", so
        /// TextChanged below resets the second-search controls.
        /// </summary>
        private void tstbSearchCondition_DoubleClick(object sender, EventArgs e)
        {
            ((ToolStripTextBox)sender).Text = "where ";
        }

        /// <summary>
        /// Serves rows in virtual mode from the vars.lvilist cache, indexed by the row the list
        /// view asks for. ItemIndex must be below the cache's Count. When the cache is null or
        /// empty, it returns without setting e.Item.
        /// </summary>
        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (vars.lvilist == null || vars.lvilist.Count == 0) return;

            e.Item = vars.lvilist[e.ItemIndex];
            // After the row whose index equals vars.TotalCount is served, the cache is replaced
            // with an empty list. Later requests then hit the early return above. Example: with
            // TotalCount 50, serving row 50 empties the cache.
            if (e.ItemIndex == vars.TotalCount)
                vars.lvilist = new List<ListViewItem>();

        }

        private void listView1_VirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
        {
            // The range is inclusive at both ends: StartIndex 3 and EndIndex 7 give 5.
            var i = (e.EndIndex - e.StartIndex + 1);
            tsslMessage.Text = "选中：" + i;
        }

        private void iEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.OpenLinks(listView1, cbMyTables, "iexplore.exe");
        }

        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Cleared first, so a right-click on empty space or with nothing selected leaves
                // rightClickValue empty.
                rightClickValue = "";
                // MousePosition is in screen coordinates; PointToClient converts it so the hit
                // tests and the menu position use listView1's own coordinates.
                var p = listView1.PointToClient(Control.MousePosition);
                if (listView1.SelectedIndices.Count > 0)
                {
                    var o = listView1.GetItemAt(p.X, p.Y);
                    var si = o == null ? null : o.GetSubItemAt(p.X, p.Y);
                    if (si != null)
                        rightClickValue = si.Text;
                }
                // The context menu opens at the pointer whether or not a cell value was captured.
                cms1.Show(listView1, p);
            }
        }

        private void 下ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SecondSelect();
        }

        private void SecondSelect(bool bSet = true)
        {
            string tmp = "";
            // A fragment is built only when neither tscbfield nor tscbcondition is on index 0;
            // otherwise the fragment is empty.
            if (tscbfield.SelectedIndex != 0 && tscbcondition.SelectedIndex != 0)
                tmp = Forms.SearchSub(listView1, tscbfield, tscbcondition, tstbcontent, tslbmsg, bSet);
            // ShowSql receives the previous fragment and the new one. oldSecond_1Str must
            // therefore be passed before it is overwritten on the next line.
            ShowSql(oldSecond_1Str, tmp);
            oldSecond_1Str = tmp;
        }

        private void tscbfield_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Field and condition changes here pass false for bSet. Content changes and the _1
            // handlers pass true.
            SecondSelect(false);
        }

        private void tscbcondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            SecondSelect(false);
        }

        private void tstbcontent_TextChanged(object sender, EventArgs e)
        {
            SecondSelect(true);
        }

        private void tstbSearchCondition_TextChanged(object sender, EventArgs e)
        {
            var tmp = tstbSearchCondition.Text.Trim().ToLower();
            // An empty condition, or one that is only "where" in any case, resets the
            // second-search controls.
            if (tmp == "where" || tmp == "")
            {
                SetSecondSearchSelected();
            }
        }

        private void SetSecondSearchSelected()
        {
            // With tscbfield on index 0, SecondSelect builds an empty fragment until a field is
            // chosen again.
            tscbfield.SelectedIndex = 0;
            tscbcondition.SelectedIndex = 1;
            tstbcontent.Text = "";
            tscbDlCbZr.SelectedIndex = 0;
        }
        //下载采集资源状态
        private void tscbDlCbZr_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tmp = "";
            if (tscbDlCbZr.SelectedIndex != 0)
            {
                // Keeps the first 9 characters of the item text, trims them and splits on ':'. The
                // item text must be at least 9 characters long. The part before ':' must be dl, zr
                // or cb, or the dictionary lookup throws.
                var dlcb = tscbDlCbZr.SelectedItem.ToString().Substring(0, 9).Trim().Split(':');
                var dic = new Dictionary<string, string>()
                { 
                    {"dl","dl_status"},
                    {"zr","zr_status"},
                    {"cb","cb_status"}
                };
                // Example: "dl:0;null" splits into "dl" and "0;null". The second part contains
                // "null", so the part before ';' gives "process_json->'$.dl_status' = 0 or
                // process_json->'$.dl_status' is null".
                if (dlcb[1].Contains("null"))
                    tmp = string.Format("process_json->'$.{0}' = {1} or process_json->'$.{0}' is null", dic[dlcb[0]], dlcb[1].Split(';')[0]);
                else
                    tmp = string.Format("process_json->'$.{0}' = {1}", dic[dlcb[0]], dlcb[1]);
            }
            // Index 0 gives an empty fragment. As with the other fragment, the old value is handed
            // to ShowSql before oldSecond_2Str is replaced.
            ShowSql(oldSecond_2Str, tmp);
            oldSecond_2Str = tmp;
        }

        private void tscbcondition_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            SecondSelect();
        }

        private void tscbfield_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            SecondSelect();
        }

        private void 包名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "group_code", Forms.SelectColumnIndex(listView1, "group_code"));
        }

        private void 采集备注ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Forms.StartEditFieldBatch(listView1, "cb_comment", Forms.SelectColumnIndex(listView1, "cb_comment"));
        }

        public void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DoClosing must run before Dispose, because it reads listView1's columns.
            // Environment.Exit then ends the process directly instead of closing the form, which
            // the FormClosing handler would cancel.
            DoClosing(listView1);
            this.Dispose();
            Environment.Exit(0);
        }


        private void 显示主界面ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
            // Always restores to Normal, unlike RestoreWindow, which goes back to the last
            // non-minimized state.
            this.WindowState = FormWindowState.Normal;
            this.Focus();
        }
        public void RestoreWindow()
        {
            this.Show();
            // fwsPrevious holds the last state recorded by Form1_SizeChanged. That is Normal or
            // Maximized, so a window maximized before hiding comes back maximized.
            this.WindowState = fwsPrevious;
            this.Activate();
        }

        //窗体大小改变
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing does not update fwsPrevious; it only shows or hides the floating window
            // according to FrmTopmost.isShow.
            if (WindowState == FormWindowState.Minimized)
            {
                myTopMost.Visible = FrmTopmost.isShow;
            }
            else if (WindowState != fwsPrevious)
            {
                // This branch is reached only when the state is not Minimized, so fwsPrevious
                // never stores Minimized here.
                fwsPrevious = WindowState;
            }
        }

        private void 显示悬浮窗ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set as well as the visibility, so later hide and minimize steps keep the
            // floating window shown.
            FrmTopmost.isShow = true;
            myTopMost.Visible = FrmTopmost.isShow;
        }

        private void 规整title根据source规整titleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.SetValue(listView1);
        }

        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing when no table is selected, leaving the clipboard unchanged.
            if (cbMyTables.SelectedItem == null) return;
            string tableName = cbMyTables.SelectedItem.ToString();
            Clipboard.SetData(DataFormats.StringFormat, tableName);
        }

        private void tsmZr1_Click(object sender, EventArgs e)
        {
            // The zr_status handlers differ only in the literal value they write to the selected
            // rows: 1, 2, 4, 8 or 32.
            Forms.SetStatus(listView1, "zr_status", 1);
        }

        private void tsmZr2_Click(object sender, EventArgs e)
        {
            Forms.SetStatus(listView1, "zr_status", 2);
        }

        private void tsmZr4_Click(object sender, EventArgs e)
        {
            Forms.SetStatus(listView1, "zr_status", 4);
        }

        private void tsmZr8_Click(object sender, EventArgs e)
        {
            Forms.SetStatus(listView1, "zr_status", 8);
        }

        private void tsmZr32_Click(object sender, EventArgs e)
        {
            Forms.SetStatus(listView1, "zr_status", 32);
        }
        //cbMyTables交换cb
        private void cbMyTables_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu position is in toolStrip1's coordinates, built from the combo box's
                // width and height, not from its location.
                this.cmsTableName.Show(this.toolStrip1, new Point(this.cbMyTables.Width, this.cbMyTables.Height));
            }
        }
        //刊名刊号检查
        private void 刊名刊号检查ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Requires a logged-in user and a non-blank current table, and shows a message for
            // whichever is missing.
            if (vars.user != null)
            {
                if (!string.IsNullOrWhiteSpace(vars.CurrentTable))
                {
                    frmCheckSeriesname_Specialno frm = null;
                    FormCollection fc = Application.OpenForms;

                    // Reuses an open form matched by Name; if several match, the last one found is
                    // used. A reused form keeps its own table, because only a new form is built
                    // from vars.CurrentTable.
                    foreach (Form item in fc)
                    {
                        if (item.Name == "frmCheckSeriesname_Specialno")
                        {
                            frm = item as frmCheckSeriesname_Specialno;
                        }
                    }
                    if (frm == null) frm = new frmCheckSeriesname_Specialno(vars.CurrentTable);
                    frm.Show();
                    // Restoring to Normal and activating brings back a reused form that was
                    // minimized or behind other windows.
                    frm.WindowState = FormWindowState.Normal;
                    frm.Activate();
                }
                else MessageBox.Show("未选择表");
            }
            else MessageBox.Show("未登录");
        }

        private void 多个ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the checksum check on a background thread so the form keeps responding.
            // IsBackground stops the thread from keeping the process alive at exit. AllOrSelect is
            // false here and true in the whole-table handler below.
            new System.Threading.Thread(new ParameterizedThreadStart((x) =>
            {
                var cfile = new CheckFilemd5 { table = vars.CurrentTable, AllOrSelect = false, listView = listView1 };
                Forms.CheckFilemd5(tsslMessage, cfile, listView1);
            })) { IsBackground = true }.Start();
        }

        private void 整表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new System.Threading.Thread(new ParameterizedThreadStart((x) =>
            {
                var cfile = new CheckFilemd5 { table = vars.CurrentTable, AllOrSelect = true, listView = listView1 };
                Forms.CheckFilemd5(tsslMessage, cfile, listView1);
            })) { IsBackground = true }.Start();
        }

        private void aria2下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new System.Threading.Thread(() =>
            {
                // The menu item stays disabled while the download runs, so it cannot be started
                // twice from the menu. The catch shows errors and lets execution reach the
                // re-enable step.
                aria2下载ToolStripMenuItem.Enabled = false;
                try
                {
                    Forms.AriaDownload(listView1, "id", "source", "file_name", "aria_id");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                aria2下载ToolStripMenuItem.Enabled = true;
            })
            { IsBackground = true }.Start();
        }

        private void aria下载状况检查ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new System.Threading.Thread(() =>
            {
                // Disabled during the check and enabled again once Forms.AriaCheck returns.
                aria下载状况检查ToolStripMenuItem.Enabled = false;
                Forms.AriaCheck(listView1, "id", "file_name", "aria_id");
                aria下载状况检查ToolStripMenuItem.Enabled = true;
            })
            { IsBackground = true }.Start();
        }

        private void 打开下载地址ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new System.Threading.Thread(() =>
            {
                // Opened on a background thread so the call does not hold up the form.
                Forms.OpenAriaDir();
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer. The base
            // class then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
