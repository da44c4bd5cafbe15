/*
 * Shows the add and edit bookmark dialogs. Once the add dialog is confirmed, it builds a Manual
 * bookmark from the active segment of the active translatable document and publishes it as an
 * AddBookmarkEvent through the event aggregator instead of storing it itself. Editing copies the
 * notes back onto the given bookmark only when confirmed.
 */
using System;
using System.Drawing;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	class BookmarksDialogPresenter : IBookmarkDialogsPresenter
	{
		private readonly IDisplayService _displayService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IEditorService _editorService;
		private readonly ILogger<BookmarksDialogPresenter> _logger;
		
		public BookmarksDialogPresenter(IDisplayService displayService, IEventAggregator eventAggregator, IEditorService editorService, ILoggerFactory loggerFactory)
		{
			_displayService = displayService;
			_eventAggregator = eventAggregator;
			_editorService = editorService;
			_logger = loggerFactory.CreateLogger<BookmarksDialogPresenter>();
		}

		public void ShowAddBookmarkDialog()
		{
			var bookmarkDialogData = new BookmarkDialogData
			{
				Title = StringResources.AddBookmark,
				Icon = ImageResources.bookmark_blue_add,
				Notes = string.Empty
			};

			// Comparing with true means a false or null dialog result adds nothing; the document
			// is read after the dialog closes, so it is whichever one is active then.
			if (_displayService.ShowDialog<IWindow<BookmarkDialogData>, BookmarkDialogData>(bookmarkDialogData) == true)
			{
				var document = _editorService.ActiveDocument as ITranslatableDocument;
				if (document == null)
				{
					_logger.LogError("Cannot add bookmark: No active document.");
					return;
				}

				var project = document.Descriptor.Project;
				var files = document.Descriptor.TranslatableFiles;
				// Any active view that is not side by side becomes null here, and the next line
				// returns early in that case.
				var view = document.ActiveView as ISideBySideDocumentEditingView;
				if (view == null || !view.HasActiveSegment)
				{
					return;
				}
				var tu = view.ActiveTargetSegment.Segment;
				var activeSegmentPair = tu.ParentParagraphUnit?.GetSegmentPair(tu.Properties.Id);
				if (activeSegmentPair == null)
				{
					return;
				}
				var fileIndex = FilterFrameworkUtilities.GetFileIndex(
					document.NativeBilingualDocument.Target,
					tu.ParentParagraphUnit.Properties.ParagraphUnitId.Id,
					tu.Properties.Id.Id);
				// Gives up without a message when the segment cannot be placed in the document's
				// file list.
				if (fileIndex < 0 || fileIndex >= files.Length)
				{
					return;
				}
				var file = files[fileIndex];
				var bookmark = new Bookmark
				{
					ProjectId = project.Guid,
					ProjectName = project.Name,
					Files = files.Select(
						pf => new ProjectFileInfo
						{
							Id = pf.Guid,
							Name = pf.Filename
						}).ToArray(),
					SegmentNumber = activeSegmentPair?.Properties.Id.Id,
					Text = bookmarkDialogData.Notes,
					BookmarkType = BookmarkType.Manual
				};

				// Array.IndexOf relies on ProjectFileInfo.Equals; -1 means no entry matched.
				bookmark.ActiveFileIndex = Array.IndexOf(bookmark.Files, new ProjectFileInfo() { Id = file.Guid, Name = file.Filename });

				// Storing the bookmark is left to whatever handles AddBookmarkEvent.
				_eventAggregator.Publish(new AddBookmarkEvent(bookmark));
			}
		}
		/// <summary>
		/// The dialog edits the notes in data; bookmark.Text changes only on confirmation, and in
		/// place, so every holder of this object sees the new text.
		/// </summary>
		public void ShowEditBookmarkDialog(Bookmark bookmark)
		{
			var data = new BookmarkDialogData
			{
				Title = StringResources.EditBookmark,
				Icon = new Icon(ImageResources.bookmark_blue_edit, new Size(32, 32)),
				Notes = bookmark.Text
			};

			if (_displayService.ShowDialog<IWindow<BookmarkDialogData>, BookmarkDialogData>(data) == true)
			{
				bookmark.Text = data.Notes;
			}
		}
	}
}
