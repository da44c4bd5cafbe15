using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.TermbaseApi;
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
	internal class TermRecognitionViewPart : AbstractViewPart
	{
		private readonly IEditorService _editorService;
		private readonly IEditorPreferences _editorPreferences;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger _logger;
		private readonly TermBaseJobQueue _jobQueue = new TermBaseJobQueue();
		private TermRecognitionControl _control;
		private ITranslatableDocument _activeDocument;
		private ITranslatableDocumentEditingView _activeEditingView;
		private SynchronizationContext _windowContext;

		public TermRecognitionViewPart(IEditorService editorService, IEditorPreferences editorPreferences, IEventAggregator eventAggregator, ILogger<TermRecognitionViewPart> logger)
		{
			_editorService = editorService;
			_editorPreferences = editorPreferences;
			_eventAggregator = eventAggregator;
			_logger = logger;
		}

		/// <summary>
		/// Raised on the window's thread when the hits of a recognition are shown.
		/// </summary>
		public event EventHandler TermRecognitionCompleted;

		/// <summary>
		/// The hit list that shows the recognised terms.
		/// </summary>
		public HitList HitList => Control.HitList;

		private TermRecognitionControl Control
		{
			get
			{
				if (_control == null)
				{
					// The fields each termbase shows are picked on the hit list settings page, which waits with the rest of
					// the folder: until then the terms and their translations are shown without fields.
					_control = new TermRecognitionControl(new HitList(_eventAggregator)
					{
						HitListSettings = _editorPreferences.HitListSettings,
						VisibleFieldsByProvider = new List<Garletor.TranslationStudio.Terminology.HitList.VisibleProviderFields>()
					});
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
			_editorService.ActiveDocumentChanged += OnActiveDocumentChanged;
			OnActiveDocumentChanged(_editorService.ActiveDocument);
		}

		public override void Dispose()
		{
			_jobQueue.Cancel();
			_editorService.ActiveDocumentChanged -= OnActiveDocumentChanged;
			if (_activeEditingView != null)
			{
				_activeEditingView.ActiveSegmentChanged -= OnActiveSegmentChanged;
			}
			_control?.Dispose();
			base.Dispose();
		}

		private void OnActiveDocumentChanged(IDocument document)
		{
			if (_activeEditingView != null)
			{
				_activeEditingView.ActiveSegmentChanged -= OnActiveSegmentChanged;
			}
			_activeDocument = document as ITranslatableDocument;
			_activeEditingView = _activeDocument?.ActiveView;
			if (_activeEditingView != null)
			{
				_activeEditingView.ActiveSegmentChanged += OnActiveSegmentChanged;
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
				_jobQueue.Cancel();
				Show(null);
				return;
			}
			_jobQueue.Add(new TermRecognitionJob(this, project.TermbaseConfiguration, document.Descriptor.SourceLanguage, document.Descriptor.TargetLanguage, text));
		}

		/// <summary>
		/// Shows the hits of a recognition (none: an empty list) on the window's thread.
		/// </summary>
		private void Show(ProjectTermbaseSearch.TermSearchResult result)
		{
			void ShowResult()
			{
				ProjectTermbaseSearch.Show(HitList, result);
				TermRecognitionCompleted?.Invoke(this, EventArgs.Empty);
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
		/// One recognition: a fuzzy search of the segment's text in the project's termbases.
		/// </summary>
		private sealed class TermRecognitionJob : ITermBaseJob
		{
			private readonly TermRecognitionViewPart _viewPart;
			private readonly IProjectTermbaseConfiguration _configuration;
			private readonly Language _source;
			private readonly Language _target;
			private readonly string _text;

			public TermRecognitionJob(TermRecognitionViewPart viewPart, IProjectTermbaseConfiguration configuration, Language source, Language target, string text)
			{
				_viewPart = viewPart;
				_configuration = configuration;
				_source = source;
				_target = target;
				_text = text;
			}

			public bool Cancelled { get; set; }

			public void Execute()
			{
				try
				{
					var result = ProjectTermbaseSearch.Search(_configuration, _source, _target, _text, SearchMode.Fuzzy, true, () => Cancelled, _viewPart._logger);
					if (!Cancelled)
					{
						_viewPart.Show(result);
					}
				}
				catch (Exception exception)
				{
					_viewPart._logger?.LogError(exception, "Term recognition failed.");
				}
			}
		}

		/// <summary>
		/// The window's control: the hit list, filling it.
		/// </summary>
		private sealed class TermRecognitionControl : UserControl, IInternalUIControl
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
