/*
 * Handles a ListView column-header click by updating the ListViewColumnSorter installed as the
 * list's ListViewItemSorter, then re-sorting. Clicking the current sort column flips its order;
 * clicking any other column makes it the sort column in ascending order.
 */
using System;
using System.Windows.Forms;

namespace CbManager7
{
    class ListViewHelper
    {
        public ListViewHelper()
        {
        }
        /// <summary>
        /// 排序单击列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void listView_columnClick(Object sender, ColumnClickEventArgs e)
        {
            // sender must be a ListView whose ListViewItemSorter is a ListViewColumnSorter, since
            // every step below casts to it. On the current column only Ascending flips to
            // Descending, so None also becomes Ascending.
            ListView mListView = sender as ListView;
            // The cursor becomes a hand on every header click and isn't restored here.
            mListView.Cursor = Cursors.Hand;
            //检查点击的列是不是现在的排序列，点击的列就是增加或修改过的列
            if (e.Column == ((ListViewColumnSorter)mListView.ListViewItemSorter).sortColumn)
            {
                //重新设置此列的排序方法
                if (((ListViewColumnSorter)mListView.ListViewItemSorter).order == SortOrder.Ascending)
                    ((ListViewColumnSorter)mListView.ListViewItemSorter).order = SortOrder.Descending;
                else
                    ((ListViewColumnSorter)mListView.ListViewItemSorter).order = SortOrder.Ascending;
            }
            else
            {
                //设置此列的排序方法为：升序
                ((ListViewColumnSorter)mListView.ListViewItemSorter).sortColumn = e.Column;
                ((ListViewColumnSorter)mListView.ListViewItemSorter).order = SortOrder.Ascending;
            }
            //排序
            mListView.Sort();
        }
    }
}
