/*
 * One record as stored, with scalar columns and JSON text columns. Each *_json string sits next to
 * a typed property, such as authorJson or dbJson, that holds the parsed form. The string and its
 * typed property are independent: setting one doesn't update the other, so code that parses or
 * writes a record fills whichever side it uses.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CbManager7.Models
{
    public class OriginRecord
    {
        public int id { get; set; }
        public String gui { get; set; }
        public String doc_type { get; set; }
        public String title { get; set; }
        public String author_json { get; set; }
        public List<Author> authorJson { get; set; }
        public String subject { get; set; }
        public String description { get; set; }
        public String location { get; set; }
        public String db_json { get; set; }
        public List<Db> dbJson { get; set; }
        public String dissertation_json { get; set; }
        public Dissertation dissertationJson { get; set; }
        public String publish_json { get; set; }
        public Publish publishJson { get; set; }
        public String series_json { get; set; }
        public Series seriesJson { get; set; }
        public String source_json { get; set; }
        public Source sourceJson { get; set; }
        public String evaluation_json { get; set; }
        public Evaluation evaluationJson { get; set; }
        public String fulltext_json { get; set; }
        public Fulltext fulltextJson { get; set; }
        public String process_json { get; set; }
        public Process processJson { get; set; }
    }
}
