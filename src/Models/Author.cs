/*
 * One author entry of a record with e-mail and organization fields; OriginRecord keeps a list of
 * these.
 */
using System;

namespace CbManager7.Models
{
    public class Author
    {
        public String author{ get; set; }
        public String email{ get; set; }
        public String organ{ get; set; }
        public String organ_name{ get; set; }
        public String organ_id{ get; set; }
    }
}
