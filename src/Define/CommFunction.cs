/*
 * Builds the shared field catalogue and turns JSON search responses into flat records for display.
 * InitFields appends the fixed list of column descriptors to vars.fields. SomeResultHandle and
 * NewResultHandle deserialize a response into SearchResult and pass its list to TranslateRecord.
 * The first returns the records; the second stores the response, page, total and records in vars.
 * TranslateRecord parses each record's embedded JSON strings into typed objects in place, then
 * FlattingRec copies those objects into one FlatRecord per input, so the parse pass must finish
 * before flattening.
 */
using CbManager7.Models;
using Guodao;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using static System.Net.WebRequestMethods;
using static CbManager7.Define.vars;
using Action = System.Action;

namespace CbManager7.Define
{
    public class CommFunction
    {
        /// <summary>
        /// Appends one Field per column name to vars.fields without clearing it first, so each call
        /// adds another full set of entries. The names equal FlatRecord property names, which is
        /// what BindByAI compares a field's name against, and the order of these calls is the order
        /// of vars.fields.
        /// </summary>
        public static void InitFields()
        {

            vars.fields.Add(new Field("id"));
            vars.fields.Add(new Field("cb_time"));
            vars.fields.Add(new Field("cb_status"));
            vars.fields.Add(new Field("dl_status"));
            vars.fields.Add(new Field("local_path"));
            vars.fields.Add(new Field("ref_page"));
            vars.fields.Add(new Field("ref_domain"));
            vars.fields.Add(new Field("source"));
            vars.fields.Add(new Field("file_md5"));
            vars.fields.Add(new Field("file_name"));
            vars.fields.Add(new Field("file_size"));
            vars.fields.Add(new Field("organization"));
            vars.fields.Add(new Field("db_name1"));
            vars.fields.Add(new Field("category1"));
            vars.fields.Add(new Field("doc_type"));
            vars.fields.Add(new Field("month"));
            vars.fields.Add(new Field("year"));
            vars.fields.Add(new Field("publish_time"));
            vars.fields.Add(new Field("location"));
            vars.fields.Add(new Field("issue"));
            vars.fields.Add(new Field("vol"));
            vars.fields.Add(new Field("special_no"));
            vars.fields.Add(new Field("series_name"));
            vars.fields.Add(new Field("meeting_name"));
            vars.fields.Add(new Field("sponsor"));
            vars.fields.Add(new Field("title"));

            Field author1 = new Field("author1");
            // author1 is the only field given an explicit arrayPos, set to 0; every other field
            // keeps the value Field itself provides.
            author1.arrayPos = 0;
            vars.fields.Add(author1);
            vars.fields.Add(new Field("email1"));
            vars.fields.Add(new Field("organ1"));
            vars.fields.Add(new Field("organ_name1"));
            vars.fields.Add(new Field("organ_id1"));
            vars.fields.Add(new Field("author2"));
            vars.fields.Add(new Field("email2"));
            vars.fields.Add(new Field("organ2"));
            vars.fields.Add(new Field("organ_name2"));
            vars.fields.Add(new Field("organ_id2"));
            vars.fields.Add(new Field("author3"));
            vars.fields.Add(new Field("email3"));
            vars.fields.Add(new Field("organ3"));
            vars.fields.Add(new Field("organ_name3"));
            vars.fields.Add(new Field("organ_id3"));

            vars.fields.Add(new Field("description"));
            vars.fields.Add(new Field("subject"));
            vars.fields.Add(new Field("mirror_quality"));
            vars.fields.Add(new Field("pages"));
            vars.fields.Add(new Field("words"));
            vars.fields.Add(new Field("reference"));

            vars.fields.Add(new Field("full_content"));
            vars.fields.Add(new Field("cb_user"));
            vars.fields.Add(new Field("from_tool"));
            vars.fields.Add(new Field("gui"));

            vars.fields.Add(new Field("db_name2"));
            vars.fields.Add(new Field("category2"));

            vars.fields.Add(new Field("db_name3"));
            vars.fields.Add(new Field("category3"));


            vars.fields.Add(new Field("db_name4"));
            vars.fields.Add(new Field("category4"));

            vars.fields.Add(new Field("db_name5"));
            vars.fields.Add(new Field("category5"));

            vars.fields.Add(new Field("db_name6"));
            vars.fields.Add(new Field("category6"));

            vars.fields.Add(new Field("publisher_name"));
            vars.fields.Add(new Field("publisher_id"));
            vars.fields.Add(new Field("identifier"));
            vars.fields.Add(new Field("series_id"));
            vars.fields.Add(new Field("meeting_id"));
            vars.fields.Add(new Field("source_md5"));
            vars.fields.Add(new Field("file_type"));
            vars.fields.Add(new Field("remote_path"));
            vars.fields.Add(new Field("urlforpublish"));
            vars.fields.Add(new Field("file_origin_name"));


            vars.fields.Add(new Field("xk_cn"));
            vars.fields.Add(new Field("xk_en"));
            vars.fields.Add(new Field("degree"));
            vars.fields.Add(new Field("tutor"));
            vars.fields.Add(new Field("major"));


            vars.fields.Add(new Field("school_name1"));
            vars.fields.Add(new Field("school_id1"));
            vars.fields.Add(new Field("department1"));
            vars.fields.Add(new Field("country_name1"));
            vars.fields.Add(new Field("country_code1"));
            vars.fields.Add(new Field("state_name1"));
            vars.fields.Add(new Field("state_code1"));

            vars.fields.Add(new Field("school_name2"));
            vars.fields.Add(new Field("school_id2"));
            vars.fields.Add(new Field("department2"));
            vars.fields.Add(new Field("country_name2"));
            vars.fields.Add(new Field("country_code2"));
            vars.fields.Add(new Field("state_name2"));
            vars.fields.Add(new Field("state_code2"));

            vars.fields.Add(new Field("school_name3"));
            vars.fields.Add(new Field("school_id3"));
            vars.fields.Add(new Field("department3"));
            vars.fields.Add(new Field("country_name3"));
            vars.fields.Add(new Field("country_code3"));
            vars.fields.Add(new Field("state_name3"));
            vars.fields.Add(new Field("state_code3"));


            vars.fields.Add(new Field("encrypted"));
            vars.fields.Add(new Field("need_repair"));
            vars.fields.Add(new Field("is_img"));

            vars.fields.Add(new Field("short_full_content"));
            vars.fields.Add(new Field("half_full_content"));

            vars.fields.Add(new Field("cb_comment"));

            vars.fields.Add(new Field("zr_user"));
            vars.fields.Add(new Field("zr_time"));
            vars.fields.Add(new Field("zr_status"));
            vars.fields.Add(new Field("zr_comment"));

            vars.fields.Add(new Field("zj_user"));
            vars.fields.Add(new Field("zj_time"));
            vars.fields.Add(new Field("zj_status"));
            vars.fields.Add(new Field("zj_comment"));

            vars.fields.Add(new Field("group_code"));
            vars.fields.Add(new Field("aria_id"));

        }
        /// <summary>
        /// Static counter of records passed through TranslateRecord. It is incremented once per
        /// record on every call and is not reset anywhere in this class.
        /// </summary>
        static int translatedCount = 0;
        /// <summary>
        /// Returns the flattened records of one JSON search response without touching vars. Any
        /// exception is written to the debug output and turns into an empty list, so callers cannot
        /// tell a failed parse from a response with no records. This includes exceptions from
        /// deserializing, from TranslateRecord (among them the rethrown evaluation and process
        /// parse errors) and from a null response.
        /// </summary>
        public static List<FlatRecord> SomeResultHandle(string json)
        {

            try
            {
                // A JSON text of null deserializes to a null result. A result whose list is null
                // makes TranslateRecord fail on ForEach. Both cases end up in the catch below as a
                // NullReferenceException.
                SearchResult result = JsonConvert.DeserializeObject<SearchResult>(json);

                //咱们再封装一层
                return TranslateRecord(result.list);

            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

            // Reached only after an exception; a fresh empty list is returned each time, never
            // null.
            return new List<FlatRecord>();


        }

        /// <summary>
        /// Follows the same parse path as SomeResultHandle, but publishes the outcome only through
        /// vars.Result, vars.CurrentPage, vars.TotalCount and vars.Records instead of returning it.
        /// </summary>
        public static void NewResultHandle(string json)
        {

            // If parsing fails, the exception is only logged and vars keeps all its earlier values:
            // the records are translated before any of them is assigned.
            try
            {
                SearchResult result = JsonConvert.DeserializeObject<SearchResult>(json);
                var records = TranslateRecord(result.list);
                // CurrentPage and TotalCount come from the response's page and total fields, not
                // from counting records. TotalCount therefore reports whatever total the response
                // carries, independent of how many records this page holds.
                vars.Result = result;
                vars.CurrentPage = result.page;
                vars.TotalCount = result.total;
                vars.Records = records;

            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Mutates each OriginRecord in place and then flattens it. For each raw string such as
        /// author_json that is not null, the matching typed property first gets an empty
        /// placeholder if it is null. The placeholder is then overwritten by the parsed value
        /// unless the string is exactly "{}". A parse error in any record propagates out of the
        /// ForEach: earlier records are already mutated, later ones stay unparsed, and nothing is
        /// returned.
        /// </summary>
        public static List<FlatRecord> TranslateRecord(List<OriginRecord> data)
        {
            // These settings are passed only to the source, evaluation and process parses. The
            // author, db, publish, series, dissertation and fulltext parses use Json.NET's
            // defaults.
            var js = new JsonSerializerSettings
            {

                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };

            //先遍历一次，要属性Json不为空，转化为Json
            data.ForEach(r =>
            {

                // Counted before any parsing, so a record whose parse throws has already been
                // counted.
                translatedCount++;

                // Example: an author_json of "{}" leaves authorJson as an empty list, so
                // FlattingRec fills no author fields; a JSON array of two objects replaces it with
                // a two-element list. Skipping "{}" matters here because Json.NET cannot read a
                // JSON object into a List and would throw.
                if (r.author_json != null)
                {
                    if (r.authorJson == null)
                        r.authorJson = new List<Author>();
                    // A raw value of the JSON literal null makes Json.NET return null. That null
                    // replaces the placeholder, and FlattingRec then skips the author group.
                    if (CanJsonDeserialize(r.author_json))
                        r.authorJson = JsonConvert.DeserializeObject<List<Author>>(r.author_json);
                }
                // Same pattern for database entries; FlattingRec reads at most the first six of
                // them.
                if (r.db_json != null)
                {
                    if (r.dbJson == null)
                        r.dbJson = new List<Db>();
                    if (CanJsonDeserialize(r.db_json))
                        r.dbJson = JsonConvert.DeserializeObject<List<Db>>(r.db_json);
                }
                if (r.publish_json != null)
                {
                    if (r.publishJson == null)
                        r.publishJson = new Models.Publish();
                    if (CanJsonDeserialize(r.publish_json))
                        r.publishJson = JsonConvert.DeserializeObject<Publish>(r.publish_json);
                }
                if (r.series_json != null)
                {
                    if (r.seriesJson == null)
                        r.seriesJson = new Models.Series();
                    if (CanJsonDeserialize(r.series_json))
                        r.seriesJson = JsonConvert.DeserializeObject<Series>(r.series_json);
                }
                if (r.source_json != null)
                {
                    if (r.sourceJson == null)
                        r.sourceJson = new Models.Source();
                    // Unlike the publish and series parses, this one uses the js settings above.
                    if (CanJsonDeserialize(r.source_json))
                        r.sourceJson = JsonConvert.DeserializeObject<Source>(r.source_json, js);
                }

                if (r.dissertation_json != null)
                {
                    if (r.dissertationJson == null)
                        r.dissertationJson = new Models.Dissertation();
                    if (CanJsonDeserialize(r.dissertation_json))
                        r.dissertationJson = JsonConvert.DeserializeObject<Dissertation>(r.dissertation_json);
                }
                if (r.evaluation_json != null)
                {
                    // The catch rethrows unchanged, so an evaluation parse error behaves exactly
                    // like the unguarded parses and aborts the whole translation.
                    try
                    {
                        if (r.evaluationJson == null)
                            r.evaluationJson = new Models.Evaluation();
                        if (CanJsonDeserialize(r.evaluation_json))
                            r.evaluationJson = JsonConvert.DeserializeObject<Evaluation>(r.evaluation_json, js);
                    }
                    catch (System.Exception ex)
                    {
                        throw;
                    }

                }
                if (r.fulltext_json != null)
                {
                    if (r.fulltextJson == null)
                        r.fulltextJson = new Models.Fulltext();
                    if (CanJsonDeserialize(r.fulltext_json))
                        r.fulltextJson = JsonConvert.DeserializeObject<Fulltext>(r.fulltext_json);
                }
                if (r.process_json != null)
                {
                    try
                    {


                        if (r.processJson == null)
                            r.processJson = new Models.Process();
                        if (CanJsonDeserialize(r.process_json))
                            r.processJson = JsonConvert.DeserializeObject<Models.Process>(r.process_json, js);
                    }
                    catch (Exception ex)
                    {
                        // The message is written to the debug output before the rethrow. When
                        // SomeResultHandle or NewResultHandle is the caller, it logs the same
                        // message a second time.
                        Debug.WriteLine(ex.Message);
                        throw;

                    }

                }

            });
            // The records are flattened in input order, one output per input.
            return data.Map(r => FlattingRec(r)).ToList();
        }

        /// <summary>
        /// Returns false only for the exact two-character text "{}", which callers treat as nothing
        /// to parse, keeping their placeholder. Any other text, including "{ }", "[]" or malformed
        /// JSON, returns true and is handed to Json.NET, which may then throw. Callers check for
        /// null first, so null never reaches here.
        /// </summary>
        private static bool CanJsonDeserialize(string value)
        {
            if (new List<string> { "{}" }.Contains(value))
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Copies one parsed OriginRecord into a FlatRecord of named Field values. id, gui,
        /// doc_type, title, subject, description and location are always assigned, even when their
        /// value is null. Every other group is assigned only when its typed object is non-null;
        /// properties of a skipped group are left as FlatRecord's initializer leaves them. Repeated
        /// groups are capped at three authors, six database entries and three schools, and further
        /// entries are dropped.
        /// </summary>
        private static FlatRecord FlattingRec(OriginRecord rec)
        {
            FlatRecord flatRecord = new FlatRecord()
            {
                id = new Field("id", rec.id),
                gui = new Field("gui", rec.gui),
                doc_type = new Field("doc_type", rec.doc_type),
                title = new Field("title", rec.title)

            };
            //如果authorJson存在,先判断authorList中的数量
            if (rec.authorJson != null)
            {
                // Example: four authors fill author1 to author3 from indexes 0 to 2 and the fourth
                // is ignored; one author fills only the author1 group. The three checks are
                // independent but ordered by index, so a list of n entries fills exactly the first
                // min(n, 3) groups.
                if (rec.authorJson.Count > 0)
                {
                    flatRecord.author1 = new Field("author1", rec.authorJson[0].author);
                    flatRecord.email1 = new Field("email1", rec.authorJson[0].email);
                    flatRecord.organ1 = new Field("organ1", rec.authorJson[0].organ);
                    flatRecord.organ_name1 = new Field("organ_name1", rec.authorJson[0].organ_name);
                    flatRecord.organ_id1 = new Field("organ_id1", rec.authorJson[0].organ_id);
                }
                if (rec.authorJson.Count > 1)
                {
                    flatRecord.author2 = new Field("author2", rec.authorJson[1].author);
                    flatRecord.email2 = new Field("email2", rec.authorJson[1].email);
                    flatRecord.organ2 = new Field("organ2", rec.authorJson[1].organ);
                    flatRecord.organ_name2 = new Field("organ_name2", rec.authorJson[1].organ_name);
                    flatRecord.organ_id2 = new Field("organ_id2", rec.authorJson[1].organ_id);
                }
                if (rec.authorJson.Count > 2)
                {
                    flatRecord.author3 = new Field("author3", rec.authorJson[2].author);
                    flatRecord.email3 = new Field("email3", rec.authorJson[2].email);
                    flatRecord.organ3 = new Field("organ3", rec.authorJson[2].organ);
                    flatRecord.organ_name3 = new Field("organ_name3", rec.authorJson[2].organ_name);
                    flatRecord.organ_id3 = new Field("organ_id3", rec.authorJson[2].organ_id);
                }
            }
            flatRecord.subject = new Field("subject", rec.subject);
            flatRecord.description = new Field("description", rec.description);
            flatRecord.location = new Field("location", rec.location);
            if (rec.dbJson != null)
            {
                // The later checks sit inside the Count > 0 block. With two entries,
                // db_name1/category1 and db_name2/category2 are set and groups 3 to 6 stay
                // unassigned.
                if (rec.dbJson.Count > 0)

                {
                    flatRecord.db_name1 = new Field("db_name1", rec.dbJson[0].db_name);
                    flatRecord.category1 = new Field("category1", rec.dbJson[0].category);
                    if (rec.dbJson.Count > 1)
                    {
                        flatRecord.db_name2 = new Field("db_name2", rec.dbJson[1].db_name);
                        flatRecord.category2 = new Field("category2", rec.dbJson[1].category);
                    }
                    if (rec.dbJson.Count > 2)
                    {
                        flatRecord.db_name3 = new Field("db_name3", rec.dbJson[2].db_name);
                        flatRecord.category3 = new Field("category3", rec.dbJson[2].category);
                    }
                    if (rec.dbJson.Count > 3)
                    {
                        flatRecord.db_name4 = new Field("db_name4", rec.dbJson[3].db_name);
                        flatRecord.category4 = new Field("category4", rec.dbJson[3].category);
                    }
                    if (rec.dbJson.Count > 4)
                    {
                        flatRecord.db_name5 = new Field("db_name5", rec.dbJson[4].db_name);
                        flatRecord.category5 = new Field("category5", rec.dbJson[4].category);
                    }
                    if (rec.dbJson.Count > 5)
                    {
                        flatRecord.db_name6 = new Field("db_name6", rec.dbJson[5].db_name);
                        flatRecord.category6 = new Field("category6", rec.dbJson[5].category);
                    }
                }
            }
            // Publish, series, source, evaluation, fulltext and process are single objects, so
            // each is mapped field by field with no count checks. A placeholder created for "{}"
            // yields Fields holding whatever a newly constructed object contains.
            if (rec.publishJson != null)
            {

                flatRecord.publisher_name = new Field("publisher_name", rec.publishJson.publisher_name);
                flatRecord.publisher_id = new Field("publisher_id", rec.publishJson.publisher_id);
                flatRecord.publish_time = new Field("publish_time", rec.publishJson.publish_time);
                // year and month are copied as separate values from the publish object, not
                // derived from publish_time.
                flatRecord.year = new Field("year", rec.publishJson.year);
                flatRecord.month = new Field("month", rec.publishJson.month);
                flatRecord.identifier = new Field("identifier", rec.publishJson.identifier);

            }

            if (rec.seriesJson != null)
            {
                flatRecord.series_name = new Field("series_name", rec.seriesJson.series_name);
                flatRecord.series_id = new Field("series_id", rec.seriesJson.series_id);
                flatRecord.special_no = new Field("special_no", rec.seriesJson.special_no);
                flatRecord.vol = new Field("vol", rec.seriesJson.vol);
                flatRecord.issue = new Field("issue", rec.seriesJson.issue);
                flatRecord.sponsor = new Field("sponsor", rec.seriesJson.sponsor);
                flatRecord.meeting_name = new Field("meeting_name", rec.seriesJson.meeting_name);
                flatRecord.meeting_id = new Field("meeting_id", rec.seriesJson.meeting_id);

            }
            if (rec.sourceJson != null)
            {
                flatRecord.source = new Field("source", rec.sourceJson.source);
                flatRecord.source_md5 = new Field("source_md5", rec.sourceJson.source_md5);
                flatRecord.ref_page = new Field("ref_page", rec.sourceJson.ref_page);
                flatRecord.ref_domain = new Field("ref_domain", rec.sourceJson.ref_domain);
                flatRecord.organization = new Field("organization", rec.sourceJson.organization);
                flatRecord.file_name = new Field("file_name", rec.sourceJson.file_name);
                flatRecord.file_type = new Field("file_type", rec.sourceJson.file_type);
                flatRecord.file_md5 = new Field("file_md5", rec.sourceJson.file_md5);
                flatRecord.file_size = new Field("file_size", rec.sourceJson.file_size);
                flatRecord.local_path = new Field("local_path", rec.sourceJson.local_path);
                flatRecord.remote_path = new Field("remote_path", rec.sourceJson.remote_path);
                flatRecord.urlforpublish = new Field("urlforpublish", rec.sourceJson.urlforpublish);
                flatRecord.file_origin_name = new Field("file_origin_name", rec.sourceJson.file_origin_name);
            }
            if (rec.dissertationJson != null)
            {
                flatRecord.xk_cn = new Field("xk_cn", rec.dissertationJson.xk_cn);
                flatRecord.xk_en = new Field("xk_en", rec.dissertationJson.xk_en);
                flatRecord.degree = new Field("degree", rec.dissertationJson.degree);
                flatRecord.tutor = new Field("tutor", rec.dissertationJson.tutor);
                flatRecord.major = new Field("major", rec.dissertationJson.major);
                // School entries are read only when a dissertation object exists and its school
                // list is non-null. As with the db entries, schools 2 and 3 are checked inside the
                // first-school block.
                if (rec.dissertationJson.school != null)
                {
                    if (rec.dissertationJson.school.Count > 0)
                    {
                        flatRecord.school_name1 = new Field("school_name1", rec.dissertationJson.school[0].school_name);
                        flatRecord.school_id1 = new Field("school_id1", rec.dissertationJson.school[0].school_id);
                        flatRecord.department1 = new Field("department1", rec.dissertationJson.school[0].department);
                        flatRecord.country_name1 = new Field("country_name1", rec.dissertationJson.school[0].country_name);
                        flatRecord.country_code1 = new Field("country_code1", rec.dissertationJson.school[0].country_code);
                        flatRecord.state_name1 = new Field("state_name1", rec.dissertationJson.school[0].state_name);
                        flatRecord.state_code1 = new Field("state_code1", rec.dissertationJson.school[0].state_code);
                        if (rec.dissertationJson.school.Count > 1)
                        {
                            flatRecord.school_name2 = new Field("school_name2", rec.dissertationJson.school[1].school_name);
                            flatRecord.school_id2 = new Field("school_id2", rec.dissertationJson.school[1].school_id);
                            flatRecord.department2 = new Field("department2", rec.dissertationJson.school[1].department);
                            flatRecord.country_name2 = new Field("country_name2", rec.dissertationJson.school[1].country_name);
                            flatRecord.country_code2 = new Field("country_code2", rec.dissertationJson.school[1].country_code);
                            flatRecord.state_name2 = new Field("state_name2", rec.dissertationJson.school[1].state_name);
                            flatRecord.state_code2 = new Field("state_code2", rec.dissertationJson.school[1].state_code);
                        }
                        if (rec.dissertationJson.school.Count > 2)
                        {
                            flatRecord.school_name3 = new Field("school_name3", rec.dissertationJson.school[2].school_name);
                            flatRecord.school_id3 = new Field("school_id3", rec.dissertationJson.school[2].school_id);
                            flatRecord.department3 = new Field("department3", rec.dissertationJson.school[2].department);
                            flatRecord.country_name3 = new Field("country_name3", rec.dissertationJson.school[2].country_name);
                            flatRecord.country_code3 = new Field("country_code3", rec.dissertationJson.school[2].country_code);
                            flatRecord.state_name3 = new Field("state_name3", rec.dissertationJson.school[2].state_name);
                            flatRecord.state_code3 = new Field("state_code3", rec.dissertationJson.school[2].state_code);
                        }

                    }
                }

            }

            if (rec.evaluationJson != null)
            {
                flatRecord.encrypted = new Field("encrypted", rec.evaluationJson.encrypted);
                flatRecord.mirror_quality = new Field("mirror_quality", rec.evaluationJson.mirror_quality);
                flatRecord.need_repair = new Field("need_repair", rec.evaluationJson.need_repair);
                flatRecord.is_img = new Field("is_img", rec.evaluationJson.is_img);
                flatRecord.pages = new Field("pages", rec.evaluationJson.pages);
                flatRecord.words = new Field("words", rec.evaluationJson.words);
            }
            if (rec.fulltextJson != null)
            {
                flatRecord.reference = new Field("reference", rec.fulltextJson.reference);
                flatRecord.full_content = new Field("full_content", rec.fulltextJson.full_content);
                flatRecord.short_full_content = new Field("short_full_content", rec.fulltextJson.short_full_content);
                flatRecord.half_full_content = new Field("half_full_content", rec.fulltextJson.half_full_content);
            }

            if (rec.processJson != null)
            {
                flatRecord.cb_user = new Field("cb_user", rec.processJson.cb_user);
                flatRecord.cb_time = new Field("cb_time", rec.processJson.cb_time);
                flatRecord.cb_status = new Field("cb_status", rec.processJson.cb_status);
                flatRecord.cb_comment = new Field("cb_comment", rec.processJson.cb_comment);
                flatRecord.dl_status = new Field("dl_status", rec.processJson.dl_status);
                flatRecord.zr_user = new Field("zr_user", rec.processJson.zr_user);
                flatRecord.zr_time = new Field("zr_time", rec.processJson.zr_time);
                flatRecord.zr_status = new Field("zr_status", rec.processJson.zr_status);
                flatRecord.zr_comment = new Field("zr_comment", rec.processJson.zr_comment);
                flatRecord.zj_user = new Field("zj_user", rec.processJson.zj_user);
                flatRecord.zj_time = new Field("zj_time", rec.processJson.zj_time);
                flatRecord.zj_status = new Field("zj_status", rec.processJson.zj_status);
                flatRecord.zj_comment = new Field("zj_comment", rec.processJson.zj_comment);
                flatRecord.group_code = new Field("group_code", rec.processJson.group_code);
                flatRecord.from_tool = new Field("from_tool", rec.processJson.from_tool);
                flatRecord.aria_id = new Field("aria_id", rec.processJson.aria_id);
            }
            return flatRecord;
        }
    }
}
