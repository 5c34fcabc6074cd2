/*
 * Holds one download entry: target directory, file name and source URL, set together by the
 * three-argument constructor or singly through the properties.
 */
namespace CbManager7.Models
{
    public class Aria
    {
        public string dir { get; set; }
        public string name { get; set; }
        public string url { get; set; }

        public Aria() { }
        public Aria(string directory, string filename, string downloadUrl)
        {
            dir = directory;
            name = filename;
            url = downloadUrl;
        }
    }
}
