/*
 * A dialog with one check box per entry of vars.fields, pre-checked from showable. OK copies the
 * checks back by position and sets FieldShowType to manual.
 */
using System;
using System.Windows.Forms;
using CbManager7.Define;

namespace CbManager7
{
    /// <summary>
    /// 手动选择要显示的字段。
    /// </summary>
    public class frmFields : Form
    {
        private CheckedListBox clbFields;
        private Button btnOk;
        private Button btnCancel;

        public frmFields()
        {
            InitializeComponent();
            foreach (var f in vars.fields)
                clbFields.Items.Add(f.name, f.showable);
        }

        private void InitializeComponent()
        {
            this.clbFields = new CheckedListBox() { Left = 10, Top = 10, Width = 300, Height = 420, CheckOnClick = true, MultiColumn = false };
            this.btnOk = new Button() { Text = "确定", Left = 130, Top = 440, Width = 80 };
            this.btnCancel = new Button() { Text = "取消", Left = 230, Top = 440, Width = 80, DialogResult = DialogResult.Cancel };
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.Controls.AddRange(new Control[] { clbFields, btnOk, btnCancel });
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 475);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "显示字段";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Item i stands for vars.fields[i] because both were filled in the same order;
            // bounding by both counts stops an index past either end.
            for (int i = 0; i < vars.fields.Count && i < clbFields.Items.Count; i++)
                vars.fields[i].showable = clbFields.GetItemChecked(i);
            vars.FieldShowType = "manual";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
