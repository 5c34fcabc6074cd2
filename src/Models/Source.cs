/*
 * Holds a record's source location and file details; Field groups these names under source_json.
 */
namespace CbManager7.Models
{
    public class Source
    {
        public string source { get; set; }
        public string source_md5 { get; set; }
        public string ref_page { get; set; }
        public string ref_domain { get; set; }
        public string organization { get; set; }
        public string file_name { get; set; }
        public string file_type { get; set; }
        public string file_md5 { get; set; }
        /// <summary>
        /// file_size is an int here and also in Field's type map. source_md5 and file_md5 end in
        /// _md5, so Field gives them no array position.
        /// </summary>
        public int file_size { get; set; }
        public string local_path { get; set; }
        public string remote_path { get; set; }
        public string urlforpublish { get; set; }
        public string file_origin_name { get; set; }
    }
}
