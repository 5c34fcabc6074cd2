/*
 * Finds which ListView column lies under a point by asking the native control, via SendMessage,
 * for each subitem's rectangle in the hit row and comparing the point's X with it. The result is a
 * column index, or -1 when no row or no subitem matches.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Drawing; //Point类

namespace CbManager7.Handlers
{
    public class ListViewMouseDown
    {
        #region 获取控件上的鼠标点击的是第几列
        /// <summary>
        /// Sequential layout lets this struct be passed by reference as the native rectangle that
        /// the message fills in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public Int32 left;
            public Int32 top;
            public Int32 right;
            public Int32 bottom;
        }
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern Int32 SendMessage(IntPtr hWnd, int wMsg, int wParam, ref RECT lParam);
        public static Int32 GetListViewSubItem(ListView lv, Point pt)
        {
            RECT rcCell;
            ListViewItem lvi = lv.GetItemAt(pt.X, pt.Y);
            // If the point is not over a row, the first selected row is read from vars.lvilist,
            // which assumes that list uses the same indices as the ListView.
            if(lvi == null && lv.SelectedIndices.Count >0)
                lvi = CbManager7.Define.vars.lvilist[lv.SelectedIndices[0]];

            //存储点击到的列
            Int32 iCol = -1;
            //存储点击到的SubItem
            ListViewItem.ListViewSubItem lvSubitem = null;
            if (lvi != null)
            {
                //计算鼠标点到的列
                int iColWidth;
                // The loop starts at subitem 1, so a row with a single subitem never enters it and
                // ends with -1. Example: subitem 1 spans X 100–200 and subitem 2 spans 200–300, so
                // X 50 gives 0, X 150 gives 1 and X 350 gives -1.
                for (int i = 1; i <= lvi.SubItems.Count - 1; i++)
                {
                    lvSubitem = lvi.SubItems[i];
                    rcCell = new RECT();
                    rcCell.top = i;//给rcCell的top字段赋值为结果的SubItem(列)的索引
                    rcCell.left = 0;//第0列
                    //SendMessage发送消息给ListView
                    //参数：接受消息的句柄,发送的消息(LVM_GETSUBITEMRECT表示获取相应的索引的列的坐标范围),相应的行的索引,存储返回的上下左右的值的结构类型的变量)
                    //该函数将这行的坐标范围和这个列的坐标范围取交集，返回改列范围的坐标值到相应的结构类型的变量中
                    iColWidth = SendMessage(lv.Handle, 4152, lvi.Index, ref rcCell);

                    if (pt.X < rcCell.left)
                    {
                        //如果鼠标单击的是第0列
                        lvSubitem = lvi.SubItems[0];
                        //如果点击到的是第0列，返回0
                        iCol = 0;
                        break;
                    }
                    if (pt.X >= rcCell.left & pt.X <= rcCell.right)
                    {
                        iCol = i;
                        break;
                    }
                    // Clearing this here means a point right of every subitem leaves lvSubitem
                    // null, so the method returns -1.
                    lvSubitem = null;
                }
            }
            //如果没有点击到任何字段就返回-1
            if (lvSubitem == null || lvi == null)
            {
                
                iCol = -1;
            }
            return iCol;
        }

        #endregion
    }
}
