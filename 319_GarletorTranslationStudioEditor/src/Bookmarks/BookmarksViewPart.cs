/*
 * Hosts the bookmarks panel: keeps a sorted, bindable list of the bookmarks that fit the current
 * project, the active document and the chosen filter, and hands it to a control it creates on
 * first request. On init it removes bookmarks whose project or files are gone, asking the user
 * first when a manual one is among them. Once the control exists, changes to the current project,
 * the filter box, the repository or the automatic bookmarks all rebuild the list through one path.
 * That path clears, refills and sorts the list, then refreshes the control's buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    using Garletor.Core.Settings;

    internal class BookmarksViewPart : AbstractViewPart
    {
        private readonly IBookmarkRepository _bookmarkRepository;
        /// <summary>
        /// Bound to the control's grid, so it is cleared and refilled in place rather than
        /// replaced; its comparer sets the order used by Sort.
        /// </summary>
        private readonly SortableList<Bookmark> _bookmarksView;
        private readonly IMessageService _messageService;
        private readonly IEditorService _editorService;
        private readonly IBookmarkDialogsPresenter _bookmarkDialogsPresenter;
        private readonly IBookmarkNavigator _bookmarkNavigator;
        private readonly IProjectManagementService _projectManagementService;

        /// <summary>
        /// Null until GetControl runs; UpdateBookmarksView does nothing while it is null.
        /// </summary>
        private BookmarksViewPartControl _control;

        public BookmarksViewPart(IBookmarkRepository bookmarksRepository, IMessageService messageService,
            IEditorService editorService, IBookmarkDialogsPresenter bookmarkDialogsPresenter,
            IBookmarkNavigator bookmarkNavigator, IProjectManagementService projectManagementService)
        {
            _bookmarkRepository = bookmarksRepository;
            _messageService = messageService;
            _editorService = editorService;
            _bookmarkDialogsPresenter = bookmarkDialogsPresenter;
            _bookmarkNavigator = bookmarkNavigator;
            _projectManagementService = projectManagementService;
            _bookmarksView = new SortableList<Bookmark>
            {
                Comparer = new BookmarksListComparer()
            };
        }

        protected override void OnInit(ISettingsGroup settings)
        {
            CheckForBookmarksBelongingToRemovedProjectsOrFiles();
        }

        public override IInternalUIControl GetControl()
        {
            // Creation and event wiring happen once, so handlers are never attached twice; the
            // explicit refresh at the end fills the grid because the subscriptions only react to
            // later changes.
            if (_control == null)
            {
                _control = new BookmarksViewPartControl(_bookmarksView, _bookmarkRepository, _editorService,
                    _projectManagementService, _bookmarkNavigator, _bookmarkDialogsPresenter);
                _projectManagementService.CurrentProjectChanged += UpdateView;
                _control.FilterComboBox.SelectedIndexChanged += UpdateView;
                _bookmarkRepository.RepositoryChanged += UpdateView;
                _bookmarkNavigator.AutoBookmarksUpdated += UpdateView;
                UpdateBookmarksView();
            }

            return _control;
        }

        private void UpdateView(object sender, EventArgs e)
        {
            UpdateBookmarksView();
        }

        private void CheckForBookmarksBelongingToRemovedProjectsOrFiles()
        {
            if (_projectManagementService == null)
                return;

            var bookmarksToRemove = new List<Bookmark>();
            // Only collects candidates; removal happens in one call after the loop, so the
            // repository list is not changed while it is indexed.
            for (var i = _bookmarkRepository.Bookmarks.Count - 1; i >= 0; i--)
            {
                var currentProject = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == _bookmarkRepository.Bookmarks[i].ProjectId);
                if (currentProject == null)
                {
                    bookmarksToRemove.Add(_bookmarkRepository.Bookmarks[i]);
                }
                else
                {
                    // A bookmark is kept if at least one of its files is still in its project; a
                    // bookmark with no files shares none and is removed.
                    var fileIds = _bookmarkRepository.Bookmarks[i].Files.Select(tf => tf.Id);
                    var projectFileIds = currentProject.GetAllProjectFiles().Select(f => f.Guid);
                    if (!fileIds.Intersect(projectFileIds).Any())
                    {
                        bookmarksToRemove.Add(_bookmarkRepository.Bookmarks[i]);
                    }
                }
            }

            // Only manual bookmarks trigger the question; if the list holds only automatic ones
            // they are removed silently. Answering No keeps every listed bookmark, automatic ones
            // included.
            if (bookmarksToRemove.Any(d => d.BookmarkType == BookmarkType.Manual))
            {
                var result = _messageService.AskYesNoQuestion(
                    string.Format(StringResources.BoockmarksBelongToProjectsRemovedQuestion, Environment.NewLine),
                    StringResources.RemoveBookmark);
                if (result == Buttons.No)
                    return;
            }

            _bookmarkRepository.Remove(bookmarksToRemove);
        }

        private void UpdateBookmarksView()
        {
            if (_control == null || _projectManagementService == null)
                return;

            // The filter box index is cast straight to BookmarksFilter, so its item order must
            // match the enum values.
            var filter = (BookmarksFilter)_control.FilterComboBox.SelectedIndex;

            _bookmarksView.Clear();
            var project = _projectManagementService.CurrentProject;
            var projectId = project?.Guid ?? Guid.Empty;
            var document = _editorService.ActiveDocument as ITranslatableDocument;
            var filterFunc = _bookmarkNavigator.GetBookmarksFilterFunc(filter);
            // Each clause gates one type: last-segment-in-project bookmarks need the current
            // project's Guid, last-segment-in-document bookmarks need the active translatable
            // document's files to match, and manual bookmarks must pass the navigator's filter;
            // any other type passes all three.
            var bookmarksToAdd = _bookmarkRepository.Bookmarks.Where(b =>
                ((b.BookmarkType != BookmarkType.LastSegmentInProject) ||
                 (project != null && projectId == b.ProjectId)) &&
                ((b.BookmarkType != BookmarkType.LastSegmentInDocument) ||
                 (document != null && _bookmarkNavigator.FilesAreEqual(b.Files,
                      _bookmarkNavigator.GetProjectFiles(document)))) &&
                ((b.BookmarkType != BookmarkType.Manual) || filterFunc.Invoke(b)));

            foreach (var bookmark in bookmarksToAdd)
            {
                _bookmarksView.Add(bookmark);
            }

            _bookmarksView.Sort();
            _control.UpdateButtons();
        }
    }
}
