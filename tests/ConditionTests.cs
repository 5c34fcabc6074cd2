/*
 * Drives the main form's condition controls through the Ui helper and checks the SQL where text
 * that ends up in the condition box. The constructor opens the main window, runs Ui.Reset and
 * clears every combo and the box, so each test starts from an empty condition. Pick and Status
 * then set controls the way a user would, and the tests expect the box to follow each change. Some
 * tests feed the box to SearchTests.Search and compare the ids found with the fixed layout of this
 * month's table. The later theories call ShowSql, Forms.SearchSub, vars.fields and MySorter
 * directly.
 */
using System.Linq;
using System.Windows.Forms;
using CbManager7.Define;
using CbManager7.Handlers;
using Xunit;

namespace CbManager7.Tests
{
    /// <summary>J5, J6 and the rules under them: building the condition in the condition box.</summary>
    public class ConditionTests
    {
        readonly Form1 f;
        readonly ToolStripTextBox box;

        public ConditionTests()
        {
            f = MainWindow.Open();
            Ui.Reset();
            // Clear needs the box field, so the box has to be fetched before it is called.
            box = C<ToolStripTextBox>("tstbSearchCondition");
            Clear();
        }

        /// <summary>
        /// Every control is looked up on the form by its designer name through Ui.Field, so a
        /// renamed control fails here rather than in an assertion.
        /// </summary>
        T C<T>(string name) => Ui.Field<T>(f, name);
        /// <summary>
        /// Read through Ui.Get like every other control access here, so the assertions see the text
        /// the form's handlers last wrote.
        /// </summary>
        string Box => Ui.Get(() => box.Text);

        /// <summary>Field, condition and status combos back to their first entries, an empty box.</summary>
        void Clear() => Ui.Do(() =>
        {
            C<ToolStripComboBox>("tscbfield").SelectedIndex = 0;
            C<ToolStripComboBox>("tscbcondition").SelectedIndex = 1;
            C<ToolStripTextBox>("tstbcontent").Text = "";
            C<ToolStripComboBox>("tscbDlCbZr").SelectedIndex = 0;
            // The box is emptied last because setting the combos can itself write a clause into
            // it, as J5 shows when the field goes back to index 0.
            box.Text = "";
        });

        /// <summary>Chooses field, condition and content as a user does, in that order.</summary>
        void Pick(string field, string condition, string content) => Ui.Do(() =>
        {
            // A null argument leaves that control as it is, so a test can change only the content,
            // as J5 does with Pick(null, null, "会议论文").
            if (field != null) C<ToolStripComboBox>("tscbfield").SelectedItem = field;
            if (condition != null) C<ToolStripComboBox>("tscbcondition").SelectedItem = condition;
            if (content != null) C<ToolStripTextBox>("tstbcontent").Text = content;
        });

        void Status(string prefix) => Ui.Do(() =>
        {
            var cb = C<ToolStripComboBox>("tscbDlCbZr");
            // A null prefix selects index 0, which drops the status clause again. Otherwise the
            // first item starting with the prefix is chosen, for example "dl:8", which adds
            // "process_json->'$.dl_status' = 8". If no item matches, FindIndex gives -1 and the
            // combo ends up with no selection.
            cb.SelectedIndex = prefix == null ? 0 : cb.Items.Cast<string>().ToList().FindIndex(x => x.StartsWith(prefix));
        });

        [Fact]
        public void J5_BuildReplaceRemoveAndSearch()
        {
            Pick("doc_type", "等于", "学位论文");
            Assert.Equal("where doc_type = '学位论文'", Box);
            Status("dl:8");
            Assert.Equal("where doc_type = '学位论文' and process_json->'$.dl_status' = 8", Box);
            Status(null);
            Assert.Equal("where doc_type = '学位论文'", Box);
            // With the status cleared, the search should return ids 3, 6 … 30, the rows whose
            // doc_type is 学位论文.
            SearchTests.Search(SearchTests.Now, Box);
            Assert.Equal(Enumerable.Range(1, 10).Select(i => 3 * i), SearchTests.Ids().OrderBy(i => i));
            // Changing only the content replaces the existing doc_type clause instead of adding a
            // second one.
            Pick(null, null, "会议论文");
            Assert.Equal("where doc_type = '会议论文'", Box);
            Ui.Do(() => box.Text = "where id > 0");
            // After the box is typed over, this menu item appends the combos' current clause to
            // the typed text with "and".
            Ui.Click(f, "下ToolStripMenuItem");
            Assert.Equal("where id > 0 and doc_type = '会议论文'", Box);
            // Empty content becomes "= '' or … is null", so both empty and missing values match.
            Pick(null, null, "");
            Assert.Equal("where id > 0 and doc_type = '' or doc_type is null", Box);
            // Putting the field back to index 0 removes the doc_type clause and leaves the typed
            // part alone.
            Ui.Do(() => C<ToolStripComboBox>("tscbfield").SelectedIndex = 0);
            Assert.Equal("where id > 0", Box);
        }

        [Fact]
        public void J5_DoubleClickStartsAFreshCondition()
        {
            Pick("location", "等于", "北京");
            // The handler is called by name with the box as sender. Trim allows for trailing space
            // after "where", and the field and content are expected to be reset too.
            Ui.Do(() => Ui.Call(f, "tstbSearchCondition_DoubleClick", box, System.EventArgs.Empty));
            Assert.Equal("where", Box.Trim());
            Assert.Equal(0, Ui.Get(() => C<ToolStripComboBox>("tscbfield").SelectedIndex));
            Assert.Equal("", Ui.Get(() => C<ToolStripTextBox>("tstbcontent").Text));
        }

        /// <summary>zr:0;null (待著录) is zr_status 0 or none: ids 4, 8 … (0) and 3, 7 … (none).</summary>
        [Fact]
        public void J5_StatusPendingFindsZeroOrMissing()
        {
            Status("zr:0;null");
            Assert.StartsWith("where process_json->'$.zr_status' = 0 or ", Box);
            SearchTests.Search(SearchTests.Now, Box);
            // 15 of the 30 ids are expected: those with i % 4 equal to 0 or 3.
            Assert.Equal(Enumerable.Range(1, 30).Where(i => i % 4 == 0 || i % 4 == 3), SearchTests.Ids().OrderBy(i => i));
        }

        [Fact]
        public void J5_NoFieldChosenBuildsNothing()
        {
            // SearchSub is called with the combos as Clear left them, so no field is chosen; it
            // returns an empty clause and writes its prompt into tslbmsg.
            var r = Ui.Get(() => Forms.SearchSub(MainWindow.List, C<ToolStripComboBox>("tscbfield"), C<ToolStripComboBox>("tscbcondition"),
                C<ToolStripTextBox>("tstbcontent"), C<ToolStripLabel>("tslbmsg"), true));
            Assert.Equal("", r);
            Assert.Equal("请选择字段或条件！", Ui.Get(() => C<ToolStripLabel>("tslbmsg").Text));
        }

        /// <summary>Forms.SearchSub/GetEnd per data type and condition, as the combos build it.</summary>
        [Theory]
        [InlineData("title", "等于", "O'Brien", "title = 'O''Brien'")]
        [InlineData("location", "不等于", "", "location != '' and location is not null")]
        [InlineData("year", "大于", "2020", "publish_json->'$.year' > 2020")]
        [InlineData("year", "等于", "x", "publish_json->'$.year' = 0 or publish_json->'$.year'  is null")]
        [InlineData("cb_status", "不等于", "0", "process_json->'$.cb_status' != 0 and process_json->'$.cb_status'  is not null")]
        [InlineData("cb_time", "小于", "2024-01-05", "process_json->'$.cb_time' < '2024-01-05 00:00:00'")]
        [InlineData("cb_time", "开头于", "2024-01", "process_json->'$.cb_time' like '\"2024-01%'")]
        [InlineData("file_name", "结尾于", "txt", "source_json->'$.file_name' like '%txt\"'")]
        [InlineData("author2", "相似于", "张", "author_json->'$[1].author' like '%张%'")]
        [InlineData("school_name1", "等于", "", "dissertation_json->'$.school[0].school_name' = '' or dissertation_json->'$.school[0].school_name' is null or json_contains_path(dissertation_json,'one','$.school[0].school_name')=0")]
        public void SearchSub_BuildsTheClause(string field, string condition, string content, string clause)
        {
            // Clear left the box empty, so the clause comes after a bare "where ". In the cases:
            // O'Brien's quote is doubled; a year of "x" becomes 0; a cb_time date gets "
            // 00:00:00"; starts-with and ends-with put a double quote inside the like pattern,
            // next to the JSON text; author2 maps to slot $[1]; an empty school_name1 also matches
            // a missing path through json_contains_path.
            Pick(field, condition, content);
            Assert.Equal("where " + clause, Box);
        }

        /// <summary>ShowSql and RemoveBeforeWhereAnd: append, replace and remove a clause.</summary>
        [Theory]
        [InlineData("", "", "a = 1", "where a = 1")]
        [InlineData("where", "", "a = 1", "where a = 1")]
        [InlineData("where b = 2", "", "a = 1", "where b = 2 and a = 1")]
        [InlineData("where b = 2 and a = 1", "a = 1", "a = 3", "where b = 2 and a = 3")]
        [InlineData("where a = 1", "a = 1", "", "where")]
        [InlineData("where b = 2 and a = 1", "a = 1", "", "where b = 2")]
        [InlineData("where b = 2 or a = 1", "a = 1", "", "where b = 2")]
        [InlineData("where b = 2 and c = 3 and a = 1", "a = 1", "", "where b = 2 and c = 3")]
        [InlineData("where b = 2 and a = 1 and c = 3", "a = 1", "", "where b = 2 and c = 3")]
        [InlineData("where a = 1 and b = 2", "a = 1", "", "where b = 2")]
        public void ShowSql_EditsTheConditionBox(string text, string old, string add, string expected)
        {
            Ui.Do(() => box.Text = text);
            // ShowSql(old, add) takes old out of the box together with the and/or that joins it to
            // a neighbour, then appends add after "where" or with "and". A bare "where" stays when
            // nothing is left, and an empty box gets "where" first.
            Ui.Do(() => Ui.Call(f, "ShowSql", old, add));
            Assert.Equal(expected, Box);
        }

        /// <summary>J6: cms1 → 搜索此字段 fills field and content; and / or append the clicked cell.</summary>
        [Fact]
        public void J6_SearchThisFieldThenSearch()
        {
            // The search fills the list so that GetColumnIndex can find the location column. Clear
            // runs after it so the box is empty before the click.
            SearchTests.Search(SearchTests.Now, "where id > 0");
            Clear();
            // These two values are set the way a right-click on a location cell holding 北京 would
            // set them.
            vars.CurrentSelectedColumnIndex = Ui.Get(() => Forms.GetColumnIndex(MainWindow.List, "location"));
            vars.ClipBoardData = "北京";
            Ui.Click(f, "tssiSearchThisField");
            Assert.Equal("location", Ui.Get(() => C<ToolStripComboBox>("tscbfield").Text));
            Assert.Equal("where location = '北京'", Box);
            SearchTests.Search(SearchTests.Now, Box);
            // Rows with location 北京 are expected to be ids 4, 8 … 28.
            Assert.Equal(Enumerable.Range(1, 7).Select(i => 4 * i), SearchTests.Ids().OrderBy(i => i));
        }

        [Theory]
        [InlineData("andToolStripMenuItem", "location", "O'Neil", " and location='O''Neil'")]
        [InlineData("orToolStripMenuItem", "year", "2020", " or publish_json->'$.year'=2020")]
        [InlineData("andToolStripMenuItem", "cb_time", "2024-03-05 10:00:00", " and process_json->'$.cb_time' like '\"2024-03-05%'")]
        [InlineData("orToolStripMenuItem", "author2", "张三", " or author_json->'$[1].author'='张三'")]
        public void J6_AndOrAppendTheClickedCell(string item, string column, string value, string clause)
        {
            SearchTests.Search(SearchTests.Now, "where id > 0");
            // The and/or items write the clicked cell with no spaces around "=". A cb_time value
            // is cut to its date and matched with like, and a single quote is doubled.
            vars.CurrentSelectedColumnIndex = Ui.Get(() => Forms.GetColumnIndex(MainWindow.List, column));
            vars.ClipBoardData = value;
            Ui.Click(f, item);
            Assert.Equal("where id > 0" + clause, Box);
        }

        /// <summary>Field: JSON group, array slot, path and real name as derived from the name.</summary>
        [Theory]
        [InlineData("author2", "author_json", 1, "$[1].author", "author", "string")]
        [InlineData("school_name3", "dissertation_json", 2, "$.school[2].school_name", "school_name", "string")]
        [InlineData("db_name1", "db_json", 0, "$[0].db_name", "db_name", "string")]
        [InlineData("cb_status", "process_json", -1, "$.cb_status", "cb_status", "int")]
        [InlineData("cb_time", "process_json", -1, "$.cb_time", "cb_time", "datetime")]
        [InlineData("title", null, -1, "", "title", "string")]
        [InlineData("publish_time", "publish_json", -1, "$.publish_time", "publish_time", "string")]
        [InlineData("organization", "source_json", -1, "$.organization", "organization", "string")]
        [InlineData("source_md5", "source_json", -1, "$.source_md5", "source_md5", "string")]
        public void Field_GroupPositionAndType(string name, string group, int pos, string sub, string real, string type)
        {
            // First throws if no field has this name, so a renamed field fails the case.
            var fd = vars.fields.First(x => x.name == name);
            // The numeric suffix is one-based, so author2 gives slot 1 and path $[1].author, while
            // school_name3 gives slot 2 under $.school. Plain columns such as title have no group,
            // slot -1 and an empty path.
            Assert.Equal((group, pos, sub, real, type), (fd.fieldGroupName, fd.arrayPos, fd.GetSubFieldName(), fd.GetRealFieldName(), fd.dataType));
        }

        /// <summary>MySorter: column 0 as numbers, other columns as text, either way round.</summary>
        [Theory]
        [InlineData(0, SortOrder.Ascending, "2 9 10")]
        [InlineData(0, SortOrder.Descending, "10 9 2")]
        [InlineData(1, SortOrder.Ascending, "10 9 2")]
        [InlineData(1, SortOrder.Descending, "2 9 10")]
        public void MySorter_Orders(int column, SortOrder order, string ids)
        {
            // Column 0 holds 9, 10 and 2, and column 1 holds b, a and c, so the two columns put
            // the rows in opposite orders.
            var items = new[] { new ListViewItem(new[] { "9", "b" }), new ListViewItem(new[] { "10", "a" }), new ListViewItem(new[] { "2", "c" }) }.ToList();
            items.Sort(new MySorter { ColumnIndex = column, SortOrder = order });
            // Text is the first subitem, so the result is always read back as ids. Ascending by
            // column 1 gives a, b, c, which is "10 9 2".
            Assert.Equal(ids, string.Join(" ", items.Select(i => i.Text)));
        }
    }
}
