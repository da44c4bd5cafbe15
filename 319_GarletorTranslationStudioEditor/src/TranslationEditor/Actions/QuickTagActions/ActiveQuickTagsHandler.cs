/*
 * Holds a copy of the active translatable document's quick tags and raises QuickTagsChanged after
 * every rebuild. The actions read from it. A rebuild happens on construction, when the active
 * document changes, when a project filter settings event arrives, and when an open translatable
 * document raises its own QuickTagsChanged. That document subscription is added on open and
 * removed on close. Each rebuild clears the list first, so a non-translatable document, or one
 * with null QuickTags, leaves the list empty and makes every lookup return null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	internal class ActiveQuickTagsHandler : IActiveQuickTagsHandler
	{
		private readonly IEditorService _editorService;
		private readonly List<IQuickTag> _quickTags;

		/// <summary>
		/// Maps a quick tag CommandId to its toolbar icon. Any id not listed falls back to the
		/// default icon in GetIconForQuickTag.
		/// </summary>
		private readonly Dictionary<string, Icon> _idToActionMapping = new Dictionary<string, Icon>
		{
			{ "LRM", ImageResources.quickTagLRM },
			{ "RLM", ImageResources.quickTagRLM },
			{ "DoubleUnderline", ImageResources.quickTagDoubleUnderline },
			{ "Documents.Strike", ImageResources.quickTagStrike },
			{ "Documents.NoBold", ImageResources.quickTagNoBold },
			{ "Documents.NoItalic", ImageResources.quickTagNoItalic },
			{ "Documents.NoUnderlining", ImageResources.quickTagNoUnderline },
			{ "Documents.NoStrike", ImageResources.quickTagNoStrike },
			{ "Documents.NoSubscript", ImageResources.quickTagNoSubscript },
			{ "Documents.NoSuperscript", ImageResources.quickTagNoSuperscript },
			{ "GermanQuotes", ImageResources.quickTagSpanishQuotes },
			{ "SpanishQuotes", ImageResources.quickTagSpanishQuotes },
			{ "FrenchQuotes", ImageResources.quickTagFrenchQuotes },
			{ "EnglishStraightQuotes", ImageResources.quickTagDoubleQuotes }
		};

		public event EventHandler QuickTagsChanged;

		public ActiveQuickTagsHandler(IEditorService editorService, IEventAggregator eventAggregator)
		{
			_editorService = editorService;
			_editorService.DocumentOpened += EditorServiceDocumentOpened;
			_editorService.DocumentClosed += EditorServiceDocumentClosed;
			_editorService.ActiveDocumentChanged += EditorServiceActiveDocumentChanged;
			eventAggregator.GetEvent<ProjectFilterSettingsChangedEvent>().Subscribe(OnProjectFiltersSettingsChanged);
			_editorService = editorService;
			_quickTags = new List<IQuickTag>();
			UpdateQuickTags(_editorService.ActiveDocument as ITranslatableDocument);
		}

		public IQuickTag GetStandardQuickTag(string id)
		{
			// Returns the first tag with a matching CommandId, or null.
			return _quickTags.FirstOrDefault(x => x.CommandId == id);
		}

		public IQuickTag GetCustomQuickTag(int idx)
		{
			// Only non-default tags shown on the toolbar count, in document order. With three such
			// tags, idx 3 gives Count 3 <= 3, so the result is null.
			var q = _quickTags.Where(x => !x.IsDefaultQuickTag && x.DisplayOnToolBar);
			return q.Count() <= idx ? null : q.ElementAt(idx);
		}

		public IEnumerable<IQuickTag> GetAllQuickTags()
		{
			// This returns the live list, which the next rebuild clears and refills.
			return _quickTags;
		}

		public Icon GetIconForQuickTag(IQuickTag quickTag)
		{
			// Checking the key first avoids the dictionary's KeyNotFoundException for unmapped
			// ids.
			if (!_idToActionMapping.ContainsKey(quickTag.CommandId))
			{
				return ImageResources.quickTagDefault;
			}
			return _idToActionMapping[quickTag.CommandId];
		}

		private void EditorServiceDocumentClosed(IDocument document)
		{
			if (document is ITranslatableDocument doc)
			{
				doc.QuickTagsChanged -= DocumentQuickTagsChanged;
			}
		}

		private void EditorServiceDocumentOpened(IDocument document)
		{
			if (document is ITranslatableDocument doc)
			{
				doc.QuickTagsChanged += DocumentQuickTagsChanged;
			}
		}

		private void EditorServiceActiveDocumentChanged(IDocument document)
		{
			UpdateQuickTags(document);
		}

		private void DocumentQuickTagsChanged(IDocument document)
		{
			UpdateQuickTags(document);
		}

		private void OnProjectFiltersSettingsChanged(ProjectFilterSettingsChangedEvent @event)
		{
			UpdateQuickTags(_editorService.ActiveDocument);
		}

		private void UpdateQuickTags(IDocument document)
		{
			_quickTags.Clear();

			if (document is ITranslatableDocument doc && doc.QuickTags != null)
			{
				_quickTags.AddRange(doc.QuickTags);
			}

			// The event fires even when the list ends up empty, so the actions can disable or
			// reset themselves.
			QuickTagsChanged?.Invoke(this, new EventArgs());
		}
	}
}
