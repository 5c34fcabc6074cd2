/*
 * Holds a record's reference text and full-content strings; Field groups these names under
 * fulltext_json.
 */
namespace CbManager7.Models
{
    public class Fulltext
    {
        public string reference { get; set; }
        public string full_content { get; set; }
        public string short_full_content { get; set; }
        public string half_full_content { get; set; }
    }
}
