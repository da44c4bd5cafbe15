using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Api.Editor;
using Microsoft.Extensions.Logging;
using HitList = Garletor.TranslationStudio.Terminology.HitList.HitList;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// The editor's term recognition window: it recognises, in the source of the active document's active segment, the
	/// terms of the enabled termbases of the document's project and lists them in the terminology hit list (172), laid
	/// out by the editor's hit list settings. Each termbase is searched in its index of the document's source language
	/// for the translations in its index of the target language: the indexes the project's language indexes name, else
	/// those of the languages' cultures. The project's recognition options give the search depth, the minimum match
	/// and the order of the hits. A change of segment adds a recognition job that cancels the one before it; its hits
	/// are shown on the window's thread.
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
		private void Show(TermRecognitionResult result)
		{
			void ShowResult()
			{
				var hitList = HitList;
				hitList.Clear();
				if (result != null)
				{
					hitList.SearchOrder = result.SearchOrder;
					hitList.SourceLanguage = result.SourceLanguage;
					hitList.TargetLanguage = result.TargetLanguage;
					hitList.TargetLocale = result.TargetLocale;
					hitList.Termbases = result.Termbases;
					hitList.AddHits(result.Hits);
				}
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
		/// The enabled termbases of the configuration, each with its index of the source and the target language; a
		/// termbase that doesn't open or is out of date is left out (and logged).
		/// </summary>
		private IEnumerable<(ITerminologyProvider Termbase, ILanguage Source, ILanguage Target)> OpenTermbases(IProjectTermbaseConfiguration configuration, Language source, Language target)
		{
			foreach (var projectTermbase in configuration.Termbases.Where(t => t.Enabled))
			{
				ITerminologyProvider termbase;
				IList<ILanguage> languages;
				try
				{
					termbase = TerminologyProviderManager.Instance.GetTerminologyProvider(TermbaseSettings.FromXml(projectTermbase.SettingsXml).GetProviderUri());
					if (!termbase.IsInitialized)
					{
						termbase.Initialize();
					}
					if (!termbase.IsProviderUpToDate())
					{
						continue;
					}
					languages = termbase.GetLanguages();
				}
				catch (Exception exception)
				{
					_logger?.LogWarning(exception, "The termbase {0} could not be opened for term recognition.", projectTermbase.Name);
					continue;
				}
				ILanguage Index(Language language) =>
					languages.FirstOrDefault(l => l.Name == configuration.LanguageIndexes.FirstOrDefault(i => Equals(i.Language, language))?.TermbaseIndex?.Name)
					?? languages.FirstOrDefault(l => string.Equals(l.Locale?.Name, language?.IsoAbbreviation, StringComparison.OrdinalIgnoreCase))
					?? languages.FirstOrDefault(l => string.Equals(l.Locale?.RegionNeutralName, language?.CultureInfo?.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase));
				yield return (termbase, Index(source), Index(target));
			}
		}

		private static SearchOrder ToSearchOrder(TermbaseSearchOrder order)
		{
			return order == TermbaseSearchOrder.Parallel ? SearchOrder.Parallel : SearchOrder.Hierarchical;
		}

		private sealed class TermRecognitionResult
		{
			public Termbases Termbases { get; } = new Termbases();
			public List<TermHit> Hits { get; } = new List<TermHit>();
			public SearchOrder SearchOrder { get; set; }
			public string SourceLanguage { get; set; }
			public string TargetLanguage { get; set; }
			public string TargetLocale { get; set; }
		}

		/// <summary>
		/// One recognition: a fuzzy search of the segment's text in each termbase, the hits from the minimum match on
		/// that the text holds (two-letter terms only where the options allow them; without a translation only where
		/// they ask for those too).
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
					var result = Recognize();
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

			private TermRecognitionResult Recognize()
			{
				var options = _configuration.RecognitionOptions;
				var result = new TermRecognitionResult { SearchOrder = options == null ? SearchOrder.Hierarchical : ToSearchOrder(options.SearchOrder), TargetLocale = _target?.IsoAbbreviation };
				var minimumMatch = options?.MinimumMatchValue ?? 0;
				var searchDepth = options != null && options.SearchDepth > 0 ? options.SearchDepth : 200;
				foreach (var (termbase, source, target) in _viewPart.OpenTermbases(_configuration, _source, _target))
				{
					if (Cancelled)
					{
						break;
					}
					if (source == null || !termbase.SearchEnabled)
					{
						continue;
					}
					result.Termbases.Add(termbase);
					result.SourceLanguage = result.SourceLanguage ?? source.Name;
					result.TargetLanguage = result.TargetLanguage ?? target?.Name;
					foreach (var found in termbase.Search(_text, source, target, searchDepth, SearchMode.Fuzzy, options != null && !options.ShowWithNoAvailableTranslation))
					{
						if (found.Score < minimumMatch || string.IsNullOrEmpty(found.Text)
							|| found.Text.Length < 3 && (options == null || !options.EnableTwoLetterTermRecognition)
							|| _text.IndexOf(found.Text, options != null && options.MatchCaseTerms ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase) < 0)
						{
							continue;
						}
						result.Hits.Add(new TermHit
						{
							Termbase = termbase,
							TermbaseName = termbase.Name,
							SourceIndex = source,
							TargetIndex = target,
							Id = found.Id,
							Text = found.Text,
							Score = found.Score
						});
					}
				}
				return result;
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
