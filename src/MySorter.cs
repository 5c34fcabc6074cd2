/*
 * Compares ListViewItems by the column in ColumnIndex, starting in descending order on column 0.
 * Column 0 is compared as integers and every other column as text. SortOrder.None or an index
 * beyond x's subitems returns 0, which leaves the pair unordered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;

namespace CbManager7
{
    /// <summary>
    /// 自定义listView排序类
    /// </summary>
    public class MySorter : IComparer<ListViewItem>
    {
        public SortOrder SortOrder = SortOrder.Descending;
        public int ColumnIndex = 0;
        public int Compare(ListViewItem x, ListViewItem y)
        {
            // Only x's subitem count is checked, so y must have at least as many subitems as x.
            if (SortOrder == SortOrder.Ascending && ColumnIndex > 0 && ColumnIndex < x.SubItems.Count)
            {
                string a1 = x.SubItems[ColumnIndex].Text;
                string b1 = y.SubItems[ColumnIndex].Text;
                // Text comparison is character by character, so "10" sorts before "9" in these
                // columns.
                return a1.CompareTo(b1);
            }
            else if (SortOrder == SortOrder.Descending && ColumnIndex > 0 && ColumnIndex < x.SubItems.Count)
            {
                string a1 = x.SubItems[ColumnIndex].Text;
                string b1 = y.SubItems[ColumnIndex].Text;
                // The operands are swapped to give descending order.
                return b1.CompareTo(a1);
            }
            else if (SortOrder == SortOrder.Ascending && ColumnIndex == 0 && ColumnIndex < x.SubItems.Count)
            {
                //因为编号是int型的，如果也以字符串比较，那么当数据到达10条时，顺序就会乱。如果是int型的原本是0-9,10，就会变成0,1,10-19这样的
                int a1 = int.Parse(x.SubItems[ColumnIndex].Text);
                // Both texts must parse as int; int.Parse throws on empty or non-numeric text.
                int b1 = int.Parse(y.SubItems[ColumnIndex].Text);
                return a1.CompareTo(b1);
            }
            else if (SortOrder == SortOrder.Descending && ColumnIndex == 0 && ColumnIndex < x.SubItems.Count)
            {
                int a1 = int.Parse(x.SubItems[ColumnIndex].Text);
                int b1 = int.Parse(y.SubItems[ColumnIndex].Text);
                return b1.CompareTo(a1);
            }
            return 0;
        }
    }
}
