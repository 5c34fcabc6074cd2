/*
 * Holds series, issue and meeting details as strings; Field groups names with these prefixes under
 * series_json.
 */
namespace CbManager7.Models
{
    public class Series
    {
         public string series_name { get; set; }
         public string series_id { get; set; }
         public string special_no { get; set; }
         public string vol { get; set; }
         public string issue { get; set; }
         public string sponsor { get; set; }
         public string meeting_name { get; set; }
         public string meeting_id { get; set; }
    }
}
