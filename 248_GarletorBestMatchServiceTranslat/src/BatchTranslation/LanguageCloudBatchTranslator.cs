using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Timers;
using System;
using System.Collections.Generic;
using System.Threading.RateLimiting;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public class LanguageCloudBatchTranslator : ILanguageCloudBatchTranslator
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly IBCMConverter _bCMConverter;
        private readonly IConfigurationManager _configurationManager;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IStopWatchFactory _stopWatchFactory;
        private readonly Lazy<ITranslationBFFService> _translationResourcesBFFService;

        /// <summary>
        /// Initializes a new instance of the LanguageCloudBatchTranslator
        /// </summary>
        /// <param name="loggerFactory">LoggerFactory instantiated via DI</param>
        /// <param name="bCMConverter">Core TM to object model converter instantiated via DI</param>
        /// <param name="configurationManager">Studio configuration manager instantiated via DI</param>
        /// <param name="apiClientBuilder">ApiClientBuilder instantiated via DI</param>
        /// <param name="eventAggregator">EventAggregator instantiated via DI</param>
        /// <param name="stopWatchFactory">StopWatchFactory instantiated via DI</param>
        public LanguageCloudBatchTranslator(
            ILoggerFactory loggerFactory,
            IBCMConverter bCMConverter,
            IConfigurationManager configurationManager,
            IApiClientBuilder apiClientBuilder,
            IEventAggregator eventAggregator,
            IStopWatchFactory stopWatchFactory)
        {
            _loggerFactory = loggerFactory;
            _bCMConverter = bCMConverter;
            _configurationManager = configurationManager;
            _apiClientBuilder = apiClientBuilder;
            _eventAggregator = eventAggregator;
            _stopWatchFactory = stopWatchFactory;

            // The service is built on first use of Value, so the rate limiter is created once per
            // translator and shared by every Translate call.
            _translationResourcesBFFService = new Lazy<ITranslationBFFService>(() =>
            {
                return BuildTranslationBFFService();
            });
        }

        /// <summary>
        /// Initializes the chain of responsibility with the tailored handlers for the batch translation process
        /// and sets in motion the batch translation process.
        /// </summary>
        /// <param name="batchTranslationData">Object containing all potential relevant data that is needed to process batch translation</param>
        /// <returns>Returns search results with translations received from the batch translation for the input translation units</returns>
        public SearchResults[] Translate(BatchTranslationData batchTranslationData, List<WordCounts> segmentsStatistics)
        {
            // A new chain of handlers is built on every call; only the lazily built service and
            // the injected dependencies are shared between calls.
            var calculateSegmentCountDataHandler = new CalculateSegmentCountDataHandler(_loggerFactory.CreateLogger<CalculateSegmentCountDataHandler>(), segmentsStatistics);
            var batchTranslateRequestConverterHandler = new BatchTranslateRequestConverterHandler(_bCMConverter);
            // A fresh error management object is created for each call and given only to the
            // request handler.
            var batchTranslateErrorManagement = new BatchTranslateErrorManagement();
            var batchTranslateRequestHandler = new BatchTranslateRequestHandler(_translationResourcesBFFService.Value, _configurationManager, _eventAggregator, _loggerFactory.CreateLogger<BatchTranslateRequestHandler>(), batchTranslateErrorManagement, _stopWatchFactory.GetStopWatch());
            var batchTranslateResponseHandler = new BatchTranslateResponseHandler(_translationResourcesBFFService.Value);
            var batchTranslateResponseConverterHandler = new BatchTranslateResponseConverterHandler(_bCMConverter);
            // Order matters: counts are computed first, then the request is built, sent, polled
            // and converted. Each handler works on the same data object filled in by the steps
            // before it.
            calculateSegmentCountDataHandler
                .SetNext(batchTranslateRequestConverterHandler)
                .SetNext(batchTranslateRequestHandler)
                .SetNext(batchTranslateResponseHandler)
                .SetNext(batchTranslateResponseConverterHandler);

            // Processing runs synchronously through the whole chain before returning.
            calculateSegmentCountDataHandler.Handle(batchTranslationData);

            // Holds whatever the last handler stored; if a handler stops the chain early this may
            // still be null.
            return batchTranslationData.SearchResults;
        }

        /// <summary>
        /// Uses the provided ApiClientBuilder to configure the translation bff service
        /// </summary>
        /// <returns>Builds and return the TranslationResourcesBFFService</returns>
        private ITranslationBFFService BuildTranslationBFFService()
        {
            // A queue limit of zero means a request beyond the permit limit is not queued and
            // waits for no free slot. The permit limit equals the configured maximum batch task
            // thread count.
            var rateLimiterOptions = new ConcurrencyLimiterOptions() { PermitLimit = _configurationManager.GetMaxBatchTaskThreadCount(), QueueLimit = 0 };
            return _apiClientBuilder
                .CreateConfigurator()
                .WithRateLimiting(rateLimiterOptions)
                .GetClient<ITranslationBFFService, TranslationBFFService>();
        }
    }
}
