/*
 * One list column's name and width, as saved in EndSave.columnNameWidth.
 */
namespace CbManager7.Models
{
    public class columns
    {
        public string columnName { get; set; }
        public int columnWidth { get; set; }
    }
}
