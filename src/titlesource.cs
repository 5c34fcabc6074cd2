/*
 * Pairs a title with a source string; the two-argument constructor sets both.
 */
namespace CbManager7
{
    class titlesource
    {
        public string title { get; set; }
        public string source { get; set; }

        public titlesource()
        {
        }
        public titlesource(string t,string s)
        {
            title = t;
            source = s;
        }
    }
}
