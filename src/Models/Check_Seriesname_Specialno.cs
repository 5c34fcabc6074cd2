/*
 * Request body for a paged series search: category codes, keyword conditions, and page and sort
 * settings. Unset values default to page 0, ascending order and debug mode 0, and each new
 * condition targets the name field with "or" logic.
 */
using System.Collections.Generic;

namespace CbManager7.Models
{
    public class Check_Seriesname_Specialno
    {
        public string[] categoryCodes { get; set; }
        public List<Condition> conditions { get; set; }
        public int currentPage { get; set; } = 0;
        public int debugMode { get; set; } = 0;
        public int pageSize { get; set; }
        public string sortDirection { get; set; } = "asc";
        public string sortField { get; set; }
        public string type { get; set; }
        public string userId { get; set; }
        public class Condition
        {
            public string field { get; set; } = "name";
            public string keyword { get; set; }
            public string logic { get; set; } = "or";
        }

    }
}
