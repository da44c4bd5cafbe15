/*
 * Sends "Translation Lookup" telemetry for concordance and interactive searches, one event for
 * each cascade entry the search used. Each Record method computes the segment's word count once
 * and builds a base event per used entry through GetTranslationLookupEvent, which holds the
 * provider name and ID and the language pair. It then adds the project ID, usage category and
 * metrics, and sends the event through TrackEvent. TrackEvent logs send failures instead of
 * throwing them. The provider UI list that resolves provider names is loaded on first use and
 * cached in the instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Translation;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.Telemetry
{
	public class TranslationProviderSearchTelemetryService : ITranslationProviderSearchTelemetryService
	{
		private const string NotSpecified = "Not Specified";
		private readonly ILogger _logger;
		private readonly ITelemetryService _telemetryService;
		/// <summary>
		/// Provider UIs used to resolve provider names; null until ProviderNamesUi first reads it,
		/// unless the internal constructor supplies it.
		/// </summary>
		private IList<ITranslationProviderWinFormsUI> _providerNamesUi;

		public TranslationProviderSearchTelemetryService(ITelemetryService telemetryService, ILogger logger)
		{
			_telemetryService = telemetryService;
			_logger = logger;
		}

		/// <summary>
		/// Supplying the list here means ProviderNamesUi never asks TranslationProviderManager for
		/// it.
		/// </summary>
		internal TranslationProviderSearchTelemetryService(ITelemetryService telemetryService, ILogger logger, IList<ITranslationProviderWinFormsUI> providerNamesUi)
		{
			_telemetryService = telemetryService;
			_providerNamesUi = providerNamesUi;
			_logger = logger;
		}
		private IList<ITranslationProviderWinFormsUI> ProviderNamesUi
		{
			// The first read fetches and stores the list and later reads reuse it; a null result
			// is fetched again on the next read.
			get => _providerNamesUi ?? (_providerNamesUi = TranslationProviderManager.GetTranslationProviderWinFormsUIs());
		}

		public void RecordConcordanceSearchTelemetry(Segment segment, ProjectCascade searchCascade, ITranslatableDocumentDescriptor descriptor)
		{
			// One word count is shared by every event sent for this segment.
			var wordCount = TranslationTelemetryUtil.GetWordCount(segment, searchCascade);
			var document = descriptor.Project.Guid.ToString();
			
			// Only entries the search actually used are reported, so an empty index set sends no
			// events.
			foreach (var cascadeIndex in searchCascade.CascadeEntryIndexesUsed)
			{
				var cascadeEntry = searchCascade.CascadeEntries[cascadeIndex];
				var trackingEvent = GetTranslationLookupEvent(cascadeEntry);
				trackingEvent.Properties.Add("Project ID", document);
				trackingEvent.Properties.Add("Usage Category", "Concordance Search");
				trackingEvent.Metrics.Add("Word Count", wordCount);
				TrackEvent(trackingEvent);
			}
		}
		
		public void RecordInteractiveSearchTelemetry(Segment segment, ITranslationResults translationResults, ITranslatableDocumentDescriptor descriptor)
		{
			var provider = translationResults.TranslationProvider;
			var cascade = provider.TranslationSearchCascade;
			var wordCount = TranslationTelemetryUtil.GetWordCount(segment, cascade);
			var document = descriptor.Project.Guid.ToString();
			
			foreach (var cascadeIndex in cascade.CascadeEntryIndexesUsed)
			{
				var cascadeEntry = cascade.CascadeEntries[cascadeIndex];
				var trackingEvent = GetTranslationLookupEvent(cascadeEntry);
				trackingEvent.Properties.Add("Project ID", document);  
				trackingEvent.Properties.Add("Usage Category", "Interactive Search");        
				trackingEvent.Metrics.Add("Word Count", wordCount);

				// track fragment & MR words, if any
				var tmSettings = translationResults.TranslationRequest.SettingsBundle.GetSettingsGroup<TranslationMemorySettings>();
				var mergedResults = translationResults.LookupResults;
				var fragmentWordCount = TranslationTelemetryUtil.GetFragmentWordCount(mergedResults, cascadeIndex, tmSettings);
				// The metric is added only when positive, so an event with no fragment matches has
				// no such key rather than a zero.
				if (fragmentWordCount > 0)
				{
					trackingEvent.Metrics.Add("Fragment Match Words", fragmentWordCount);
				}
				
				var matchRepairWordCount = TranslationTelemetryUtil.GetMatchRepairWordCount(mergedResults, cascadeIndex);
				if (matchRepairWordCount > 0)
				{
					trackingEvent.Metrics.Add("Match Repair Words", matchRepairWordCount);
				}
				
				TrackEvent(trackingEvent);
			}
		}

		public TrackingEvent GetTranslationLookupEvent(IProjectCascadeEntry cascadeEntry)
		{
			Uri uri = null;
			try
			{
				uri = cascadeEntry.ProjectCascadeEntryData.TranslationProviderItem?.Uri;
				// A direction with no source or target language is reported as "Not Specified"
				// rather than failing.
				var sourceLanguage = cascadeEntry.TranslationProviderLanguageDirection.SourceLanguage?.Name ?? NotSpecified;
				var targetLanguage = cascadeEntry.TranslationProviderLanguageDirection.TargetLanguage?.Name ?? NotSpecified;
				var translationProviderId = NotSpecified;
				var translationProviderName = NotSpecified;
				// Without a URI both the ID and the name stay "Not Specified".
				if (uri != null)
				{
					(translationProviderId, translationProviderName) = TranslationTelemetryUtil.GetTranslationProviderIdAndName(uri, ProviderNamesUi, _logger);
				}

				var trackingEvent = new TrackingEvent("Translation Lookup");
				trackingEvent.Properties.Add("Translation Provider", translationProviderName);
				trackingEvent.Properties.Add("Translation Provider ID", translationProviderId);
				trackingEvent.Properties.Add("Source Language", sourceLanguage);
				trackingEvent.Properties.Add("Target Language", targetLanguage);
				return trackingEvent;
			}
			catch (Exception e)
			{
				// The provider name is resolved again so the rethrown exception names the
				// provider; the original exception is kept as the inner exception, and its stack
				// trace is appended to the message.
				var translationProviderName = TranslationTelemetryUtil.GetTranslationProviderIdAndName(uri, ProviderNamesUi, _logger).Item2;
				var message = $"Translation Lookup Event error using provider: {translationProviderName}";
				throw new Exception(message + $" ({e.StackTrace})", e);
			}
		}

		private void TrackEvent(ITrackingEvent trackingEvent)
		{
			try
			{
				// A failed send is only logged, so the callers' loops go on to send the remaining
				// events.
				_telemetryService.TrackEvent(trackingEvent);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error occurred when sending telemetry");
			}
		}
	}
}
