/*
 * Pairs a record id with its file MD5, the unit held in CheckFilemd5.idF5List.
 */
namespace CbManager7.Models
{
    public class IdFilemd5
    {
        public int id { get; set; }
        public string file_md5 { get; set; }
    }
}
