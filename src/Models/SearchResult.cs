/*
 * One page of search results: total hit count, page number, size and sort settings. Rows come both
 * as OriginRecord entries in list and as FlatRecord entries in records.
 */
using System.Collections.Generic;

namespace CbManager7.Models
{
    public class SearchResult
    {
        public int total { get; set; }
        public List<OriginRecord> list { get; set; }
        public List<FlatRecord> records { get; set; }
        public int page { get; set; }
        public int size { get; set; }
        public string sort { get; set; }
        public string dir { get; set; }
    }
}
