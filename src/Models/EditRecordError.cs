/*
 * Pairs a record id with a message describing an error from editing it.
 */
namespace CbManager7.Models
{
    public class EditRecordError
    {
        public int id { get; set; }
        public string message { get; set; }
    }
}
