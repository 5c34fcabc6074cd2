/*
 * Holds one school entry; for names with these prefixes, Field's GetSubFieldName inserts .school
 * before the array index.
 */
namespace CbManager7.Models
{
    public class School
    {
        public string school_name { get; set; }
        public string school_id { get; set; }
        public string department { get; set; }
        public string country_name { get; set; }
        public string country_code { get; set; }
        public string state_name { get; set; }
        public string state_code { get; set; }
    }
}
