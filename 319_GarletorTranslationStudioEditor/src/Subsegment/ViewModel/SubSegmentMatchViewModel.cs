using System;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Subsegment.ViewModel
{
	/// <summary>
	/// One fragment match in the subsegment matches window: the memory unit's fragment found for a part of the active
	/// segment, its provider and score, and the formatted text of the document's segment and of the unit's source and
	/// target, each with the fragment highlighted.
	/// </summary>
	public class SubSegmentMatchViewModel
	{
		private readonly ILogger<SubSegmentMatchViewModel> _logger;
		private readonly IEventAggregator _eventAggregator;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly ITerminologyProviderViewerWrapper _terminologyViewerWrapper;

		public SubSegmentMatchViewModel(ILogger<SubSegmentMatchViewModel> logger, IEventAggregator eventAggregator,
			IExceptionHandlingService exceptionHandlingService, ITerminologyProviderViewerWrapper terminologyViewerWrapper)
		{
			_logger = logger;
			_eventAggregator = eventAggregator;
			_exceptionHandlingService = exceptionHandlingService;
			_terminologyViewerWrapper = terminologyViewerWrapper;
		}

		public ITranslatableDocument ActiveDocument { get; set; }

		public IEditorService EditorService { get; set; }

		public SubsegmentSearchResult SearchResult { get; set; }

		/// <summary>
		/// The position of the match in the window's list, from 1.
		/// </summary>
		public string MatchId { get; set; }

		public string ProviderName { get; set; }

		public ImageSource ProviderImage { get; set; }

		public int MatchScore { get; set; }

		public string MatchType { get; set; }

		public Segment SourceDocumentSegment { get; set; }

		public Span SourceDocumentSegmentSpan { get; set; }

		public Span SourceTmSegmentSpan { get; set; }

		public Span TargetTmSegmentSpan { get; set; }

		/// <summary>
		/// The plain text of the fragment in the memory unit's source.
		/// </summary>
		public string SourceTmFragment { get; set; }

		/// <summary>
		/// The plain text of the fragment's translation in the memory unit's target.
		/// </summary>
		public string TargetTmFragment { get; set; }

		/// <summary>
		/// True when a term base viewer is open that can take the fragment as a new term.
		/// </summary>
		public bool CanAddTerm => _terminologyViewerWrapper != null && _terminologyViewerWrapper.CanAddTerm();

		/// <summary>
		/// Puts the fragment's translation into the active target segment, in place of its selection (or at its end).
		/// The list applies its selected match, which is the window's current search result.
		/// </summary>
		public void ApplyFragmentMatchResult()
		{
			try
			{
				EditorSubsegmentUtils.ApplyFragmentMatchResult(EditorService);
			}
			catch (Exception exception)
			{
				_logger?.LogError(exception, "Applying the fragment match {0} failed", MatchId);
				_exceptionHandlingService.HandleException(exception);
			}
		}
	}
}
