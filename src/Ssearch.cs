/*
 * Groups five toolbar controls: the tbSql and tbNumber text boxes, the lv ListView, and the
 * tsslTotal and tslPageTotal labels. The five-argument constructor fills them in that parameter
 * order, while the empty constructor leaves them all null.
 */
using System.Windows.Forms;

namespace CbManager7
{
    class Ssearch
    {
        public Ssearch()
        {
        }
        public Ssearch(ToolStripTextBox ts, ListView li, ToolStripStatusLabel tssl, ToolStripTextBox tn, ToolStripLabel tt)
        {
            tbSql = ts;
            lv = li;
            tsslTotal = tssl;
            tbNumber = tn;
            tslPageTotal = tt;
        }

        public ToolStripTextBox tbSql { get; set; }
        public ListView lv { get; set; }
        public ToolStripStatusLabel tsslTotal { get; set; }
        public ToolStripTextBox tbNumber { get; set; }
        public ToolStripLabel tslPageTotal { get; set; }
    }
}
