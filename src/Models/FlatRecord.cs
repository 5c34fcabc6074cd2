/*
 * Flattens a record into one Field per column, with numbered slots for three authors, six database
 * entries and three schools. Any column can be read by property name. Both readers find the
 * property by reflection over FlatRecord's public properties, so a name must match exactly, case
 * included. getValueString returns text and falls back to "" rather than null. getValue returns
 * the content typed by the Field's dataType.
 */
using System;
using System.Linq;

namespace CbManager7.Models
{
    public class FlatRecord
    {
        /// <summary>
        /// Every property is a Field, whose content and dataType the readers use; a column left
        /// unset stays null and reads as "" or null.
        /// </summary>
        public Field id { get; set; }
        public Field gui { get; set; }
        public Field doc_type { get; set; }
        public Field title { get; set; }
        /// <summary>
        /// Three numbered author slots, each with the same five fields as Author.
        /// </summary>
        public Field author1 { get; set; }
        public Field email1 { get; set; }
        public Field organ1 { get; set; }
        public Field organ_name1 { get; set; }
        public Field organ_id1 { get; set; }
        public Field author2 { get; set; }
        public Field email2 { get; set; }
        public Field organ2 { get; set; }
        public Field organ_name2 { get; set; }
        public Field organ_id2 { get; set; }
        public Field author3 { get; set; }
        public Field email3 { get; set; }
        public Field organ3 { get; set; }
        public Field organ_name3 { get; set; }
        public Field organ_id3 { get; set; }
        public Field subject { get; set; }
        public Field description { get; set; }
        public Field location { get; set; }
        /// <summary>
        /// Six numbered db_name and category pairs, matching the two fields of Db.
        /// </summary>
        public Field db_name1 { get; set; }
        public Field category1 { get; set; }
        public Field db_name2 { get; set; }
        public Field category2 { get; set; }
        public Field db_name3 { get; set; }
        public Field category3 { get; set; }
        public Field db_name4 { get; set; }
        public Field category4 { get; set; }
        public Field db_name5 { get; set; }
        public Field category5 { get; set; }
        public Field db_name6 { get; set; }
        public Field category6 { get; set; }
        public Field publisher_name { get; set; }
        public Field publisher_id { get; set; }
        public Field publish_time { get; set; }
        public Field year { get; set; }
        public Field month { get; set; }
        public Field identifier { get; set; }
        public Field series_name { get; set; }
        public Field series_id { get; set; }
        public Field special_no { get; set; }
        public Field vol { get; set; }
        public Field issue { get; set; }
        public Field sponsor { get; set; }
        public Field meeting_name { get; set; }
        public Field meeting_id { get; set; }
        public Field source { get; set; }
        public Field source_md5 { get; set; }
        public Field ref_page { get; set; }
        public Field ref_domain { get; set; }
        public Field organization { get; set; }
        public Field file_name { get; set; }
        public Field file_type { get; set; }
        public Field file_md5 { get; set; }
        public Field local_path { get; set; }
        public Field remote_path { get; set; }
        public Field urlforpublish { get; set; }
        public Field file_origin_name { get; set; }
        /// <summary>
        /// Fields matching Dissertation, followed by three numbered school slots of seven fields
        /// each.
        /// </summary>
        public Field xk_cn { get; set; }
        public Field xk_en { get; set; }
        public Field degree { get; set; }
        public Field tutor { get; set; }
        public Field major { get; set; }
        public Field school_name1 { get; set; }
        public Field school_id1 { get; set; }
        public Field department1 { get; set; }
        public Field country_name1 { get; set; }
        public Field country_code1 { get; set; }
        public Field state_name1 { get; set; }
        public Field state_code1 { get; set; }
        public Field school_name2 { get; set; }
        public Field school_id2 { get; set; }
        public Field department2 { get; set; }
        public Field country_name2 { get; set; }
        public Field country_code2 { get; set; }
        public Field state_name2 { get; set; }
        public Field state_code2 { get; set; }
        public Field school_name3 { get; set; }
        public Field school_id3 { get; set; }
        public Field department3 { get; set; }
        public Field country_name3 { get; set; }
        public Field country_code3 { get; set; }
        public Field state_name3 { get; set; }
        public Field state_code3 { get; set; }
        /// <summary>
        /// Fields matching Evaluation; its pages and words counterparts appear further down.
        /// </summary>
        public Field encrypted { get; set; }
        public Field mirror_quality { get; set; }
        public Field need_repair { get; set; }
        public Field is_img { get; set; }
        public Field reference { get; set; }
        public Field full_content { get; set; }
        public Field short_full_content { get; set; }
        public Field half_full_content { get; set; }
        /// <summary>
        /// Three parallel groups of user, time, status and comment under the cb_, zr_ and zj_
        /// prefixes.
        /// </summary>
        public Field cb_user { get; set; }
        public Field cb_time { get; set; }
        public Field cb_status { get; set; }
        public Field cb_comment { get; set; }
        public Field dl_status { get; set; }
        public Field zr_user { get; set; }
        public Field zr_time { get; set; }
        public Field zr_status { get; set; }
        public Field zr_comment { get; set; }
        public Field zj_user { get; set; }
        public Field zj_time { get; set; }
        public Field zj_status { get; set; }
        public Field zj_comment { get; set; }
        public Field from_tool { get; set; }
        public Field group_code { get; set; }
        /// <summary>
        /// user, time, op, field and batch mirror the properties of Elog.
        /// </summary>
        public Field user { get; set; }
        public Field time { get; set; }
        public Field op { get; set; }
        public Field field { get; set; }
        public Field batch { get; set; }
        public Field pages { get; set; }
        public Field words { get; set; }
        public Field file_size { get; set; }
        public Field aria_id { get; set; }

        /// <summary>
        /// Finds the property called name and returns its Field's content as text. Example: if id
        /// holds a boxed 42, getValueString("id") gives "42". An unknown name, a null Field or null
        /// content gives "".
        /// </summary>
        public string getValueString(string name)
        {
            Type entityType = typeof(FlatRecord);
            // GetProperties runs on every call, so each lookup scans all the properties again.
            // FirstOrDefault yields null for a name with no exact match, such as "ID" for "id".
            var prop = entityType.GetProperties().FirstOrDefault(p => p.Name == name);
            if (prop != null)
            {
                // This cast holds because every public property of FlatRecord is a Field.
                Field f = (Field)prop.GetValue(this, null);
                // The result of ToString is checked as well, since an override can return null.
                if (f != null && f.content != null && f.content.ToString() != null)
                {
                    return f.content.ToString();
                }
            }
            // Both an unknown name and an empty field end here, so a caller can't tell them apart.
            return "";
        }

        /// <summary>
        /// Returns content typed by dataType: "int" unboxes to int, "datetime" to DateTime,
        /// anything else casts to string; an unknown name, a null Field or null content gives null.
        /// </summary>
        public object getValue(string name)
        {
            Type entityType = typeof(FlatRecord);
            var prop = entityType.GetProperties().FirstOrDefault(p => p.Name == name);
            if (prop != null)
            {
                // Same lookup and cast as in getValueString.
                Field f = (Field)prop.GetValue(this, null);
                if (f != null)
                {
                    // dataType is compared as an exact, case-sensitive string, so "Int" or "INT"
                    // falls through to the string branch.
                    if(f.dataType == "int")
                    {
                        // Unboxing needs content to be a boxed int exactly, or null; a boxed long
                        // would throw here.
                        return (int?)f.content;
                    }
                    else if(f.dataType == "datetime")
                    {
                        // content must be a boxed DateTime, or null, for this unbox.
                        return (DateTime?)f.content;
                    }
                    else
                    {
                        // For any other dataType, content must be a string or null; a boxed int
                        // with an unmatched dataType throws InvalidCastException here.
                        return (string)f.content;
                    }
                }
            }
            // Only an unknown name or a null Field reaches this line; null content already
            // returned null from the branches above.
            return null;
        }
    }
}
