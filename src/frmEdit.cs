/*
 * A dialog that sets one field to the same value on several records. It opens with the current
 * value of the first selected record and sends the change through Forms.ExecuteReplaceField. Only
 * when that reports no errors does it update the visible list cells and close with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CbManager7.Define;
using CbManager7.Handlers;
using CbManager7.Models;

namespace CbManager7
{
    /// <summary>
    /// 批量修改所选记录的一个字段。
    /// </summary>
    public class frmEdit : Form
    {
        private ListView lv;
        private List<int> ids;
        private Field field;
        private List<int> lvids;
        /// <summary>
        /// index is the field's column in lv, or negative when the field has no column there; lvids
        /// holds row indices into lv.
        /// </summary>
        private int index;

        private Label lbField;
        private TextBox tbValue;
        private Button btnOk;
        private Button btnCancel;

        public frmEdit(ListView lv, List<int> ids, Field field, List<int> lvids, int index)
        {
            this.lv = lv;
            this.ids = ids;
            this.field = field;
            this.lvids = lvids;
            this.index = index;
            InitializeComponent();

            lbField.Text = "字段：" + field.name + "（" + ids.Count + "条记录）";
            // ids and lvids must be non-empty, because the first entry of each is read here.
            // Without a column, the value comes from vars.Records, matched on id as text.
            if (index >= 0)
            {
                tbValue.Text = lv.Items[lvids[0]].SubItems[index].Text;
            }
            else
            {
                var r = vars.Records.FirstOrDefault(x => x.getValueString("id") == ids[0].ToString());
                if (r != null)
                    tbValue.Text = r.getValueString(field.name);
            }
        }

        private void InitializeComponent()
        {
            this.lbField = new Label() { Left = 15, Top = 15, Width = 420 };
            this.tbValue = new TextBox() { Left = 15, Top = 40, Width = 420 };
            this.btnOk = new Button() { Text = "确定", Left = 255, Top = 75, Width = 80 };
            this.btnCancel = new Button() { Text = "取消", Left = 355, Top = 75, Width = 80, DialogResult = DialogResult.Cancel };
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.Controls.AddRange(new Control[] { lbField, tbValue, btnOk, btnCancel });
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 115);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量修改";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string value = tbValue.Text;
            List<ExecuteResult> result;
            // Grouped fields are sent by group name, real field name and array position; plain
            // fields pass an empty real name and position -1.
            if (!string.IsNullOrEmpty(field.fieldGroupName))
                result = Forms.ExecuteReplaceField(ids, field.fieldGroupName, field.GetRealFieldName(), field.arrayPos, value);
            else
                result = Forms.ExecuteReplaceField(ids, field.name, "", -1, value);

            // A null result and a non-empty error list both mean failure, each error showing as
            // its id and message on its own line. The dialog stays open so the value can be
            // changed and tried again.
            if (result == null || result.Count > 0)
            {
                string msg = result == null ? "" : string.Join("\r\n", result.Select(x => x.id + " " + x.message));
                MessageBox.Show("修改失败\r\n" + msg, "批量修改");
                return;
            }
            // A field without a column has no cell to update.
            if (index >= 0)
                Forms.AlterFieldValue(lv, lvids, index, value);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
