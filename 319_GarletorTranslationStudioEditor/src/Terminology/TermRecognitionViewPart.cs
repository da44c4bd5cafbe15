using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions;
using Microsoft.Extensions.Logging;
using HitList = Garletor.TranslationStudio.Terminology.HitList.HitList;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// The editor's term recognition window: it lists the terms that the active document's termbase provider
	/// (<see cref="EditorTermbaseProvider"/>) recognises in the source of the active segment, from the enabled termbases
	/// of the document's project, in the terminology hit list (172), laid out by the editor's hit list settings; the hits
	/// of each recognition are shown on the window's thread.
	/// </summary>
	internal class TermRecognitionViewPart : AbstractTermHitListViewPart<TermRecognitionViewPart.TermRecognitionControl>
	{
		private readonly IEditorService _editorService;
		private readonly IEventAggregator _eventAggregator;
		private ITranslatableDocument _activeDocument;
		private ITermbaseProvider _termbaseProvider;

		public TermRecognitionViewPart(IEditorService editorService, IEditorPreferences editorPreferences, IEventAggregator eventAggregator, ILogger<TermRecognitionViewPart> logger)
			: base(editorPreferences, eventAggregator, logger, "Term recognition failed.")
		{
			_editorService = editorService;
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// Raised on the window's thread when the hits of a recognition are shown.
		/// </summary>
		public event EventHandler TermRecognitionCompleted;

		protected override TermRecognitionControl CreateControl(HitList hitList)
		{
			return new TermRecognitionControl(hitList);
		}

		protected override void OnHitsShown()
		{
			TermRecognitionCompleted?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnInit(ISettingsGroup settings)
		{
			base.OnInit(settings);
			// Its tool bar's view term detail action shows the term selected in its hit list in the termbase viewer.
			CommandBars.ToolBars.AddToolBar(TranslationStudioConstants.MultiTermRecognitionToolBar, StringResources.TermRecognitionViewPart_Name, StringResources.TermRecognitionViewPart_Description)
				.Add(new ViewTermDetailAction(TranslationStudioConstants.MultiTermRecognitionViewTermDetailAction, _eventAggregator, _editorService));
			_editorService.ActiveDocumentChanged += OnActiveDocumentChanged;
			OnActiveDocumentChanged(_editorService.ActiveDocument);
		}

		public override void Dispose()
		{
			_editorService.ActiveDocumentChanged -= OnActiveDocumentChanged;
			if (_termbaseProvider != null)
			{
				_termbaseProvider.TermRecognitionHitsChanged -= OnTermRecognitionHitsChanged;
			}
			base.Dispose();
		}

		private void OnActiveDocumentChanged(IDocument document)
		{
			if (_termbaseProvider != null)
			{
				_termbaseProvider.TermRecognitionHitsChanged -= OnTermRecognitionHitsChanged;
			}
			_activeDocument = document as ITranslatableDocument;
			_termbaseProvider = _activeDocument?.TermbaseProvider;
			if (_termbaseProvider != null)
			{
				_termbaseProvider.TermRecognitionHitsChanged += OnTermRecognitionHitsChanged;
			}
			OnTermRecognitionHitsChanged(_termbaseProvider, EventArgs.Empty);
		}

		/// <summary>
		/// Shows the hits the document's termbase provider recognised, with the termbases it searched, their order and
		/// the indexes of its first termbase; without hits (or without a document) the list is emptied.
		/// </summary>
		private void OnTermRecognitionHitsChanged(object sender, EventArgs e)
		{
			var provider = _termbaseProvider;
			var hits = provider != null && sender == provider ? provider.TermRecognitionHits : null;
			if (hits == null || hits.Count == 0)
			{
				Show(null);
				return;
			}
			var lookup = provider.GetTermLookup();
			var result = new ProjectTermbaseSearch.TermSearchResult
			{
				SearchOrder = lookup.SearchOrder,
				SourceLanguage = provider.SourceIndex,
				TargetLanguage = provider.TargetIndex,
				TargetLocale = _activeDocument.Descriptor?.TargetLanguage?.IsoAbbreviation
			};
			result.Termbases.AddRange(lookup.TermbaseContextList.Select(context => context.Termbase));
			result.Hits.AddRange(hits.Select(hit => hit.Hit));
			Show(result);
		}

		/// <summary>
		/// The window's control: the hit list, filling it.
		/// </summary>
		internal sealed class TermRecognitionControl : UserControl, IInternalUIControl
		{
			public TermRecognitionControl(HitList hitList)
			{
				HitList = hitList;
				HitList.Dock = DockStyle.Fill;
				Controls.Add(HitList);
			}

			public HitList HitList { get; }
		}
	}
}
