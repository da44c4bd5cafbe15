/*
 * Shows the repository's comments in a read-only grid with one text column for each
 * CommentViewModel property, and writes the grid's row selection back to the repository. The
 * constructor builds the grid, adds its columns and hooks the selection handler. UpdateComments
 * binds the grid to a fresh list of view models made from GetComments, so the grid shows what the
 * repository held at the last call. Each selection change replaces the repository's
 * SelectedComments with the comments behind the selected rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
    /// <summary>
    /// The comments window: a row for each comment of the active document; the rows selected are the repository's
    /// selected comments.
    /// </summary>
    internal class CommentsViewPartControl : UserControl, IInternalUIControl
    {
        private readonly ICommentsRepository _repository;

        public CommentsViewPartControl(ICommentsRepository repository)
        {
            _repository = repository;
            // Columns are not generated, so only the columns added below appear; with no added or
            // deleted rows and whole-row selection, each grid row stands for exactly one bound
            // view model.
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
            // Each column binds to the CommentViewModel property of the same name, so renaming a
            // property through nameof keeps the binding.
            AddColumn(nameof(CommentViewModel.Severity), StringResources.CommentsViewPartControl_SeverityHeaderCaption);
            AddColumn(nameof(CommentViewModel.Comment), StringResources.CommentsViewPartControl_CommentHeaderCaption);
            AddColumn(nameof(CommentViewModel.Document), StringResources.CommentsViewPartControl_DocumentHeaderCaption);
            AddColumn(nameof(CommentViewModel.Scope), StringResources.CommentsViewPartControl_ScopeHeaderCaption);
            AddColumn(nameof(CommentViewModel.Segment), StringResources.CommentsViewPartControl_SegmentHeaderCaption);
            AddColumn(nameof(CommentViewModel.User), StringResources.CommentsViewPartControl_UserHeaderCaption);
            AddColumn(nameof(CommentViewModel.Date), StringResources.CommentsViewPartControl_DateHeaderCaption);
            AddColumn(nameof(CommentViewModel.Version), StringResources.CommentsViewPartControl_VersionHeaderCaption);
            AddColumn(nameof(CommentViewModel.Id), StringResources.CommentsViewPartControl_IDHeaderCaption);
            Grid.SelectionChanged += Grid_SelectionChanged;
            Controls.Add(Grid);
        }

        public DataGridView Grid { get; }

        /// <summary>
        /// Lists the repository's comments again.
        /// </summary>
        public void UpdateComments()
        {
            // The list is a snapshot taken now; binding it replaces all rows, and later repository
            // changes show only on the next call.
            Grid.DataSource = _repository.GetComments().Select(comment => new CommentViewModel(comment)).ToList();
        }

        private void AddColumn(string property, string caption)
        {
            // The column's Name is the property name too, so a column can be looked up in
            // Grid.Columns by its property.
            Grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = caption, Name = property });
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            // Rows without a CommentViewModel behind them are skipped; with no row selected the
            // repository gets an empty list, not null.
            _repository.SelectedComments = Grid.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => row.DataBoundItem as CommentViewModel)
                .Where(model => model != null)
                .Select(model => model.DocumentComment)
                .ToList();
        }
    }
}
