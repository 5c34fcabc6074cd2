/*
 * Describes one record field and derives its metadata from the field name. The constructors set
 * defaults, then classify the name into a JSON group, read a trailing digit as an array position,
 * pick a data type and hide names beginning zr_ or zj_. Width comes from the shared
 * CbManager7.Define.vars.Width, and the name-only constructor numbers the field from the count of
 * vars.fields. GetSubFieldName and GetRealFieldName then use the stored group and array position
 * to build a JSON path, or to return the name without its digit.
 */
using System;
using System.Linq;
using System.Text;

namespace CbManager7.Models
{
    public class Field
    {
        public string name { get; set; }// 字段名

        public bool editable { get; set; }// 可编辑的字段

        public bool showable { get; set; }// 可显示的字段

        public object content { get; set; } // 字段内容

        public bool isJsonField { get; set; } // 是否为JSON字段
        public int arrayPos { get; set; } // 数组位置, 例如学校, author1, author2

        public string fieldGroupName { get; set; } // 字段组名,    eg. author = author_json
        public int sn { get; set; } // 字段顺序
        public int width { get; set; } // 字段表格列宽度
        public string subFieldName { get; set; } // 字段对应数据对象中对应的属性名
        public string dataType { get; set; } // 字段数据类型

        // 不带参数的构造函数
        public Field()
        {
            // name is still null in this constructor, so the HideField call below leaves the field
            // visible, and no group, position or type is derived.
            this.editable = true;
            this.showable = true;
            this.width = CbManager7.Define.vars.Width;
            // 满足条件时不显示
            HideField(this.name);
            this.dataType = "string";
        }
        public Field(string name)
        {
            this.editable = true;
            this.showable = true;
            this.width = CbManager7.Define.vars.Width;
            this.dataType = "string";

            // name is stored before the helpers run, and each helper reads the passed name, so a
            // null name would throw in setGroupName. sn is set to the current count of
            // vars.fields.
            this.name = name;
            setGroupName(name); //设置所属分组
            SetArrayNumber(name); // 判断是否数组，返回数组索引值
            setDatatype(name); // 设置字段类型

            // 依次放入(不要改变数组位置)
            this.sn = CbManager7.Define.vars.fields.Count();
            // 满足条件时不显示
            HideField(this.name);            
            
        }
        /// <summary>
        /// Derives the same values as the name-only constructor and also stores content, but sn is
        /// not assigned and stays 0.
        /// </summary>
        public Field(string name, object content)
        {
            this.editable = true;
            this.showable = true;

            this.width = CbManager7.Define.vars.Width;
            this.dataType = "string";

            this.name = name;
            this.content = content;
            setGroupName(name); //设置所属分组
            SetArrayNumber(name); // 判断是否数组，返回数组索引值
            setDatatype(name); // 设置字段类型

            // 满足条件时不显示
            HideField(this.name);
        }

        /// <summary>
        /// zr_ and zj_ names are still grouped under process_json; this only hides them from
        /// display.
        /// </summary>
        private void HideField(string name)
        {
            if (name != null && (name.StartsWith("zr_") || name.StartsWith("zj_")))
            {
                this.showable = false;
            }
        }
        /// <summary>
        /// 字段按组分类
        /// </summary>
        /// <param name="name">字段名称</param>
        private void setGroupName(string name)
        {
            // Branch order decides the group: organ prefixes go to author_json except
            // organization, which falls through to source_json. A name that matches no branch
            // leaves fieldGroupName null, and GetSubFieldName then returns an empty string.
            if (name.StartsWith("author") || name.StartsWith("email") || (name.StartsWith("organ") && !name.StartsWith("organization")))
            {
                this.fieldGroupName = "author_json";
            }
            else if (name.StartsWith("db_name") || name.StartsWith("category"))
            {
                this.fieldGroupName = "db_json";
            }
            else if (name.StartsWith("publish") || name.StartsWith("year") || name.StartsWith("month") || name.StartsWith("ident"))
            {
                this.fieldGroupName = "publish_json";
            }
            else if (name.StartsWith("series") || name.StartsWith("special") || name.StartsWith("vol") || name.StartsWith("issue") || name.StartsWith("sponsor") || name.StartsWith("meeting"))
            {
                this.fieldGroupName = "series_json";
            }
            else if (name.StartsWith("source") || name.StartsWith("ref_") || name.StartsWith("file_") || name.StartsWith("organization") || name.EndsWith("_path") || name.StartsWith("urlforpublish"))
            {
                this.fieldGroupName = "source_json";
            }
            else if (name.StartsWith("xk_") || name.StartsWith("degree") || name.StartsWith("tutor") || name.StartsWith("major") || name.StartsWith("school_") || name.StartsWith("department") || name.StartsWith("country_") || name.StartsWith("state_"))
            {
                this.fieldGroupName = "dissertation_json";
            }
            else if (name.StartsWith("encrypted") || name.StartsWith("mirror") || name.StartsWith("need") || name.StartsWith("is_img") || name == "pages" || name == "words")
            {
                this.fieldGroupName = "evaluation_json";
            }
            else if (name.StartsWith("reference") || name.EndsWith("full_content"))
            {
                this.fieldGroupName = "fulltext_json";
            }
            else if (name.StartsWith("cb_") || name.StartsWith("zr_") || name.StartsWith("zj_") || name.StartsWith("dl_") || name.StartsWith("from_") || name.StartsWith("group_") || name.StartsWith("elog") || name.StartsWith("aria"))
            {
                this.fieldGroupName = "process_json";
            }
        }

        /// <summary>
        /// 获取字段数组位置
        /// </summary>
        /// <param name="name"></param>
        private void SetArrayNumber(string name)
        {
            // 以_md5结尾
            if (name.EndsWith("_md5"))
            {
                // Without this check the 5 in md5 would be read as an index, giving file_md5
                // position 4.
                this.arrayPos = -1;
            }
            else
            {
                // Only the last character counts: author12 gives 2 and position 1, pages fails to
                // parse and gives -1, and x0 gives 0 and so -1. An empty name makes Substring
                // throw.
                string lastOne = name.Substring(name.Length - 1);
                int n = 0;
                int.TryParse(lastOne,out n);
                
                // 获取最后一位数字，减1转数组位
                // eg author1 返回0
                // eg title5  返回4
                // eg pages 返回-1
                if (n > 0)
                {
                    this.arrayPos = n - 1;
                }
                else
                {
                    this.arrayPos = -1;
                }
            }
        }

        private void setDatatype(string name)
        {
            
            // Matches exact names only; any other name keeps the string type set in the
            // constructor, so year1 stays string.
            switch (name)
            {
                case "id":
                case "year":
                case "month":
                case "encrypted":
                case "mirror_quality":
                case "need_repair":
                case "is_img":
                case "cb_status":
                case "zr_status":
                case "zj_status":
                case "dl_status":
                case "pages":
                case "words":
                case "file_size":
                    this.dataType = "int";
                    break;
                case "cb_time":
                case "zr_time":
                case "zj_time":
                    this.dataType = "datetime";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 获取字段对应JSON数据里的属性名
        /// </summary>
        /// <returns></returns>
        public string GetSubFieldName()
        {
            // Builds a path rooted at $. For example, author1 in author_json gives $[0].author,
            // school_name2 gives $.school[1].school_name and pages gives $.pages.
            if (fieldGroupName != null && fieldGroupName != "")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("$");
                if (arrayPos >= 0)
                {
                    if (name.StartsWith("school_") || name.StartsWith("department") || name.StartsWith("country_") || name.StartsWith("state_"))
                    {
                        sb.Append(".school");
                    }

                    sb.Append("[" + arrayPos + "].");
                    sb.Append(name.Substring(0, name.Length - 1));

                }
                else
                {
                    sb.Append("." + name);
                }
                return sb.ToString();
            }
            return "";
        }

        /// <summary>
        /// 实际字段名
        /// </summary>
        /// <returns></returns>
        public string GetRealFieldName()
        {
            // Strips the single trailing digit when an array position was found, so author1
            // becomes author while file_md5 stays whole.
            if(arrayPos >= 0)
            {
                return name.Substring(0, name.Length - 1);
            }
            return name;
        }

    }
}
