using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationMemory.Events;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The concordance window's control: the search text box (Enter searches), a status line and the units found by the
	/// shown search, one row each (score, source, target, memory), with the current one selected, whose source and
	/// target are shown below: the text selected in them is published (the add term actions' condition reads it).
	/// </summary>
	internal class ConcordanceSearchViewPartControl : UserControl, IInternalUIControl
	{
		private readonly TextBox _searchText;
		private readonly Label _status;
		private readonly ListView _list;
		private readonly TextBox _hitSource;
		private readonly TextBox _hitTarget;
		private IConcordanceSearchResults _searchResults;

		public ConcordanceSearchViewPartControl(IEventAggregator eventAggregator)
		{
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
			_list = new ListView
			{
				Name = "resultsList",
				Dock = DockStyle.Fill,
				View = View.Details,
				FullRowSelect = true,
				MultiSelect = false,
				HideSelection = false
			};
			_list.Columns.Add(StringResources.ConcordanceViewPart_Name, 60);
			_list.Columns.Add(string.Empty, 250);
			_list.Columns.Add(string.Empty, 250);
			_list.Columns.Add(string.Empty, 120);
			_list.SelectedIndexChanged += (sender, e) => OnCurrentSearchResultChanged();
			_hitSource = HitTextBox("hitSource", text => eventAggregator.Publish(new ConcordanceSearchSourceSelectionChanged { SelectedText = text }));
			_hitTarget = HitTextBox("hitTarget", text => eventAggregator.Publish(new ConcordanceSearchTargetSelectionChanged { SelectedText = text }));
			Controls.Add(_list);
			Controls.Add(_hitTarget);
			Controls.Add(_hitSource);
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

		public SearchResult CurrentSearchResult => _list.SelectedIndices.Count == 0 ? null : (SearchResult)_list.Items[_list.SelectedIndices[0]].Tag;

		public int CurrentIndex => _list.SelectedIndices.Count == 0 ? -1 : _list.SelectedIndices[0];

		public int Count => _list.Items.Count;

		/// <summary>
		/// Selects the row at the index, counted from 0.
		/// </summary>
		public void Select(int index)
		{
			_list.Items[index].Selected = true;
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

		private void ShowResults()
		{
			_list.BeginUpdate();
			_list.Items.Clear();
			var lookupResults = _searchResults?.LookupResults;
			if (lookupResults != null)
			{
				foreach (var result in lookupResults.Results.Where(result => result.MemoryTranslationUnit != null))
				{
					_list.Items.Add(new ListViewItem(new[]
					{
						result.ScoringResult.Match + "%",
						result.MemoryTranslationUnit.SourceSegment?.ToPlain(),
						result.MemoryTranslationUnit.TargetSegment?.ToPlain(),
						_searchResults.EditorTranslationProvider?.ConcordanceSearchCascade?.CascadeEntries.ElementAtOrDefault(result.CascadeEntryIndex)?
							.TranslationProviderLanguageDirection.TranslationProvider.Name
					}) { Tag = result });
				}
			}
			_list.EndUpdate();
			if (_searchResults == null)
			{
				_status.Text = StringResources.ConcordanceSearchViewPartControl_ShowReady;
			}
			else
			{
				_searchText.Text = _searchResults.SearchText;
				_status.Text = _list.Items.Count == 0
					? StringResources.ConcordanceSearchViewPartControl_ShowNoMatchesFound
					: string.Format(StringResources.ConcordanceSearchViewPartControl_FoundXMatches, _list.Items.Count);
			}
			if (_list.Items.Count > 0)
			{
				_list.Items[0].Selected = true;
			}
			OnCurrentSearchResultChanged();
		}

		/// <summary>
		/// A read-only box of the current unit's source or target; its selection is published as the mouse or a key
		/// leaves it, and when its text changes.
		/// </summary>
		private TextBox HitTextBox(string name, Action<string> publish)
		{
			var box = new TextBox { Name = name, Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 40 };
			box.MouseUp += (sender, e) => publish(box.SelectedText);
			box.KeyUp += (sender, e) => publish(box.SelectedText);
			box.TextChanged += (sender, e) => publish(box.SelectedText);
			return box;
		}

		private void OnCurrentSearchResultChanged()
		{
			var unit = CurrentSearchResult?.MemoryTranslationUnit;
			_hitSource.Text = unit?.SourceSegment?.ToPlain();
			_hitTarget.Text = unit?.TargetSegment?.ToPlain();
			CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
