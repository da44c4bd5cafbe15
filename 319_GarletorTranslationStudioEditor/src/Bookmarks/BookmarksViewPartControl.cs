/*
 * Shows the bookmark list in a read-only grid bound to a list owned by the caller, and routes
 * toolbar, keyboard and mouse actions to the repository, navigator and dialog presenter. The grid
 * never changes the bound list itself; removals go to the repository, and the owner rebuilds the
 * list in response. Buttons are enabled from the current selection each time it changes, and the
 * Add button also follows the active document. The type column holds the enum value, which is
 * turned into an icon while cells are formatted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    [ExcludeFromCodeCoverage]
    internal partial class BookmarksViewPartControl : UserControl, IInternalUIControl
    {
        private readonly IBookmarkRepository _bookmarkRepository;
        private readonly IEditorService _editorService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IBookmarkNavigator _navigator;
        private readonly IBookmarkDialogsPresenter _bookmarkDialogsPresenter;

        public BookmarksViewPartControl(SortableList<Bookmark> source, IBookmarkRepository bookmarkRepository,
            IEditorService editorService, IProjectManagementService projectManagementService,
        IBookmarkNavigator navigator, IBookmarkDialogsPresenter bookmarkDialogsPresenter)
        {
            InitializeComponent();
            // Columns are built by hand below, so automatic generation is turned off to keep extra
            // bound properties from appearing.
            DataGridView.AutoGenerateColumns = false;
            DataGridView.DataSource = source;

            // Binds the raw BookmarkType value; DataGridView_CellFormatting swaps it for an image
            // per row.
            var iconColumn = new DataGridViewImageColumn
            {
                Name = "",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = nameof(Bookmark.BookmarkType),
                ValuesAreIcons = true
            };

            var projectColumn = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = nameof(Bookmark.ProjectName),
                HeaderText = StringResources.Project,
                Name = "Project",
                ValueType = typeof(string),
            };

            // With no auto-sizing this column keeps its set width however long the file names are.
            var fileColumn = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DataPropertyName = nameof(Bookmark.ActiveFileName),
                HeaderText = StringResources.File,
                Name = "File",
                ValueType = typeof(string),
            };
            var segmentColumn = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                DataPropertyName = nameof(Bookmark.SegmentNumber),
                HeaderText = StringResources.Segment,
                Name = "Segment",
                ValueType = typeof(string),
            };

            // Binds to a property named Text by string and takes the remaining width.
            var notesColumn = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Text",
                HeaderText = StringResources.Notes,
                Name = "Notes",
                ValueType = typeof(string),
            };

            _bookmarkRepository = bookmarkRepository;
            _editorService = editorService;
            _editorService.ActiveDocumentChanged += _editorService_ActiveDocumentChanged;
            _projectManagementService = projectManagementService;
            _navigator = navigator;
            _bookmarkDialogsPresenter = bookmarkDialogsPresenter;
            DataGridView.Columns.AddRange(iconColumn, projectColumn, fileColumn, segmentColumn, notesColumn);
            DataGridView.SelectionChanged += DataGridView_SelectionChanged;
            DataGridView.DoubleClick += DataGridView_DoubleClick;
            DataGridView.KeyDown += DataGridView_KeyDown;
            // Starts with the saved filter; the view part attaches its SelectedIndexChanged
            // handler only after construction, so this assignment does not trigger a rebuild.
            FilterComboBox.SelectedIndex = (int)_bookmarkRepository.Config.BookmarksFilter;
            AddBookmarkButton.Image = IconUtil.IconToBitmap(ImageResources.bookmark_blue_add, 16, 16);
            AddBookmarkButton.Click += AddBookmarkButton_Click;
            EditToolStripButton.Image = IconUtil.IconToBitmap(ImageResources.bookmark_blue_edit, 16, 16);
            EditToolStripButton.Click += EditToolStripButton_Click;
            DeleteToolStripButton.Image = IconUtil.IconToBitmap(ImageResources.bookmark_blue_delete, 16, 16);
            DeleteToolStripButton.Click += DeleteToolStripButton_Click;
            GotoToolStripButton.Image = IconUtil.IconToBitmap(ImageResources.bookmark_blue_next, 16, 16);
            GotoToolStripButton.Click += GotoToolStripButton_Click;
            DataGridView.CellFormatting += DataGridView_CellFormatting;
        }

        /// <summary>
        /// Navigates to the first selected bookmark only, even when several rows are selected.
        /// </summary>
        private void GotoToolStripButton_Click(object sender, EventArgs e)
        {
            _navigator.GoToBookmark(SelectedBookmarks.First());
        }

        /// <summary>
        /// Enabled only with exactly one manual bookmark selected, so First is that bookmark.
        /// </summary>
        private void EditToolStripButton_Click(object sender, EventArgs e)
        {
            _bookmarkDialogsPresenter.ShowEditBookmarkDialog(SelectedBookmarks.First());
        }

        private void AddBookmarkButton_Click(object sender, EventArgs e)
        {
            _bookmarkDialogsPresenter.ShowAddBookmarkDialog();
        }

        private void DataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key stops the grid's own Enter handling from moving the
                // selection to the next row before navigating.
                e.SuppressKeyPress = true;
                if (SelectedBookmarks.Count == 1)
                {
                    _navigator.GoToBookmark(SelectedBookmarks.First());
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Only manual bookmarks are removed by the Delete key; automatic ones in the
                // selection are skipped, and nothing is sent when none are manual.
                var bookmarks = SelectedBookmarks.Where(x => x.BookmarkType == BookmarkType.Manual);
                if (bookmarks.Any())
                {
                    _bookmarkRepository.Remove(bookmarks);
                }
            }
        }

        private void _editorService_ActiveDocumentChanged(IDocument obj)
        {
            AddBookmarkButton.Enabled = _editorService.ActiveDocument != null;
        }

        private void DataGridView_DoubleClick(object sender, EventArgs e)
        {
            if (SelectedBookmarks.Count == 1)
            {
                _navigator.GoToBookmark(SelectedBookmarks.First());
            }
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }


        /// <summary>
        /// Removes every selected bookmark; UpdateButtons enables this only when all of them are
        /// manual.
        /// </summary>
        private void DeleteToolStripButton_Click(object sender, EventArgs e)
        {
            _bookmarkRepository.Remove(SelectedBookmarks);
        }

        /// <summary>
        /// Reads the selection once into a local list, since SelectedBookmarks builds a new list on
        /// every access. Called on selection changes and after each rebuild by the view part.
        /// </summary>
        public void UpdateButtons()
        {
            var bookmarks = SelectedBookmarks;
            AddBookmarkButton.Enabled = _editorService.ActiveDocument != null;
            // Go to needs at least one selected bookmark whose project Guid is among the loaded
            // projects.
            GotoToolStripButton.Enabled = bookmarks.Any() && bookmarks.Any(b => _projectManagementService.Projects.FirstOrDefault(p => p.Guid == b.ProjectId) != null);
            DeleteToolStripButton.Enabled = bookmarks.Any() && bookmarks.All(b => b.BookmarkType == BookmarkType.Manual);
            EditToolStripButton.Enabled = bookmarks.Count == 1 && bookmarks[0].BookmarkType == BookmarkType.Manual;
        }

        /// <summary>
        /// Maps each selected grid row back to its bound Bookmark, in the grid's SelectedRows
        /// order; empty when nothing is selected.
        /// </summary>
        public List<Bookmark> SelectedBookmarks
        {
            get
            {
                var bookMarks = new List<Bookmark>();
                foreach (DataGridViewRow row in DataGridView.SelectedRows)
                {
                    var bookmark = (Bookmark)row.DataBoundItem;
                    bookMarks.Add(bookmark);
                }
                return bookMarks;
            }
        }

        private void DataGridView_CellFormatting(object sender,DataGridViewCellFormattingEventArgs e)
        {
            // Matches on the bound property name rather than the column index; Manual shows the
            // blue icon, every other type the green one. Setting FormattingApplied keeps the grid
            // from converting the value again.
            if (DataGridView.Columns[e.ColumnIndex].DataPropertyName == "BookmarkType" && e.Value != null)
            {
                var bookmarkType = (BookmarkType)e.Value;
                var image = bookmarkType == BookmarkType.Manual ? ImageResources.bookmark_blue : ImageResources.bookmark_green;
                e.Value = image;
                e.FormattingApplied = true;
            }
        }
    }
}
