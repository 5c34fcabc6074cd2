/*
 * Wraps one record as a list of Field objects and looks up a field's content by its name.
 */
using System.Collections.Generic;
using System.Linq;

namespace CbManager7.Models
{
    public class LocalRecord
    {
        /// <summary>
        /// 字段列表数据, 用于with表格
        /// </summary>
        public List<CbManager7.Models.Field> fields { get; set; }


        /// <summary>
        /// Returns the content of the first field whose name matches exactly, or null when none
        /// matches; fields must not be null.
        /// </summary>
        public object getContent(string fieldName)
        {
            var x = this.fields.FirstOrDefault(f => f.name == fieldName);

            if (x != null)
            {
                return x.content;
            }

            return null;
        }
    }
}
