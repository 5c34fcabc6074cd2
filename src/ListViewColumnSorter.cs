using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace CbManager7
{
    /// <summary>
    /// 实现 ListView 控件的列排序功能。
    /// </summary>
    class ListViewColumnSorter : IComparer
    {
        //按哪一列进行排序
        private int columnToSort;
        //升序还是降序的标示

        private SortOrder orderOfSort;

        //物件控制

        private CaseInsensitiveComparer objectCompare;

        //构造函数。表示默认情况下按第 0 列排序，且排序方式为不排序。

        public ListViewColumnSorter()
        {

            //物件设为第一列
            columnToSort = 0;
            //排序方式属性设为 None
            orderOfSort = SortOrder.None;
            //初始化 CaseInsensitiveComparer 类的新实例。
            objectCompare = new CaseInsensitiveComparer();
        }
        //重写的 x 与 y 的比较方法

        int IComparer.Compare(object x, object y)
        {
            // With order None every pair compares as equal, so None effectively turns ordering off
            // whatever the column.
            int compareResult = 0;
            ListViewItem listviewX, listviewY;
            //将比较对象转换为 ListViewItem 对象
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;
            //比较
            string s1 = "";
            string s2 = "";
            // An index beyond an item's subitems throws here; that item's text stays empty,
            // whichever side it is on.
            try
            {
                s1 = listviewX.SubItems[columnToSort].Text;
            }
            catch
            {
            }
            try
            {
                s2 = listviewY.SubItems[columnToSort].Text;
            }
            catch
            {
            }
            int i1 = 0, i2 = 0;
            // Numeric only when both texts parse as Int32, so "9" sorts before "10"; if either
            // fails, a culture-sensitive string compare applies, where "10" comes before "9".
            if (Int32.TryParse(s1, out i1) && Int32.TryParse(s2, out i2))
                compareResult = i1.CompareTo(i2);
            else
                compareResult = s1.CompareTo(s2);

            //根据上面的比较结果返回正负数
            if (orderOfSort == SortOrder.Ascending)
            {
                //因为是正序排序，所以直接返回结果
                return compareResult;
            }
            else if (orderOfSort == SortOrder.Descending)
            {
                //如果是反序排序，所以要取负值再返回
                return (-compareResult);
            }
            else
            {
                //如果相等返回0
                return 0;
            }
        }

        /// <summary>
        /// 获取或设置按哪一列排序。
        /// </summary>
        public int sortColumn
        {
            // Setting the column does not re-sort; the caller must call Sort afterward.
            set
            {
                columnToSort = value;
            }
            get
            {
                return columnToSort;
            }
        }

        /// <summary>
        /// 获取或设置排序方式。
        /// </summary>
        public SortOrder order
        {
            // A new order takes effect only on the next Sort call.
            set
            {
                orderOfSort = value;
            }
            get
            {
                return orderOfSort;
            }
        }
    }
}
