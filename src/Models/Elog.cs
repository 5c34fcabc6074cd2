/*
 * One edit-log entry: user, operation, field and batch. Its time is read and written as an ISO
 * 8601 date string through Newtonsoft's IsoDateTimeConverter.
 */
using System;
using Newtonsoft.Json;

namespace CbManager7.Models
{
    public class Elog
    {
        public String user { get; set; }
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime time { get; set; }
        public String op { get; set; }
        public String field { get; set; }
        public int batch { get; set; }
    }
}
