using System;
using Garletor.Desktop.Platform;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The editor's concordance window: searches the active document's memories for a text in their source or target
	/// (the search box, the editor's concordance search action), shows the units found by the newest search, and goes
	/// back and forth through the provider's search history. Its tool bar's actions (previous and next search, clear,
	/// search type, source/target focus) name it as their site.
	/// </summary>
	internal class ConcordanceSearchViewPart : AbstractViewPart, IConcordanceSearchWindow
	{
		private readonly IEditorService _editorService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IEditorPreferences _editorPreferences;
		private readonly IMessagesService _messagesService;
		private ConcordanceSearchViewPartControl _control;
		private ITranslatableDocument _activeDocument;
		private IConcordanceSearchResults _currentResults;
		private int _currentIndex = -1;
		private bool _sourceSearch = true;
		private TranslationUnitComponent _component = TranslationUnitComponent.SourceSegment;

		public ConcordanceSearchViewPart(IEditorService editorService, IEventAggregator eventAggregator, IEditorPreferences editorPreferences,
			IMessagesService messagesService)
		{
			_editorService = editorService;
			_eventAggregator = eventAggregator;
			_editorPreferences = editorPreferences;
			_messagesService = messagesService;
		}

		public event EventHandler CurrentConcordanceSearchResultsChanged;

		public event Action<bool> SearchTypeToggleStateChanged;

		public event EventHandler CurrentSearchResultChanged;

		public IEditorTranslationProvider EditorTranslationProvider => _activeDocument?.EditorTranslationProvider;

		public bool IsSourceSearch => _sourceSearch;

		/// <summary>
		/// The search type can be toggled when the provider searches both the source and the target.
		/// </summary>
		public bool SearchTypeToggleState => EditorTranslationProvider != null && EditorTranslationProvider.CanConcordanceSearchSource && EditorTranslationProvider.CanConcordanceSearchTarget;

		public IConcordanceSearchResults CurrentConcordanceSearchResults => _currentResults;

		/// <summary>
		/// The place of the shown search in the provider's history, newest first; -1 with none shown. Setting it shows
		/// that search.
		/// </summary>
		public int CurrentConcordanceSearchResultsIndex
		{
			get => _currentIndex;
			set
			{
				var history = EditorTranslationProvider?.ConcordanceSearchHistory;
				if (history == null || value < 0 || value >= history.Count)
				{
					return;
				}
				ShowResults(history[value], value);
			}
		}

		public SearchResult CurrentSearchResult => _control?.CurrentSearchResult;

		public bool HasNextSearchResult => _control != null && _control.CurrentIndex + 1 < _control.Count;

		public bool HasPreviousSearchResult => _control != null && _control.CurrentIndex > 0;

		public void SelectNextSearchResult()
		{
			if (HasNextSearchResult)
			{
				_control.Select(_control.CurrentIndex + 1);
			}
		}

		public void SelectPreviousSearchResult()
		{
			if (HasPreviousSearchResult)
			{
				_control.Select(_control.CurrentIndex - 1);
			}
		}

		public bool HasSearchResultN(int rowNumber)
		{
			return _control != null && rowNumber >= 1 && rowNumber <= _control.Count;
		}

		/// <summary>
		/// Selects the unit in the row (counted from 1); applied, its translation goes into the active segment.
		/// </summary>
		public void SelectSearchResultN(int rowNumber, bool applyToActiveSegment)
		{
			if (!HasSearchResultN(rowNumber))
			{
				return;
			}
			_control.Select(rowNumber - 1);
			var view = _activeDocument?.ActiveView;
			if (applyToActiveSegment && view != null && view.HasActiveSegment)
			{
				_activeDocument.ApplySegmentTranslation(view.ActiveTargetSegment, _control.CurrentSearchResult, false);
			}
		}

		public void ToggleSourceTargetFocus()
		{
			_component = _component == TranslationUnitComponent.SourceSegment ? TranslationUnitComponent.TargetSegment : TranslationUnitComponent.SourceSegment;
		}

		public void ToggleSearchType()
		{
			if (SearchTypeToggleState)
			{
				_sourceSearch = !_sourceSearch;
			}
		}

		/// <summary>
		/// Searches the memories' source or target, as the search type is, for the text; the provider's finished
		/// search shows here.
		/// </summary>
		public bool TryPerformSearch(string text)
		{
			var provider = EditorTranslationProvider;
			if (provider == null || string.IsNullOrWhiteSpace(text)
				|| !(_sourceSearch ? provider.CanConcordanceSearchSource : provider.CanConcordanceSearchTarget))
			{
				_control?.ShowStatus(provider == null ? StringResources.ConcordanceSearchViewPartControl_ShowNoTranslationProvider : StringResources.ConcordanceSearchViewPartControl_ShowFailure);
				return false;
			}
			_control?.ShowStatus(StringResources.ConcordanceSearchViewPartControl_ShowSearching);
			provider.ConcordanceSearch(text.Trim(), _sourceSearch ? ConcordanceSearchMode.Source : ConcordanceSearchMode.Target);
			return true;
		}

		public void FocusSearchTextBox()
		{
			_control?.FocusSearchTextBox();
		}

		/// <summary>
		/// Empties the window and the provider's search history.
		/// </summary>
		public void Clear()
		{
			EditorTranslationProvider?.ConcordanceSearchHistory.Clear();
			ShowResults(null, -1);
			if (_control != null)
			{
				_control.SearchText = string.Empty;
			}
		}

		protected override void OnInit(ISettingsGroup settings)
		{
			_editorService.ActiveDocumentChanged += OnActiveDocumentChanged;
			OnActiveDocumentChanged(_editorService.ActiveDocument);
		}

		public override IInternalUIControl GetControl()
		{
			if (_control == null)
			{
				_control = new ConcordanceSearchViewPartControl(_eventAggregator, _editorPreferences);
				_control.SearchRequested += (sender, e) => TryPerformSearch(_control.SearchText);
				_control.CurrentSearchResultChanged += (sender, e) => CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
				_control.Results = _currentResults;
			}
			return _control;
		}

		/// <summary>
		/// Follows the active document's provider: its concordance searches show here, and its history is the one the
		/// window goes through.
		/// </summary>
		private void OnActiveDocumentChanged(IDocument document)
		{
			if (_activeDocument?.EditorTranslationProvider != null)
			{
				_activeDocument.EditorTranslationProvider.ConcordanceSearchFinished -= OnConcordanceSearchFinished;
			}
			_activeDocument = document as ITranslatableDocument;
			if (_activeDocument?.EditorTranslationProvider != null)
			{
				_activeDocument.EditorTranslationProvider.ConcordanceSearchFinished += OnConcordanceSearchFinished;
			}
			var history = EditorTranslationProvider?.ConcordanceSearchHistory;
			ShowResults(history != null && history.Count > 0 ? history[0] : null, history != null && history.Count > 0 ? 0 : -1);
			Title = EditorTranslationProvider != null && EditorTranslationProvider.HasCascades
				? string.Format(StringResources.ConcordanceSearchViewPart_Title, EditorTranslationProvider.GetTranslationProviderNames(TranslationProviderNamesFormat.ConcordanceSearch))
				: StringResources.ConcordanceSearchViewPart_Title_NoTranslationMemory;
			SearchTypeToggleStateChanged?.Invoke(SearchTypeToggleState);
		}

		/// <summary>
		/// The newest search goes first in the provider's history: it is shown, and the window comes forward; what the
		/// cascade reported on it goes into the messages (once each).
		/// </summary>
		private void OnConcordanceSearchFinished(IConcordanceSearchResults results)
		{
			_messagesService.AddRange(results.CascadeMessages, true);
			ShowResults(results, 0);
			_editorService.ShowConcordanceSearchWindow(false);
		}

		private void ShowResults(IConcordanceSearchResults results, int index)
		{
			_currentResults = results;
			_currentIndex = index;
			if (_control != null)
			{
				_control.Results = results;
			}
			CurrentConcordanceSearchResultsChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
