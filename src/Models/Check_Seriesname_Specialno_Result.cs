/*
 * Shape of the search response: an echo of the request in Search, total counts and pages, the
 * matched rows in list, and the message and success values. Search.categoryCodes is a single
 * string here, while the request sends an array. type, userId and indexId are typed object, so no
 * particular value type is fixed for them.
 */
using System.Collections.Generic;

namespace CbManager7.Models
{
    public class Check_Seriesname_Specialno_Result
    {
        public Search search { get; set; }
        public int totalCount { get; set; }
        public int totalPage { get; set; }
        /// <summary>
        /// Each element is the nested List class declared below, not a generic collection. Each row
        /// carries an id, uuid, name, publisher, counts and flags, and its issn, eissn and pissn
        /// strings.
        /// </summary>
        public List[] list { get; set; }
        public object indexId { get; set; }
        public string message { get; set; }
        public bool success { get; set; }
        public int searchTime { get; set; }
        public class Search
        {
            public object type { get; set; }
            public Condition[] conditions { get; set; }
            public int currentPage { get; set; }
            public int pageSize { get; set; }
            public string sortField { get; set; }
            public string sortDirection { get; set; }
            public object userId { get; set; }
            public string categoryCodes { get; set; }
            public int debugMode { get; set; }
        }

        public class Condition
        {
            public string logic { get; set; }
            public string field { get; set; }
            public string keyword { get; set; }
        }

        public class List
        {
            public int id { get; set; }
            public string uuid { get; set; }
            public string name { get; set; }
            public int indexOrgan { get; set; }
            public int totalCount { get; set; }
            public int isOa { get; set; }
            public string publisher { get; set; }
            public int effective { get; set; }
            public string issn { get; set; }
            public string eissn { get; set; }
            public string pissn { get; set; }
        }

    }
}
