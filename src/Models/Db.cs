/*
 * One database entry of a record: a database name and its category.
 */
using System;

namespace CbManager7.Models
{
    public class Db
    {
        public String db_name { get; set; }
        public String category { get; set; }
    }
}
