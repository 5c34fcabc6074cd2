/*
 * Evaluation data of a record: encrypted, need_repair and is_img as strings, mirror quality, and
 * page and word counts.
 */
using System;

namespace CbManager7.Models
{
    public class Evaluation
    {
        public String encrypted { get; set; }
        public int mirror_quality { get; set; }
        public String need_repair { get; set; }
        public String is_img { get; set; }
        public int pages { get; set; }
        public int words { get; set; }
    }
}
