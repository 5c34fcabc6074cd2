/*
 * A name with its PISSN, EISSN and ISSN strings.
 */
namespace CbManager7.Models
{
    public class NamePEIssn
    {
        public string PISSN { get; set; }
        public string EISSN { get; set; }
        public string ISSN { get; set; }
        public string name { get; set; }
    }
}
