/*
 * A seriesName and specialNo pair with a count.
 */
namespace CbManager7.Models
{
    public class Seriesname_specialno_Count
    {
        public string specialNo { get; set; }
        public string seriesName { get; set; }
        public int count { get; set; }
    }
}
