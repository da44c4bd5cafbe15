/*
 * The grid shows a fresh list of rows built from the tracker's TQAs each time UpdateTQAs runs, and
 * TQAsViewPart calls it when the tracker asks. Each row looks up its own names in its document's
 * project settings when it is made. Selecting rows in the grid writes their revisions back to the
 * tracker. The chart is counted from the rows last listed, so it matches what the grid shows
 * rather than the tracker at the moment of the click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TQA
{
    /// <summary>
    /// The TQA window: a row for each TQA (its type, category and severity by their names in the document's project
    /// settings, its comment, the text it marks, where it is, who made it and when); the rows selected are the
    /// tracker's selected TQAs. Its chart button opens the chart of the TQAs listed: how many of each category at
    /// each severity.
    /// </summary>
    internal class TQAsViewPartControl : UserControl, IInternalUIControl
    {
        /// <summary>
        /// Colors for the chart's severity columns, taken in turn and wrapping round: with eight
        /// severities the eighth takes Firebrick again (7 % 7 = 0).
        /// </summary>
        private static readonly Color[] Palette = { Color.Firebrick, Color.DarkOrange, Color.Gold, Color.YellowGreen, Color.SteelBlue, Color.MediumPurple, Color.SlateGray };

        private readonly ITQATracker _tracker;
        /// <summary>
        /// The rows last bound to the grid; ChartData counts these, not a new call to GetTQAs.
        /// </summary>
        private List<TQARow> _rows = new List<TQARow>();

        public TQAsViewPartControl(ITQATracker tracker)
        {
            _tracker = tracker;
            // Columns are added by hand (AutoGenerateColumns is off), so only the nine below show,
            // in this order.
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false
            };
            // Each column's DataPropertyName is a TQARow property name, and that is how binding to
            // the row list fills the cells.
            AddColumn(nameof(TQARow.Type), StringResources.TQAsViewPartControl_TypeHeaderCaption);
            AddColumn(nameof(TQARow.Category), StringResources.TQAsViewPartControl_CategoryHeaderCaption);
            AddColumn(nameof(TQARow.Severity), StringResources.CommentsViewPartControl_SeverityHeaderCaption);
            AddColumn(nameof(TQARow.Comment), StringResources.CommentsViewPartControl_CommentHeaderCaption);
            AddColumn(nameof(TQARow.Text), StringResources.TQAsViewPartControl_TextHeaderCaption);
            AddColumn(nameof(TQARow.Document), StringResources.CommentsViewPartControl_DocumentHeaderCaption);
            AddColumn(nameof(TQARow.Segment), StringResources.CommentsViewPartControl_SegmentHeaderCaption);
            AddColumn(nameof(TQARow.User), StringResources.CommentsViewPartControl_UserHeaderCaption);
            AddColumn(nameof(TQARow.Date), StringResources.CommentsViewPartControl_DateHeaderCaption);
            Grid.SelectionChanged += Grid_SelectionChanged;
            ChartButton = new Button { Text = StringResources.TQAsViewPartControl_ShowChart, Dock = DockStyle.Top, Height = 24 };
            ChartButton.Click += ChartButton_Click;
            Controls.Add(Grid);
            Controls.Add(ChartButton);
        }

        public DataGridView Grid { get; }

        public Button ChartButton { get; }

        /// <summary>
        /// Lists the tracker's TQAs again.
        /// </summary>
        public void UpdateTQAs()
        {
            // Every TQARow loads its project's TQA settings in its constructor, so a relist loads
            // them once per TQA.
            _rows = _tracker.GetTQAs().Select(revision => new TQARow(revision)).ToList();
            Grid.DataSource = _rows;
        }

        /// <summary>
        /// The chart's data: a row for each category of the TQAs listed, a column for each severity (in the project's
        /// order), holding how many TQAs of that category are of that severity.
        /// </summary>
        public DataTable ChartData()
        {
            var table = new DataTable("TQAs");
            table.Columns.Add(StringResources.TQAsViewPartControl_CategoryHeaderCaption, typeof(string));
            // Severities missing from the project get int.MaxValue as their order, so their
            // columns come after the project's own; Distinct keeps one column per name.
            foreach (var severity in _rows.OrderBy(row => row.SeverityOrder).Select(row => row.Severity).Distinct())
            {
                table.Columns.Add(severity, typeof(int));
            }
            // For example, rows (Accuracy, Minor), (Accuracy, Major) and (Style, Minor), with
            // Minor before Major, give columns Category, Minor, Major and rows Accuracy 1 1 and
            // Style 1 0.
            foreach (var category in _rows.GroupBy(row => row.Category))
            {
                var values = new object[table.Columns.Count];
                values[0] = category.Key;
                // Column 0 holds the category name, so counting starts at 1, matching each row's
                // severity name to the column name.
                for (var i = 1; i < table.Columns.Count; i++)
                {
                    values[i] = category.Count(row => row.Severity == table.Columns[i].ColumnName);
                }
                // With no TQAs listed, the table has only the category column and no rows.
                table.Rows.Add(values);
            }
            return table;
        }

        private void ChartButton_Click(object sender, EventArgs e)
        {
            var data = ChartData();
            var dialog = new TQAChartViewerDlg();
            // One color per severity column (Columns.Count - 1). Math.Max still passes one color
            // when there are none: an empty list gives Range(0, 1).
            dialog.Setup(data, Enumerable.Range(0, Math.Max(1, data.Columns.Count - 1)).Select(i => Palette[i % Palette.Length]).ToArray());
            // The chart opens modeless, owned by the form that holds this control.
            dialog.Show(FindForm());
        }

        private void AddColumn(string property, string caption)
        {
            Grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = caption, Name = property });
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            // Bound items that are not TQARows are skipped. Each assignment raises the tracker's
            // SelectionChanged, even when nothing is selected.
            _tracker.SelectedRevisions = Grid.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => row.DataBoundItem as TQARow)
                .Where(row => row != null)
                .Select(row => row.Revision)
                .ToList();
        }

        /// <summary>
        /// A TQA as the window shows it.
        /// </summary>
        private class TQARow
        {
            public TQARow(IDocumentRevision revision)
            {
                Revision = revision;
                // With no project, the settings stay as a new object holds them, and names fall
                // back to the stored ids.
                var settings = new TranslationQualityAssessmentSettings();
                var project = revision.Document?.Descriptor?.Project;
                if (project != null)
                {
                    settings.LoadFeedbackCategories(project.Settings);
                    settings.LoadFeedbackSeverities(project.Settings);
                }
                Category = CategoryName(settings, revision.AssessmentCategory);
                // The severity is matched by its id as a string. If none matches, the raw id is
                // shown and sorts last through int.MaxValue.
                var severity = settings.Severities?.FirstOrDefault(item => item.Id.ToString() == revision.Severity);
                Severity = severity?.Name ?? revision.Severity;
                SeverityOrder = severity?.OrderInList ?? int.MaxValue;
            }

            public IDocumentRevision Revision { get; }

            public string Type
            {
                get
                {
                    // FeedbackAdded and FeedbackDeleted get their own captions; any other type,
                    // FeedbackComment among them, shows as a comment.
                    switch (Revision.Type)
                    {
                        case RevisionType.FeedbackAdded:
                            return StringResources.TQADlg_Addition;
                        case RevisionType.FeedbackDeleted:
                            return StringResources.TQADlg_Deletion;
                        default:
                            return StringResources.TQADlg_Comment;
                    }
                }
            }

            public string Category { get; }

            public string Severity { get; }

            public int SeverityOrder { get; }

            public string Comment => Revision.Comment;

            public string Text => Revision.Text;

            /// <summary>
            /// Null when the revision has no document; otherwise the file name comes from the node
            /// the revision sits in.
            /// </summary>
            public string Document => Revision.Document?.GetTranslatableFilename(Revision.Node);

            public string Segment => Revision.SegmentId.Id;

            public string User => Revision.Author;

            public DateTime? Date => Revision.Date;

            /// <summary>
            /// The category's (or subcategory's) name, with its parent's for a subcategory; the id when the project
            /// has no such category.
            /// </summary>
            private static string CategoryName(TranslationQualityAssessmentSettings settings, string id)
            {
                // Within each category, the top-level id is checked before its subcategories, and
                // the first match in settings order wins.
                foreach (var category in settings.Categories ?? Enumerable.Empty<ProjectApi.Settings.SettingTypes.AssessmentCategoryConfigurationItem>())
                {
                    if (category.Id.ToString() == id)
                    {
                        return category.Name;
                    }
                    var sub = category.SubCategories?.FirstOrDefault(item => item.Id.ToString() == id);
                    if (sub != null)
                    {
                        return category.Name + " - " + sub.Name;
                    }
                }
                return id;
            }
        }
    }
}
