/*
 * Result of looking up one MD5: the hash, whether it exists, and a message.
 */
namespace CbManager7.Models
{
    public class File_md5
    {
        public string Md5 { get; set; }
        public bool Exist { get; set; }
        public string Msg { get; set; }
    }
}
