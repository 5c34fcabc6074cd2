/*
 * Holds one page of LocalRecord rows in a public list field.
 */
using System.Collections.Generic;

namespace CbManager7.Models
{
    public class PageRecords
    {
        public List<CbManager7.Models.LocalRecord> locaRecords;
    }
}
