/*
 * Thesis details of a record: xk_cn, xk_en, degree, tutor and major strings plus a list of School
 * entries.
 */
using System;
using System.Collections.Generic;

namespace CbManager7.Models
{
    public class Dissertation
    {
        public String xk_cn { get; set; }
        public String xk_en { get; set; }
        public String degree { get; set; }
        public String tutor { get; set; }
        public String major { get; set; }
        public List<School> school { get; set; }
    }
}
