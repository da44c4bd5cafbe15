using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Microsoft.Extensions.Logging;
using HitList = Garletor.TranslationStudio.Terminology.HitList.HitList;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// The editor's term recognition window: it recognises, in the source of the active document's active segment, the
	/// terms of the enabled termbases of the document's project (<see cref="ProjectTermbaseSearch"/>) and lists them in
	/// the terminology hit list (172), laid out by the editor's hit list settings. A change of segment adds a
	/// recognition job that cancels the one before it; its hits are shown on the window's thread.
	/// </summary>
	internal class TermRecognitionViewPart : AbstractTermHitListViewPart<TermRecognitionViewPart.TermRecognitionControl>
	{
		private readonly IEditorService _editorService;
		private ITranslatableDocument _activeDocument;
		private ITranslatableDocumentEditingView _activeEditingView;

		public TermRecognitionViewPart(IEditorService editorService, IEditorPreferences editorPreferences, IEventAggregator eventAggregator, ILogger<TermRecognitionViewPart> logger)
			: base(editorPreferences, eventAggregator, logger, "Term recognition failed.")
		{
			_editorService = editorService;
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
			_editorService.ActiveDocumentChanged += OnActiveDocumentChanged;
			OnActiveDocumentChanged(_editorService.ActiveDocument);
		}

		public override void Dispose()
		{
			_editorService.ActiveDocumentChanged -= OnActiveDocumentChanged;
			if (_activeEditingView != null)
			{
				_activeEditingView.ActiveSegmentChanged -= OnActiveSegmentChanged;
			}
			if (_activeDocument?.TermbaseProvider != null)
			{
				_activeDocument.TermbaseProvider.TermRecognitionRequested -= OnActiveSegmentChanged;
			}
			base.Dispose();
		}

		private void OnActiveDocumentChanged(IDocument document)
		{
			if (_activeEditingView != null)
			{
				_activeEditingView.ActiveSegmentChanged -= OnActiveSegmentChanged;
			}
			if (_activeDocument?.TermbaseProvider != null)
			{
				_activeDocument.TermbaseProvider.TermRecognitionRequested -= OnActiveSegmentChanged;
			}
			_activeDocument = document as ITranslatableDocument;
			_activeEditingView = _activeDocument?.ActiveView;
			if (_activeEditingView != null)
			{
				_activeEditingView.ActiveSegmentChanged += OnActiveSegmentChanged;
			}
			if (_activeDocument?.TermbaseProvider != null)
			{
				_activeDocument.TermbaseProvider.TermRecognitionRequested += OnActiveSegmentChanged;
			}
			RecognizeActiveSegment();
		}

		private void OnActiveSegmentChanged(object sender, EventArgs e)
		{
			RecognizeActiveSegment();
		}

		/// <summary>
		/// Starts the recognition of the active segment's terms; without one (or without a project) the list is emptied.
		/// </summary>
		private void RecognizeActiveSegment()
		{
			var document = _activeDocument;
			var text = document?.ActiveView != null && document.ActiveView.HasActiveSegment ? document.GetActiveSegmentPair()?.Source?.ToString() : null;
			var project = document?.Descriptor?.Project;
			if (string.IsNullOrWhiteSpace(text) || project?.TermbaseConfiguration == null)
			{
				Clear();
				return;
			}
			var configuration = project.TermbaseConfiguration;
			AddSearch((cancelled, logger) => ProjectTermbaseSearch.Search(configuration, document.Descriptor.SourceLanguage, document.Descriptor.TargetLanguage, text, SearchMode.Fuzzy, true, cancelled, logger));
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
