using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.TQE;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// The translation memory window's control: the matches of the active segment's translation results, one row each
	/// (score, source, target, memory), with the current one selected. The window moves the selection and applies the
	/// current match; the Copy, Select All, concordance and delete unit actions act on the selected row's text and unit.
	/// </summary>
	internal class TranslationMemoryViewPartControl : UserControl, IInternalUIControl
	{
		private readonly IEditorPreferences _editorPreferences;
		private readonly IMessagesService _messagesService;
		private readonly ListView _results;
		private IEditorTranslationResults _editorTranslationResults;
		private TranslationUnitComponent _component = TranslationUnitComponent.TargetSegment;
		private bool _updatingPaused;
		private TqeProjectSettings _tqeSettings;

		public TranslationMemoryViewPartControl(IEditorPreferences editorPreferences, IMessagesService messagesService)
		{
			_editorPreferences = editorPreferences;
			_messagesService = messagesService;
			_results = new ListView
			{
				Name = "resultsList",
				Dock = DockStyle.Fill,
				View = View.Details,
				FullRowSelect = true,
				MultiSelect = false,
				HideSelection = false
			};
			_results.Columns.Add(StringResources.TranslationMemoryViewPart_Name, 60);
			_results.Columns.Add(string.Empty, 250);
			_results.Columns.Add(string.Empty, 250);
			_results.Columns.Add(string.Empty, 120);
			_results.SelectedIndexChanged += (sender, e) =>
			{
				CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
				SelectionChanged?.Invoke(this, EventArgs.Empty);
			};
			_results.MouseUp += (sender, e) =>
			{
				if (e.Button == MouseButtons.Right && CurrentSearchResult != null)
				{
					ShowCurrentSearchResultContextMenu?.Invoke(this, new ContextMenuShowingEventArgs(_results.PointToScreen(e.Location), false));
				}
			};
			Controls.Add(_results);
			CopyActionHandler = new Handler(() => { if (!string.IsNullOrEmpty(SelectedText)) { Clipboard.SetText(SelectedText); } });
			SelectAllActionHandler = new Handler(() => { if (_results.Items.Count > 0) { _results.Items[0].Selected = true; } });
			DeleteCurrentSearchResultActionHandler = new Handler(DeleteCurrentSearchResult);
		}

		public event EventHandler CurrentSearchResultChanged;
		public event EventHandler CurrentSearchResultComponentChanged;
		public event EventHandler SelectionChanged;
		public event EventHandler SourceSelectionChanged;
		public event EventHandler TargetSelectionChanged;
		public event EventHandler<ContextMenuShowingEventArgs> ShowCurrentSearchResultContextMenu;
		public event EventHandler TranslationUnitChangesCommitted;

		public IActionService ActionService { get; set; }

		public IEditorTranslationProvider EditorTranslationProvider { get; set; }

		public FormattingDisplayStyle FormattingDisplayStyle { get; set; }

		public IRetargetableActionHandler CopyActionHandler { get; }

		public IRetargetableActionHandler SelectAllActionHandler { get; }

		/// <summary>
		/// Units are edited in the memories' own editors; this window only shows and deletes them.
		/// </summary>
		public IRetargetableActionHandler EditCurrentSearchResultActionHandler => null;

		public IRetargetableActionHandler DeleteCurrentSearchResultActionHandler { get; }

		/// <summary>
		/// The results shown: each match of their lookup, best first; none when null. Changes while updating is paused
		/// (the document translates itself) are shown when it resumes.
		/// </summary>
		public IEditorTranslationResults EditorTranslationResults
		{
			get => _editorTranslationResults;
			set
			{
				_editorTranslationResults = value;
				if (!_updatingPaused)
				{
					ShowResults();
				}
			}
		}

		public SearchResult CurrentSearchResult => _results.SelectedIndices.Count == 0 ? null : (SearchResult)_results.Items[_results.SelectedIndices[0]].Tag;

		private int CurrentIndex => _results.SelectedIndices.Count == 0 ? -1 : _results.SelectedIndices[0];

		public bool HasPreviousSearchResult => CurrentIndex > 0;

		public bool HasNextSearchResult => CurrentIndex + 1 < _results.Items.Count;

		public bool HasSearchResultN(int n)
		{
			return n >= 1 && n <= _results.Items.Count;
		}

		public bool SelectNextSearchResult()
		{
			return HasNextSearchResult && Select(CurrentIndex + 1);
		}

		public bool SelectPreviousSearchResult()
		{
			return HasPreviousSearchResult && Select(CurrentIndex - 1);
		}

		/// <summary>
		/// Selects the n-th match, counted from 1.
		/// </summary>
		public bool SelectSearchResultN(int n)
		{
			return HasSearchResultN(n) && Select(n - 1);
		}

		public TranslationUnitComponent CurrentSearchResultComponent => CurrentSearchResult == null ? TranslationUnitComponent.None : _component;

		/// <summary>
		/// The rows hold plain text, not document content: there is no range to take.
		/// </summary>
		public ContentRange ActiveRange => null;

		public IDocumentFragment CopyActiveRange()
		{
			return null;
		}

		/// <summary>
		/// The text of the current match's source or target, as the window's focus is on one or the other.
		/// </summary>
		public string SelectedText
		{
			get
			{
				var unit = CurrentSearchResult?.MemoryTranslationUnit;
				if (unit == null)
				{
					return null;
				}
				return (_component == TranslationUnitComponent.SourceSegment ? unit.SourceSegment : unit.TargetSegment)?.ToPlain();
			}
		}

		public void ToggleSourceTargetFocus()
		{
			_component = _component == TranslationUnitComponent.SourceSegment ? TranslationUnitComponent.TargetSegment : TranslationUnitComponent.SourceSegment;
			(_component == TranslationUnitComponent.SourceSegment ? SourceSelectionChanged : TargetSelectionChanged)?.Invoke(this, EventArgs.Empty);
			CurrentSearchResultComponentChanged?.Invoke(this, EventArgs.Empty);
		}

		public void SetTqeSettings(TqeProjectSettings tqeSettings)
		{
			_tqeSettings = tqeSettings;
		}

		/// <summary>
		/// Searches the concordance of the memories for the selected text, in the source or target as the focus is.
		/// </summary>
		public IRetargetableActionHandler GetConcordanceActionHandler(IEditorService editorService, IEventAggregator eventAggregator)
		{
			return new Handler(() =>
			{
				var text = SelectedText;
				if (!string.IsNullOrEmpty(text) && EditorTranslationProvider != null)
				{
					EditorTranslationProvider.ConcordanceSearch(text, _component == TranslationUnitComponent.SourceSegment ? ConcordanceSearchMode.Source : ConcordanceSearchMode.Target);
				}
			});
		}

		/// <summary>
		/// A memory update that failed is told in the messages view.
		/// </summary>
		public void ReportSegmentUpdate(ImportResult result)
		{
			if (result != null && result.Action == LanguagePlatform.TranslationMemory.Action.Error)
			{
				_messagesService.Add(Messages.MessageFactory.CreateMessage(Garletor.FileTypeSupport.Framework.NativeApi.ErrorLevel.Warning, null,
					MessageKey.N000_Level_Begin, result.ErrorCode.ToString(), this, StringResources.TranslationMemoryViewPart_Name, null, null), true);
			}
		}

		public void PauseUpdating(bool pause)
		{
			_updatingPaused = pause;
			if (!pause)
			{
				ShowResults();
			}
		}

		/// <summary>
		/// Shows the results' matches; what the cascade reported on their lookup goes into the messages (once each).
		/// </summary>
		private void ShowResults()
		{
			if (_editorTranslationResults?.CascadeMessages?.Count > 0)
			{
				_messagesService.AddRange(_editorTranslationResults.CascadeMessages, true);
			}
			_results.BeginUpdate();
			_results.Items.Clear();
			var lookupResults = _editorTranslationResults?.LookupResults;
			if (lookupResults != null)
			{
				foreach (var result in lookupResults.Results.Where(result => result.MemoryTranslationUnit != null))
				{
					var item = new ListViewItem(new[]
					{
						result.ScoringResult.Match + "%",
						result.MemoryTranslationUnit.SourceSegment?.ToPlain(),
						result.MemoryTranslationUnit.TargetSegment?.ToPlain(),
						_editorTranslationResults.EditorTranslationProvider?.TranslationSearchCascade.CascadeEntries.ElementAtOrDefault(result.CascadeEntryIndex)?
							.TranslationProviderLanguageDirection.TranslationProvider.Name
					}) { Tag = result };
					_results.Items.Add(item);
				}
			}
			_results.EndUpdate();
			if (_results.Items.Count > 0)
			{
				_results.Items[0].Selected = true;
			}
			CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
		}

		private bool Select(int index)
		{
			_results.Items[index].Selected = true;
			return true;
		}

		/// <summary>
		/// Deletes the current match's unit from the memory it came from; the window then looks the segment up again.
		/// </summary>
		private void DeleteCurrentSearchResult()
		{
			var result = CurrentSearchResult;
			var entry = EditorTranslationProvider?.TranslationSearchCascade.CascadeEntries.ElementAtOrDefault(result?.CascadeEntryIndex ?? -1);
			if (!(entry?.TranslationProviderLanguageDirection is ITranslationMemoryLanguageDirection memory) || result.MemoryTranslationUnit.ResourceId == null)
			{
				return;
			}
			memory.DeleteTranslationUnit(result.MemoryTranslationUnit.ResourceId);
			TranslationUnitChangesCommitted?.Invoke(this, EventArgs.Empty);
		}

		private class Handler : AbstractRetargetableActionHandler
		{
			private readonly System.Action _execute;

			public Handler(System.Action execute)
			{
				_execute = execute;
			}

			public override void Execute()
			{
				_execute();
			}
		}
	}
}
