/*
 * Checks the data list control on three shared documents bound as its data source, with one column
 * each for name, word count and status. Most tests put the list on a shown form and change
 * sorting, grouping, filtering or child rows. They then pump the message loop with
 * Application.DoEvents before reading the rows. The last test draws a single check box cell into a
 * bitmap and compares pixels.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Platform.UI.DataListControl;
using Xunit;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// The data list shows the objects bound to it, one row each, in the order of its sort column,
    /// grouped by its group column, with the rows the user selects.
    /// </summary>
    public class DataListTests
    {
        public class Document
        {
            public string Name { get; set; }

            public int Words { get; set; }

            public string Status { get; set; }
        }

        /// <summary>
        /// Shared by every test and never changed. The word counts differ, so each sort order has
        /// one answer, and two of the three share a status, so grouping gives a two-row and a
        /// one-row group.
        /// </summary>
        private static readonly List<Document> Documents = new List<Document>
        {
            new Document { Name = "Manual.docx", Words = 1200, Status = "Translated" },
            new Document { Name = "Brochure.pdf", Words = 350, Status = "Draft" },
            new Document { Name = "Help.htm", Words = 800, Status = "Translated" }
        };

        private static DataList CreateList()
        {
            var list = new DataList { Dock = DockStyle.Fill };
            list.Columns.Add(new DataListColumn("Name", "Name", 50, 200, false));
            list.Columns.Add(new DataListColumn("Words", "Words", 50, 80, false));
            list.Columns.Add(new DataListColumn("Status", "Status", 50, 120, false));
            list.DataSource = Documents;
            return list;
        }

        /// <summary>
        /// Lists the names in row order by casting each row's item to Document, so it fits only
        /// rows of documents.
        /// </summary>
        private static string[] Shown(DataList list) => list.Rows.Cast<DataListRow>().Select(r => ((Document)r.Item).Name).ToArray();

        [Fact]
        public void The_rows_follow_the_sort_column_and_order_and_keep_the_selection()
        {
            using (var form = new Form { ClientSize = new Size(480, 240), Text = "Documents" })
            {
                var list = CreateList();
                form.Controls.Add(list);
                form.Show();

                list.SortColumn = list.Columns[1];
                list.SortOrder = SortOrder.Ascending;
                Application.DoEvents();
                // Ascending words give 350, 800, 1200.
                Assert.Equal(new[] { "Brochure.pdf", "Help.htm", "Manual.docx" }, Shown(list));

                // Selects Manual.docx, last in ascending order.
                list.Rows[2].Selected = true;
                list.SortOrder = SortOrder.Descending;
                Application.DoEvents();
                Assert.Equal(new[] { "Manual.docx", "Help.htm", "Brochure.pdf" }, Shown(list));
                // After the order turns, the selection stays with the same document, now first,
                // rather than with the third row.
                Assert.Equal("Manual.docx", ((Document)list.SelectedRows.Cast<DataListRow>().Single().Item).Name);
                Screen.Shot("data-list");
            }
        }

        [Fact]
        public void Grouping_puts_the_rows_under_one_group_for_each_value()
        {
            using (var form = new Form())
            {
                var list = CreateList();
                form.Controls.Add(list);
                form.Show();

                list.GroupColumn = list.Columns[2];
                Application.DoEvents();

                // Keys each group by its status value with its row count; a repeated status would
                // make ToDictionary throw, so this also shows there is one group per value.
                var groups = list.Groups.Cast<DataListGroup>().ToDictionary(g => (string)g.Value, g => g.Rows.Count);
                Assert.Equal(2, groups.Count);
                Assert.Equal(2, groups["Translated"]);
                Assert.Equal(1, groups["Draft"]);
            }
        }

        private class TranslatedOnly : IDataListRowFilter
        {
            public bool Check(DataListRow row) => ((Document)row.Item).Status == "Translated";
        }

        [Fact]
        public void Turning_the_sort_order_of_a_filtered_grouped_list_keeps_each_group_in_order()
        {
            using (var form = new Form())
            {
                var list = CreateList();
                form.Controls.Add(list);
                form.Show();

                list.SortColumn = list.Columns[1];
                list.SortOrder = SortOrder.Ascending;
                list.GroupColumn = list.Columns[2];
                // Sorting, grouping and filtering are set one after another before a single
                // DoEvents, and the order turns last, after the filter.
                list.Filter = new TranslatedOnly();
                list.SortOrder = SortOrder.Descending;
                Application.DoEvents();

                // Draft is filtered out, so only Translated is left, with Manual.docx (1200) above
                // Help.htm (800).
                var group = list.Groups.Cast<DataListGroup>().Single();
                Assert.Equal(new[] { "Manual.docx", "Help.htm" }, group.Rows.Cast<DataListRow>().Select(r => ((Document)r.Item).Name));
                // Compares order only: Brochure.pdf is dropped before comparing, so whether Rows
                // still holds the filtered-out row does not matter here.
                Assert.Equal(new[] { "Manual.docx", "Help.htm" }, Shown(list).Where(n => n != "Brochure.pdf"));
            }
        }

        public class Part
        {
            public string Name { get; set; }
        }

        private class PartsOfDocuments : IDataListChildRowDataProvider
        {
            /// <summary>
            /// Part rows get false here, so they are given no children of their own.
            /// </summary>
            public bool ShouldCheckChildRowData(DataListRow row) => row.Item is Document;

            /// <summary>
            /// Every document gets two new parts on each call.
            /// </summary>
            public object GetChildRowData(DataListRow row) => new List<Part> { new Part { Name = "Cover" }, new Part { Name = "Index" } };
        }

        [Fact]
        public void Child_rows_of_another_type_show_their_own_values()
        {
            using (var form = new Form())
            {
                var list = CreateList();
                list.ChildRowDataProvider = new PartsOfDocuments();
                form.Controls.Add(list);
                form.Show();

                list.SortColumn = list.Columns[0];
                // The name sort puts Brochure.pdf first, and the expected rows show its two parts
                // right after it.
                list.Rows[0].Expanded = true;
                Application.DoEvents();

                var name = list.Columns[0];
                // Rows holds the child rows in place among the documents, and the name column
                // reads Part.Name for them.
                Assert.Equal(new[] { "Brochure.pdf", "Cover", "Index", "Help.htm", "Manual.docx" },
                    list.Rows.Cast<DataListRow>().Select(r => name.CellRenderer.GetText(r, name)));
            }
        }

        public class Step
        {
            public bool? Done { get; set; }
        }

        /// <summary>
        /// Draws the first row's cell for the column, with data as its value, into a 20 by 20
        /// bitmap and returns its pixels row by row: index i is the pixel at x = i % 20, y = i /
        /// 20, so index 21 is (1, 1).
        /// </summary>
        private static int[] Drawn(DataList list, DataListColumn column, object data)
        {
            using (var bitmap = new Bitmap(20, 20))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    column.CellRenderer.DrawCell(list, list.Rows[0], column, g, new Rectangle(0, 0, 20, 20), data);
                }
                return Enumerable.Range(0, 400).Select(i => bitmap.GetPixel(i % 20, i / 20).ToArgb()).ToArray();
            }
        }

        [Fact]
        public void A_check_box_cell_without_a_value_is_drawn_unchecked()
        {
            using (var list = new DataList())
            {
                var done = new CheckBoxDataListColumn { DataMember = "Done" };
                list.Columns.Add(done);
                // One step whose Done is null; the list is never shown, and the drawing goes to
                // the bitmap only.
                list.DataSource = new List<Step> { new Step() };

                // Passing null as the cell value must give the same pixels as passing false.
                Assert.Equal(Drawn(list, done, false), Drawn(list, done, null));
            }
        }
    }
}
