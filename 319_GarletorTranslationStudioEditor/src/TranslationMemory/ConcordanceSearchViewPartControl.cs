using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Editor.TranslationMemory.Events;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The concordance window's control: the search text box (Enter searches), a status line and the units found by the
	/// shown search in the results grid (<see cref="ConcordanceSearchResultTranslationMemoryControl"/>: a row each, its
	/// source and target side by side, with its score), the current one active: the text selected in the grid's source
	/// and target is published (the add term actions' condition reads it).
	/// </summary>
	internal class ConcordanceSearchViewPartControl : UserControl, IInternalUIControl
	{
		private readonly TextBox _searchText;
		private readonly Label _status;
		private readonly ConcordanceSearchResultTranslationMemoryControl _grid;
		private readonly IEventAggregator _eventAggregator;
		private readonly IEditorPreferences _editorPreferences;
		private IConcordanceSearchResults _searchResults;

		public ConcordanceSearchViewPartControl(IEventAggregator eventAggregator, IEditorPreferences editorPreferences)
		{
			_eventAggregator = eventAggregator;
			_editorPreferences = editorPreferences;
			_searchText = new TextBox { Name = "searchText", Dock = DockStyle.Top };
			_searchText.KeyDown += (sender, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					e.SuppressKeyPress = true;
					SearchRequested?.Invoke(this, EventArgs.Empty);
				}
			};
			_status = new Label { Name = "status", Dock = DockStyle.Bottom, AutoSize = false, Height = 20, Text = StringResources.ConcordanceSearchViewPartControl_ShowReady };
			_grid = new ConcordanceSearchResultTranslationMemoryControl { Name = "resultsGrid", Dock = DockStyle.Fill };
			_grid.CurrentTranslationUnitChanged += (sender, e) =>
			{
				PublishSelections();
				CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
			};
			_grid.SelectionChanged += (sender, e) => PublishSelections();
			// The grid shows units once it has a window: a search shown before is shown again then.
			_grid.HandleCreated += (sender, e) => ShowResults();
			Controls.Add(_grid);
			Controls.Add(_status);
			Controls.Add(_searchText);
		}

		/// <summary>
		/// Enter in the search text box.
		/// </summary>
		public event EventHandler SearchRequested;

		public event EventHandler CurrentSearchResultChanged;

		public string SearchText
		{
			get => _searchText.Text;
			set => _searchText.Text = value;
		}

		/// <summary>
		/// The search shown: its units, best first, and how many were found; the ready text when null.
		/// </summary>
		public IConcordanceSearchResults Results
		{
			get => _searchResults;
			set
			{
				_searchResults = value;
				ShowResults();
			}
		}

		public SearchResult CurrentSearchResult => _grid.CurrentTranslationUnit?.SearchResult;

		public int CurrentIndex => _grid.CurrentTranslationUnitIndex;

		public int Count => _grid.TranslationUnits.Count;

		/// <summary>
		/// Makes the unit at the index, counted from 0, the current one.
		/// </summary>
		public void Select(int index)
		{
			_grid.CurrentTranslationUnitIndex = index;
		}

		public void ShowStatus(string text)
		{
			_status.Text = text;
		}

		public void FocusSearchTextBox()
		{
			_searchText.Focus();
			_searchText.SelectAll();
		}

		/// <summary>
		/// The grid shows the units of the search (each with the URI of the memory that found it) over the search's
		/// provider, whose concordance cascade they came from; none without a search (the grid keeps its rows on null).
		/// </summary>
		private void ShowResults()
		{
			var provider = _searchResults?.EditorTranslationProvider;
			_grid.EditorTranslationProvider = provider;
			var units = _searchResults?.LookupResults?.Results.Where(result => result.MemoryTranslationUnit != null)
				.Select(result => new SearchResultTranslationUnitItem(result, provider?.ConcordanceSearchCascade?.CascadeEntries.ElementAtOrDefault(result.CascadeEntryIndex)?
					.TranslationProviderLanguageDirection.TranslationProvider.Uri))
				.ToList() ?? new System.Collections.Generic.List<SearchResultTranslationUnitItem>();
			_grid.SetTranslationUnits(units, _editorPreferences);
			if (_searchResults == null)
			{
				_status.Text = StringResources.ConcordanceSearchViewPartControl_ShowReady;
			}
			else
			{
				_searchText.Text = _searchResults.SearchText;
				_status.Text = units.Count == 0
					? StringResources.ConcordanceSearchViewPartControl_ShowNoMatchesFound
					: string.Format(StringResources.ConcordanceSearchViewPartControl_FoundXMatches, units.Count);
			}
		}

		/// <summary>
		/// Publishes the text selected in the grid's source and in its target.
		/// </summary>
		private void PublishSelections()
		{
			_eventAggregator.Publish(new ConcordanceSearchSourceSelectionChanged { SelectedText = SelectedText(_grid.SideBySideEditor.Source) });
			_eventAggregator.Publish(new ConcordanceSearchTargetSelectionChanged { SelectedText = SelectedText(_grid.SideBySideEditor.Target) });
		}

		private static string SelectedText(FrameworkEditControl control)
		{
			if (control.Selection == null || control.Selection.IsEmpty)
			{
				return string.Empty;
			}
			var range = new ContentRange(control.Selection);
			range.Normalize();
			return FilterFrameworkUtilities.GetTextFromRange(range);
		}
	}
}
