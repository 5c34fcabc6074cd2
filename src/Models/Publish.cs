/*
 * Publication details; Field groups names starting publish, year, month and ident under
 * publish_json and types year and month as int.
 */
namespace CbManager7.Models
{
    public class Publish
    {
        public string publisher_name { get; set; }
        public string publisher_id { get; set; }
        public string publish_time { get; set; }
        public int year { get; set; }
        public int month { get; set; }
        public string identifier { get; set; }
    }
}
