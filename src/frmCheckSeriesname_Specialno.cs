/*
 * A window that lists, for each series name and special number group of a table, the record count,
 * a check mark and advice. Loading hands the work to a pool thread, which queries the groups and
 * asks Forms.GetResultAndAdvise about each one. Every finished row is posted back to the UI thread
 * through Post, and the title is updated with progress or a failure note.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using CbManager7.Define;
using CbManager7.Handlers;

namespace CbManager7
{
    /// <summary>
    /// 刊名刊号检查：按 series_name、special_no 分组列出表中的记录数和检查结果、建议
    /// </summary>
    public class frmCheckSeriesname_Specialno : Form
    {
        private string table;
        private ListView listView1;
        private Label label1;

        public frmCheckSeriesname_Specialno(string table)
        {
            this.table = table;
            InitializeComponent();
            this.Text = "刊名刊号检查 - " + table;
            label1.Text = vars.checkSeriesname_SpecialnoStr;
            listView1.ListViewItemSorter = new ListViewColumnSorter();
            listView1.ColumnClick += new ColumnClickEventHandler(ListViewHelper.listView_columnClick);
        }

        private void frmCheckSeriesname_Specialno_Load(object sender, EventArgs e)
        {
            // 每组都要请求刊名服务，放到后台线程，结果逐行加到列表
            Task.Run(() =>
            {
                var list = Forms.GetSeriesname_Specialno_Count(table);
                if (list == null)
                {
                    Post(() => this.Text = "刊名刊号检查 - " + table + "（数据查询失败）");
                    return;
                }
                int i = 0;
                foreach (var ssc in list)
                {
                    string mark;
                    string advise = Forms.GetResultAndAdvise(ssc, out mark);
                    // A special number the regex rejects, with null counted as empty, gets a ★
                    // before the mark.
                    if (!vars.specialnoReg.IsMatch(ssc.specialNo ?? ""))
                        mark = "★" + mark;
                    // Line breaks in the advice become ； so the advice fits in one cell.
                    var item = new ListViewItem(new string[] {
                        ssc.seriesName, ssc.specialNo, ssc.count.ToString(), mark,
                        (advise ?? "").Replace("\r\n", "；").Replace("\n", "；") });
                    i++;
                    // n copies i so that each posted closure shows its own count; with 7 groups,
                    // the third row shows (3/7) rather than the final value of i.
                    int n = i;
                    Post(() =>
                    {
                        listView1.Items.Add(item);
                        this.Text = "刊名刊号检查 - " + table + "（" + n + "/" + list.Count + "）";
                    });
                }
            });
        }

        private void Post(Action a)
        {
            if (!this.IsDisposed && this.IsHandleCreated)
            {
                // BeginInvoke can still throw if the handle goes away between the check and the
                // call, for example while the form closes. That row is then dropped.
                try { this.BeginInvoke(a); } catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// listView1 is added before label1, so the label docks at the top first and the list fills
        /// the rest of the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new ListView();
            this.label1 = new Label();
            this.SuspendLayout();
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.View = View.Details;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Columns.Add("seriesName", 260);
            this.listView1.Columns.Add("specialNo", 220);
            this.listView1.Columns.Add("count", 60);
            this.listView1.Columns.Add("结果", 50);
            this.listView1.Columns.Add("建议", 400);
            this.label1.Dock = DockStyle.Top;
            this.label1.AutoSize = true;
            this.label1.Padding = new Padding(4);
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmCheckSeriesname_Specialno";
            this.Load += new EventHandler(this.frmCheckSeriesname_Specialno_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
