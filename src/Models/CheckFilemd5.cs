/*
 * Carries the inputs and outputs of a file MD5 check over a ListView's rows. It holds the list and
 * table to read, whether all rows or only selected rows are checked, the id and MD5 pairs being
 * checked, and three id lists for the results.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CbManager7.Models
{
    public class CheckFilemd5
    {
        public ListView listView { get; set; }
        /// <summary>
        /// 数据表
        /// </summary>
        public string table { get; set; }
        /// <summary>
        /// 检查全部或者检查选中项。true表示全部，false表示选中
        /// </summary>
        public bool AllOrSelect { get; set; }
        /// <summary>
        /// 检查后的加工结果
        /// </summary>
        public List<int> repeatYesIdList { get; set; }
        public List<int> repeatNOIdList { get; set; }
        public List<int> repeatNullIdList { get; set; }
        /// <summary>
        /// 检查时用到的
        /// </summary>
        public List<IdFilemd5> idF5List { get; set; }
    }
}
