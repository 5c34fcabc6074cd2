/*
 * Holds a record's workflow data, with a user, time, status and comment for each stage, plus
 * origin identifiers. Field types the time properties as datetime and the status properties as
 * int, and groups names with these prefixes under process_json.
 */
using System;

namespace CbManager7.Models
{
    public class Process
    {
        // 1. 采集阶段
        public string cb_user { get; set; }
        public DateTime cb_time { get; set; }
        public int cb_status { get; set; }
        public string cb_comment { get; set; }
        public int dl_status { get; set; }

        // 2. 检索阶段
        public string zr_user { get; set; }
        public DateTime zr_time { get; set; }
        public int zr_status { get; set; }
        public string zr_comment { get; set; }

        // 3. 加工阶段（一审）
        public string zj_user { get; set; }
        public DateTime zj_time { get; set; }
        public int zj_status { get; set; }
        public string zj_comment { get; set; }

        // 4. 二审
        public object zj2_user { get; set; }
        public object zj2_time { get; set; }

        // other
        public string from_tool { get; set; }
        public string group_code { get; set; }
        public string aria_id { get; set; }

    }
}
