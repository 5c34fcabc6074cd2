/*
 * Pairs a table name with its row count.
 */
namespace CbManager7.Models
{
    public class Table
    {
        public string table_name { get; set; }
        public int table_rows { get; set; }
    }
}
