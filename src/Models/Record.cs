/*
 * Holds one record as returned for reprocessing and keeps each JSON group twice: once as the raw
 * *_json string and once as a typed object or list beside it. The string property names match the
 * group names that Field assigns.
 */
using System.Collections.Generic;


namespace CbManager7.Models
{
    /// <summary>
    /// 数据记录类, 用于重新加工返回的数据
    /// </summary>
    public class Record
    {
        public int id { get; set; }// 记录id

        public string gui { get; set; }// gui

        public string doc_type { get; set; }
        public string title { get; set; }
        public string author_json { get; set; }
        /// <summary>
        /// Authors and database entries are lists; every other group is a single object.
        /// </summary>
        public List<Author> authorJson { get; set; }
        public string subject { get; set; }
        public string description { get; set; }
        public string location { get; set; }
        public string db_json { get; set; }
        public string dissertation_json { get; set; }
        public Dissertation dissertationJson { get; set; }
        public List<Db> dbJson { get; set; }
        public string publish_json { get; set; }
        public Publish publishJson { get; set; }
        public string series_json { get; set; }
        public Series seriesJson { get; set; }
        public string source_json { get; set; }
        public Source sourceJson { get; set; }
        public string evaluation_json { get; set; }

        public Evaluation evaluationJson { get; set; }
        public string fulltext_json { get; set; }
        public Fulltext fulltextJson { get; set; }
        public string process_json { get; set; }
        public Process processJson { get; set; }

    }
}
