using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Microsoft.Extensions.Logging;
using HitList = Garletor.TranslationStudio.Terminology.HitList.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// The editor's termbase search window: searches the enabled termbases of the active document's project
	/// (<see cref="ProjectTermbaseSearch"/>) for the text typed in its search box (Enter) or handed to
	/// <see cref="Search"/>, exactly or fuzzily as <see cref="FuzzySearch"/> says, and lists the terms found with their
	/// translations in the terminology hit list (172), laid out by the editor's hit list settings. A new search cancels
	/// the one before it; its hits are shown on the window's thread.
	/// </summary>
	internal class TermBaseSearchViewPart : AbstractViewPart
	{
		private readonly IEditorService _editorService;
		private readonly IEditorPreferences _editorPreferences;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger _logger;
		private readonly TermBaseJobQueue _jobQueue = new TermBaseJobQueue();
		private TermBaseSearchControl _control;
		private SynchronizationContext _windowContext;

		public TermBaseSearchViewPart(IEditorService editorService, IEditorPreferences editorPreferences, IEventAggregator eventAggregator, ILogger<TermBaseSearchViewPart> logger)
		{
			_editorService = editorService;
			_editorPreferences = editorPreferences;
			_eventAggregator = eventAggregator;
			_logger = logger;
		}

		/// <summary>
		/// Raised on the window's thread when the hits of a search are shown.
		/// </summary>
		public event EventHandler SearchCompleted;

		/// <summary>
		/// Whether the searches are fuzzy (else exact).
		/// </summary>
		public bool FuzzySearch { get; set; }

		/// <summary>
		/// The hit list that shows the terms found.
		/// </summary>
		public HitList HitList => Control.HitList;

		private TermBaseSearchControl Control
		{
			get
			{
				if (_control == null)
				{
					// The fields each termbase shows are picked on the hit list settings page, which waits with the rest of
					// the folder: until then the terms and their translations are shown without fields.
					_control = new TermBaseSearchControl(new HitList(_eventAggregator)
					{
						HitListSettings = _editorPreferences.HitListSettings,
						VisibleFieldsByProvider = new List<Garletor.TranslationStudio.Terminology.HitList.VisibleProviderFields>()
					});
					_control.SearchRequested += (sender, e) => Search(_control.SearchText);
				}
				return _control;
			}
		}

		public override IInternalUIControl GetControl()
		{
			return Control;
		}

		protected override void OnInit(ISettingsGroup settings)
		{
			_windowContext = SynchronizationContext.Current;
		}

		public override void Dispose()
		{
			_jobQueue.Cancel();
			_control?.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Searches the active document's project's termbases for the text; false (and the list emptied) when there is no
		/// text, no active translatable document or no termbase configuration to search.
		/// </summary>
		public bool Search(string text)
		{
			var document = _editorService.ActiveDocument as ITranslatableDocument;
			var configuration = document?.Descriptor?.Project?.TermbaseConfiguration;
			if (string.IsNullOrWhiteSpace(text) || configuration == null)
			{
				_jobQueue.Cancel();
				Show(null);
				return false;
			}
			if (_control != null)
			{
				_control.SearchText = text;
			}
			_jobQueue.Add(new TermSearchJob(this, () => ProjectTermbaseSearch.Search(configuration, document.Descriptor.SourceLanguage, document.Descriptor.TargetLanguage,
				text.Trim(), FuzzySearch ? SearchMode.Fuzzy : SearchMode.Normal, false, () => false, _logger)));
			return true;
		}

		private void Show(ProjectTermbaseSearch.TermSearchResult result)
		{
			void ShowResult()
			{
				ProjectTermbaseSearch.Show(HitList, result);
				SearchCompleted?.Invoke(this, EventArgs.Empty);
			}

			if (_windowContext == null || _windowContext == SynchronizationContext.Current)
			{
				ShowResult();
			}
			else
			{
				_windowContext.Post(state => ShowResult(), null);
			}
		}

		/// <summary>
		/// One search; its hits are shown unless a newer search cancelled it.
		/// </summary>
		private sealed class TermSearchJob : ITermBaseJob
		{
			private readonly TermBaseSearchViewPart _viewPart;
			private readonly Func<ProjectTermbaseSearch.TermSearchResult> _search;

			public TermSearchJob(TermBaseSearchViewPart viewPart, Func<ProjectTermbaseSearch.TermSearchResult> search)
			{
				_viewPart = viewPart;
				_search = search;
			}

			public bool Cancelled { get; set; }

			public void Execute()
			{
				try
				{
					var result = _search();
					if (!Cancelled)
					{
						_viewPart.Show(result);
					}
				}
				catch (Exception exception)
				{
					_viewPart._logger?.LogError(exception, "The termbase search failed.");
				}
			}
		}

		/// <summary>
		/// The window's control: the search box over the hit list.
		/// </summary>
		private sealed class TermBaseSearchControl : UserControl, IInternalUIControl
		{
			private readonly TextBox _searchText;

			public TermBaseSearchControl(HitList hitList)
			{
				HitList = hitList;
				HitList.Dock = DockStyle.Fill;
				_searchText = new TextBox { Name = "searchText", Dock = DockStyle.Top };
				_searchText.KeyDown += (sender, e) =>
				{
					if (e.KeyCode == Keys.Enter)
					{
						e.SuppressKeyPress = true;
						SearchRequested?.Invoke(this, EventArgs.Empty);
					}
				};
				var hint = new Label { Name = "hint", Dock = DockStyle.Top, AutoSize = false, Height = 20, Text = StringResources.TermBaseSearchViewPart_EnterSearchText };
				Controls.Add(HitList);
				Controls.Add(_searchText);
				Controls.Add(hint);
			}

			public event EventHandler SearchRequested;

			public HitList HitList { get; }

			public string SearchText
			{
				get => _searchText.Text;
				set => _searchText.Text = value;
			}
		}
	}
}
