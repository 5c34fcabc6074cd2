/*
 * Checks how CommFunction.TranslateRecord turns the JSON text columns of an OriginRecord into flat
 * FlatRecord columns. Flat sets one column by reflection on a record that otherwise holds only id
 * and title, translates it alone and reads a value back through getValueString. The theory cases
 * cover arrays numbered from 1 by position, an array nested inside an object, and plain objects.
 * The last two tests cover empty objects and JSON that cannot be parsed.
 */
using System.Collections.Generic;
using System.Linq;
using CbManager7.Define;
using CbManager7.Models;
using Newtonsoft.Json;
using Xunit;

namespace CbManager7.Tests
{
    /// <summary>
    /// CommFunction.TranslateRecord: the JSON-text columns of a record become the flat columns
    /// that the list, the edits and the file jobs read.
    /// </summary>
    public class TranslateRecordTests
    {
        /// <summary>
        /// Numbering follows position, so organ_id3 comes from the third author even though the
        /// first two have no such key.
        /// </summary>
        const string Authors = "[{\"author\":\"甲\",\"email\":\"a@x.org\"},{\"author\":\"乙\",\"email\":\"b@x.org\"},"
            + "{\"author\":\"丙\",\"organ_id\":\"O3\"},{\"author\":\"丁\"}]";
        /// <summary>
        /// Entries 2 to 5 are empty, so db_name6 checks that the sixth element keeps its number
        /// instead of being packed down.
        /// </summary>
        const string Dbs = "[{\"db_name\":\"d1\",\"category\":\"c1\"},{},{},{},{},{\"db_name\":\"d6\",\"category\":\"c6\"},{\"db_name\":\"d7\"}]";
        /// <summary>
        /// The school array sits inside an object, so its entries number as school_name1 to 3 next
        /// to the plain degree column.
        /// </summary>
        const string Thesis = "{\"degree\":\"硕士\",\"school\":[{\"school_name\":\"甲大学\"},{\"school_name\":\"乙大学\"},"
            + "{\"school_name\":\"丙大学\",\"state_code\":\"BJ\"}]}";

        static FlatRecord Flat(string column, string json)
        {
            var r = new OriginRecord { id = 7, title = "t" };
            // The column name must match an OriginRecord property exactly, since it is looked up
            // by reflection.
            typeof(OriginRecord).GetProperty(column).SetValue(r, json);
            return CommFunction.TranslateRecord(new List<OriginRecord> { r }).Single();
        }

        [Theory]
        [InlineData("author_json", Authors, "author1", "甲")]
        [InlineData("author_json", Authors, "email2", "b@x.org")]
        [InlineData("author_json", Authors, "organ_id3", "O3")]
        [InlineData("db_json", Dbs, "category1", "c1")]
        [InlineData("db_json", Dbs, "db_name6", "d6")]
        [InlineData("publish_json", "{\"publish_time\":\"2024-03-05\",\"year\":2024,\"month\":3}", "year", "2024")]
        [InlineData("series_json", "{\"series_name\":\"情报学报\",\"issue\":\"7\"}", "issue", "7")]
        [InlineData("source_json", "{\"file_name\":\"a.pdf\",\"local_path\":\"\\\\f\\\\a.pdf\",\"unknown\":1}", "local_path", "\\f\\a.pdf")]
        [InlineData("dissertation_json", Thesis, "degree", "硕士")]
        [InlineData("dissertation_json", Thesis, "school_name2", "乙大学")]
        [InlineData("dissertation_json", Thesis, "state_code3", "BJ")]
        [InlineData("evaluation_json", "{\"encrypted\":1,\"mirror_quality\":77}", "mirror_quality", "77")]
        [InlineData("fulltext_json", "{\"reference\":\"[1] r\",\"full_content\":\"全文\"}", "full_content", "全文")]
        [InlineData("process_json", "{\"cb_status\":4,\"zr_status\":2,\"group_code\":\"pkg_a\"}", "zr_status", "2")]
        [InlineData("process_json", "{\"cb_status\":4,\"zr_status\":2,\"group_code\":\"pkg_a\"}", "group_code", "pkg_a")]
        public void EachJsonGroupFlattensIntoItsColumns(string column, string json, string field, string expected)
        {
            var flat = Flat(column, json);
            // A JSON number such as year 2024 comes back as the string "2024"; the id check shows
            // plain columns pass through unchanged.
            Assert.Equal(expected, flat.getValueString(field));
            Assert.Equal("7", flat.getValueString("id"));
        }

        // "{}" stands for "nothing" in every group, also where the group is an array
        [Fact]
        public void EmptyObjectGivesEmptyColumns()
        {
            // An empty object in an array-shaped group gives null numbered columns. In an
            // object-shaped group, file_name must come out as an empty string and cb_status as 0.
            var r = new OriginRecord { id = 1, author_json = "{}", db_json = "{}", source_json = "{}", dissertation_json = "{}", process_json = "{}" };
            var flat = CommFunction.TranslateRecord(new List<OriginRecord> { r }).Single();
            Assert.NotNull(flat.file_name);
            Assert.Equal("", flat.getValueString("file_name"));
            Assert.Equal("", flat.getValueString("degree"));
            Assert.Null(flat.school_name1);
            Assert.Null(flat.author1);
            Assert.Null(flat.db_name1);
            Assert.Equal("0", flat.getValueString("cb_status"));
        }

        [Fact]
        public void BadJsonFailsTheWholePage()
        {
            var good = new OriginRecord { id = 1, source_json = "{\"file_name\":\"a.pdf\"}" };
            var bad = new OriginRecord { id = 2, author_json = "[{\"author\":" };
            // One unreadable record makes the whole list fail, even though the first record is
            // valid.
            Assert.ThrowsAny<JsonException>(() => CommFunction.TranslateRecord(new List<OriginRecord> { good, bad }));
            var page = JsonConvert.SerializeObject(new { total = 2, list = new[] { good, bad } });
            // SomeResultHandle over the same page returns an empty result rather than the one good
            // record.
            Assert.Empty(CommFunction.SomeResultHandle(page));
        }
    }
}
