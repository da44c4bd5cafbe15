using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions;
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
	internal class TermBaseSearchViewPart : AbstractTermHitListViewPart<TermBaseSearchViewPart.TermBaseSearchControl>
	{
		private readonly IEditorService _editorService;
		private readonly IEventAggregator _eventAggregator;

		public TermBaseSearchViewPart(IEditorService editorService, IEditorPreferences editorPreferences, IEventAggregator eventAggregator, ILogger<TermBaseSearchViewPart> logger)
			: base(editorPreferences, eventAggregator, logger, "The termbase search failed.")
		{
			_editorService = editorService;
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// Raised on the window's thread when the hits of a search are shown.
		/// </summary>
		public event EventHandler SearchCompleted;

		/// <summary>
		/// Whether the searches are fuzzy (else exact).
		/// </summary>
		public bool FuzzySearch { get; set; }

		protected override TermBaseSearchControl CreateControl(HitList hitList)
		{
			var control = new TermBaseSearchControl(hitList);
			control.SearchRequested += (sender, e) => Search(control.SearchText);
			return control;
		}

		protected override void OnHitsShown()
		{
			SearchCompleted?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Its tool bar holds the fuzzy search action, which turns <see cref="FuzzySearch"/> on and off, and the view term
		/// detail action, which shows the term selected in its hit list in the termbase viewer.
		/// </summary>
		protected override void OnInit(ISettingsGroup settings)
		{
			base.OnInit(settings);
			var toolBar = CommandBars.ToolBars.AddToolBar(TranslationStudioConstants.MultiTermSearchToolBar, StringResources.MultiTermSearchViewPart_Name, StringResources.MultiTermSearchViewPart_Description);
			toolBar.Add(new Actions.FuzzySearch(this, _editorService));
			toolBar.Add(new ViewTermDetailAction(TranslationStudioConstants.MultiTermSearchViewTermDetailAction, _eventAggregator, _editorService));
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
				Clear();
				return false;
			}
			if (MadeControl != null)
			{
				MadeControl.SearchText = text;
			}
			AddSearch((cancelled, logger) => ProjectTermbaseSearch.Search(configuration, document.Descriptor.SourceLanguage, document.Descriptor.TargetLanguage,
				text.Trim(), FuzzySearch ? SearchMode.Fuzzy : SearchMode.Normal, cancelled, logger));
			return true;
		}

		/// <summary>
		/// The window's control: the search box over the hit list.
		/// </summary>
		internal sealed class TermBaseSearchControl : UserControl, IInternalUIControl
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
