/*
 * Implements a cloud-backed translation memory language direction. Searches, concordance lookups,
 * and the adding, updating, deleting and fetching of translation units are all sent to remote
 * translation services. Most operations first check the "UseV2TranslateEndpoint" feature toggle.
 * When it is on, the work goes to a component of the CloudTranslation object. Otherwise the class
 * builds a request with its own builders, sends it through TaskHelper.ExecuteWithRetry with
 * RefreshSession, and converts the response. Masked results are realigned so each output slot
 * matches the input unit at the same index, with null where the mask is false. Batch lookups go to
 * the batch translator, using task data read from the metadata repository. Single lookups pass
 * through SmartLookup first.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
using Garletor.BestMatchService.TranslationProvider.BatchTranslation;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.BestMatchService.TranslationProvider.Helpers;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.BestMatchServiceStudioIntegration.Common.Notifications;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Threading;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationResourcesApi.TM.Common;
using Garletor.TranslationResourcesApi.TM.Search;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;
using LanguagePair = Garletor.LanguagePlatform.Core.LanguagePair;
using SearchSettings = Garletor.LanguagePlatform.TranslationMemory.SearchSettings;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// The language cloud language direction.
    /// </summary>
    public partial class LanguageCloudLanguageDirection : ISubsegmentTranslationMemoryLanguageDirection, ITranslationProviderLanguageDirectionWithDelete, ISupportsGetTranslationUnit
    {
        /// <summary>
        /// Turns a translate response into SearchResults, with or without subsegment results. The
        /// constructor assembles it from several result builders that share one converter.
        /// </summary>
        private readonly SearchResultsBuilder _resultsConverter;
        private readonly ITranslationServiceClient _client;
        private readonly TranslationRequestBuilder _translationRequestBuilder;
        private readonly ConcordanceSearchResultBuilder _concordanceSearchResultBuilder;
        /// <summary>
        /// Built from the provider settings. It narrows the lookup mask and reports whether any
        /// result can be produced, and a negative report ends a lookup early with null.
        /// </summary>
        private readonly SmartLookup _smartLookup;
        private readonly TURequestBuilder _tuUpdateRequestBuilder;
        private readonly IMessageService _messageService;
        private readonly INotificationManager _notificationManager;
        private readonly ILogger _log;
        /// <summary>
        /// Holds the feature toggle service and the V2 helpers (updater, deleter, fetcher,
        /// concordance searcher and lookup translator) that replace the legacy request path when
        /// the toggle is on.
        /// </summary>
        private readonly CloudTranslation _cloudTranslation;

        /// <summary>
        /// The only mutable field. It stops ValidateResources from showing the quota notification
        /// more than once for this instance.
        /// </summary>
        private bool _hasMTQuotaNotificationBeenShown;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ITranslationBFFService _translationResourcesBFFService;
        private readonly ILanguageCloudBatchTranslator _languageCloudBatchTranslator;
        private readonly IMetadataRepository _metadataRepository;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly string _profileId;
        /// <summary>
        /// Task ids for which RunBatchTranslation may run. For any other id, or when no task data
        /// is found, the batch path returns null.
        /// </summary>
        private static readonly string[] AllowedBatchTasks =
        {
            "Garletor.ProjectApi.AutomaticTasks.Analysis",
            "Garletor.ProjectApi.AutomaticTasks.Translate"
        };
        /// <summary>
        /// Stores the injected services and builds the request and result builders once. The
        /// builders then serve every call on this instance.
        /// </summary>
        public LanguageCloudLanguageDirection(string profileId, ITranslationProvider owner, LanguagePair languageDirection,
            ITranslationServiceClient translationServiceClient, BestMatchServiceProviderSettings settings, IMessageService messageService,
            INotificationManager notificationManager, ILanguageCloudService languageCloudService,
            ITranslationBFFService translationResourcesBFFService, ILanguageCloudBatchTranslator
                languageCloudBatchTranslator, IMetadataRepository metadataRepository, IJoinableTaskFactory joinableTaskFactory, ILogger<LanguageCloudLanguageDirection> logger, CloudTranslation cloudTranslation)
        {
            _log = logger;
            _cloudTranslation = cloudTranslation;

            TranslationProvider = owner;
            LanguageDirection = languageDirection;
            _client = translationServiceClient;
            _translationResourcesBFFService = translationResourcesBFFService;

            // One converter instance is shared by the request builder and every result builder
            // below, so requests and results are converted by the same object.
            var bcmConverter = new BCMConverter();
            _translationRequestBuilder = new TranslationRequestBuilder(LanguageDirection, profileId, bcmConverter);
            _tuUpdateRequestBuilder = new TURequestBuilder(profileId, LanguageDirection, new FieldsConverter());
            _profileId = profileId;

            // The placeables and scoring builders are likewise shared across the source,
            // subsegment, machine translation and memory result builders.
            var placeablesBuilder = new PlaceablesBuilder();
            var scoringResultBuilder = new ScoringResultBuilder();

            var searchResultSourceBuilder = new SearchResultSourceBuilder(bcmConverter, placeablesBuilder);
            var subsegmentSearchResultBuilder = new SubsegmentSearchResultBuilder(bcmConverter, scoringResultBuilder, placeablesBuilder);
            var machineTranslationSearchResultBuilder = new MachineTranslationSearchResultBuilder(bcmConverter);
            var translationMemorySearchResultBuilder = new TranslationMemorySearchResultBuilder(bcmConverter, scoringResultBuilder, placeablesBuilder);

            // The aggregate builder receives the shared converter and each specialised builder,
            // and it dispatches to them when building results.
            _resultsConverter = new SearchResultsBuilder(
                bcmConverter,
                searchResultSourceBuilder,
                machineTranslationSearchResultBuilder,
                translationMemorySearchResultBuilder,
                subsegmentSearchResultBuilder);
            _concordanceSearchResultBuilder = new ConcordanceSearchResultBuilder(bcmConverter, scoringResultBuilder);

            // Only the settings are passed in, so the mask narrowing depends on those settings and
            // the units it is given.
            _smartLookup = new SmartLookup(settings);
            _messageService = messageService;
            _notificationManager = notificationManager;
            _languageCloudService = languageCloudService;
            _languageCloudBatchTranslator = languageCloudBatchTranslator;
            _metadataRepository = metadataRepository;
            _joinableTaskFactory = joinableTaskFactory;
        }

        #region ILanguageDirection

        public ITranslationProvider TranslationProvider { get; }

        public LanguagePair LanguageDirection { get; }
        #endregion

        #region ISupportsGetTranslationUnit implementation
        /// <summary>
        /// Both culture properties read through LanguageDirection, so they always match the pair
        /// passed to the constructor.
        /// </summary>
        public Core.Globalization.CultureCode SourceLanguage => LanguageDirection.SourceCulture;

        public Core.Globalization.CultureCode TargetLanguage => LanguageDirection.TargetCulture;
        #endregion

        #region ITranslationProviderLanguageDirection
        /// <summary>
        /// Adds or updates the units where the mask is true, sending the previous hashes along with
        /// them. A null or wrong-length mask throws before any request is made. Errors in batch
        /// mode are rethrown, wrapped in a batch message. Errors on a single unit are rethrown with
        /// the parsed message when the parser recognises them. Otherwise an empty array is
        /// returned.
        /// </summary>
        public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
        {
            ValidateAddUpdateTranslationUnitsArguments(translationUnits, mask);
            // "Batch" here means more than one selected unit. For example, mask [true, false,
            // true] counts 2, so a failure is logged and rethrown with the batch message.
            bool isBatch = mask.Count(m => m) > 1;

            ImportResult[] result;
            try
            {
                // With the toggle on, the V2 updater does the whole job. Its exceptions still
                // reach the catch block below, so they get the same batch or single handling.
                if (_cloudTranslation.FeatureToggleService.IsToggleEnabled("UseV2TranslateEndpoint"))
                {
                    result = _cloudTranslation.AddOrUpdateTusUpdater.AddOrUpdateTus(translationUnits, previousTranslationHashes, settings, mask, _profileId, _translationResourcesBFFService);
                    return result;
                }
                // Runs the asynchronous BuildAsync through the legacy helper and receives the
                // built request as a plain value, which PerformFeedbackRequest expects.
                var request = Core.Globalization.LegacyAsyncHelpers.WrapAsyncCode(() => _tuUpdateRequestBuilder.BuildAsync(translationUnits, mask, previousTranslationHashes, settings));
                result = PerformFeedbackRequest(request, translationUnits, mask);
            }
            catch (Exception e)
            {
                // In batch mode every exception is logged and rethrown. The original exception
                // becomes the inner exception, and the message points to the application logs.
                if (isBatch)
                {
                    _log.LogError(e, "An error occured");
                    throw new Exception(StringResources.FeedbackException_BatchUpdateMessage + " " + StringResources.CheckApplicationLogs, e);
                }
                // For a single unit, the parser turns the exception into an error object. Only a
                // recognised error is rethrown, and it carries just the parsed message text.
                var parser = new CloudExceptionParser(_log);
                var error = parser.GetError(e);
                if (error != null)
                {
                    throw new Exception(error.GetMessage());
                }
                // An exception the parser does not recognise is swallowed, and the caller gets an
                // empty array instead of one result per unit.
                result = Array.Empty<ImportResult>();
            }
            return result;
        }

        /// <summary>
        /// Sends an add-or-update request through the retry helper, then converts the response into
        /// import results. When the service returned results only for the selected units, they are
        /// spread back over the full mask length.
        /// </summary>
        private ImportResult[] PerformFeedbackRequest(Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels.AddOrUpdateTUsRequest request, TranslationUnit[] translationUnits, bool[] mask)
        {
            // The retry helper returns the service task. RefreshSession is passed as the handler
            // for AuthenticationException, and reading Result below blocks until the task
            // completes.
            var response =
                TaskHelper.ExecuteWithRetry<Task<Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.AddOrUpdateTUsResponse>, AuthenticationException>(
                        () => { return _translationResourcesBFFService.AddOrUpdateTus(request); },
                        RefreshSession,
                        TaskType.Translation);
            // The builder may return null. That null passes through to the final return, and the
            // caller then gets null rather than an array.
            List<ImportResult> importResults = ImportResultBuilder.Build(response.Result);
            // Realigns only when the count differs from the number of units and equals the number
            // of true mask entries. For example, 3 units with mask [true, false, true] and 2
            // results give [r0, null, r1]. Three results would be returned unchanged.
            if (mask != null && importResults != null && importResults.Count != translationUnits.Length && importResults.Count == mask.Count(m => m))
            {
                // j walks the compact result list while i walks the mask, so the j-th result lands
                // on the j-th true position.
                ImportResult[] alignedResults = new ImportResult[mask.Length];
                int j = 0;
                for (int i = 0; i < mask.Length; i++)
                {
                    if (mask[i])
                    {
                        alignedResults[i] = importResults[j];
                        j++;
                    }
                    else
                    {
                        alignedResults[i] = null;
                    }
                }

                return alignedResults;
            }
            // Reached when no realignment is needed or possible, for example when the count
            // already matches the units or matches neither the units nor the true mask entries.
            return importResults?.ToArray();
        }

        /// <summary>
        /// Adds units without previous hashes. Unlike AddOrUpdateTranslationUnitsMasked, it has no
        /// try/catch, so every service or builder failure reaches the caller.
        /// </summary>
        public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
        {
            if (translationUnits is null)
            {
                throw new ArgumentNullException(nameof(translationUnits));
            }

            // A null mask here means "all units selected"; the add-or-update path instead rejects
            // a null mask.
            if (mask is null)
            {
                mask = Enumerable.Repeat(true, translationUnits.Length).ToArray();
            }

            if (mask.Length != translationUnits.Length)
            {
                throw new ArgumentException(StringResources.LC_MaskLengthInvalid, nameof(mask));
            }

            // The V2 updater overload used here takes no previous hashes.
            if (_cloudTranslation.FeatureToggleService.IsToggleEnabled("UseV2TranslateEndpoint"))
            {
                return _cloudTranslation.AddOrUpdateTusUpdater.AddOrUpdateTus(translationUnits, settings, mask, _profileId, _translationResourcesBFFService);
            }

            // The legacy path uses the synchronous Build, unlike the asynchronous build in the
            // add-or-update path.
            var translationAddRequest = _tuUpdateRequestBuilder.Build(translationUnits, mask, settings);
            return PerformFeedbackRequest(translationAddRequest, translationUnits, mask);
        }

        /// <summary>
        /// Shared checks for the add/update path and the subsegment lookup. Both arrays must be
        /// non-null and the same length, and translationUnits is checked first.
        /// </summary>
        private void ValidateAddUpdateTranslationUnitsArguments(TranslationUnit[] translationUnits, bool[] mask)
        {
            if (translationUnits is null)
            {
                throw new ArgumentNullException(nameof(translationUnits));
            }

            if (mask is null)
            {
                throw new ArgumentNullException(nameof(mask));
            }

            if (mask.Length != translationUnits.Length)
            {
                throw new ArgumentException(StringResources.LC_MaskLengthInvalid, nameof(mask));
            }
        }
        /// <summary>
        /// Plain segment search is not offered. This overload and the two SearchSegmentsMasked
        /// overloads always throw NotSupportedException.
        /// </summary>
        public SearchResults SearchSegment(SearchSettings settings, Segment segment)
        {
            throw new NotSupportedException(StringResources.LCTranslateNotSupported);
        }

        public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
        {
            throw new NotSupportedException(StringResources.LCTranslateNotSupported);
        }

        public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments, bool[] mask)
        {
            throw new NotSupportedException(StringResources.LCTranslateNotSupported);
        }

        /// <summary>
        /// Runs a concordance search for free text. With the toggle on, the V2 concordance searcher
        /// handles it; otherwise the text is wrapped in a segment and sent through
        /// SearchForConcordance.
        /// </summary>
        public SearchResults SearchText(SearchSettings settings, string segment)
        {
            if (_cloudTranslation.FeatureToggleService.IsToggleEnabled("UseV2TranslateEndpoint"))
            {
                return _cloudTranslation.ConcordanceSearcher.Search(settings, segment, LanguageDirection, _profileId, _translationResourcesBFFService);
            }
            // The segment's culture follows the search mode: SearchMode.ConcordanceSearch uses the
            // source culture, and any other mode (for example target concordance) uses the target
            // culture.
            var searchSegment = new Segment(settings.Mode == SearchMode.ConcordanceSearch ? LanguageDirection.SourceCulture : LanguageDirection.TargetCulture);
            searchSegment.Add(segment);
            return SearchForConcordance(settings, searchSegment);
        }

        /// <summary>
        /// Sends a concordance request and builds results from the first result's translations
        /// only.
        /// </summary>
        private SearchResults SearchForConcordance(SearchSettings settings, Segment searchSegment)
        {
            var request = _translationRequestBuilder.BuildForConcordance(settings, searchSegment);
            // The boolean passed to the client is true only for
            // SearchMode.TargetConcordanceSearch, which selects searching on the target side.
            var response = TaskHelper.ExecuteWithRetry<TranslationResponseModel, AuthenticationException>(
                () => { return _client.ConcordanceSearch(request, settings.Mode == SearchMode.TargetConcordanceSearch); },
                RefreshSession,
                TaskType.General);

            // Each level may be null or empty: the response, its results, and the translations of
            // the first result. Any of these cases falls through to the null return.
            if (response != null && response.Results != null && response.Results.Count > 0)
            {
                var translationResult = response.Results.First();
                if (translationResult.Translations != null && translationResult.Translations.Count > 0)
                {
                    return _concordanceSearchResultBuilder.BuildForConcordance(translationResult.Translations, searchSegment);
                }
            }

            // Callers receive null, not an empty SearchResults, when nothing matched.
            return null;   
        }

        /// <summary>
        /// Lookup without subsegments. It validates the arguments, sends batch requests to the
        /// batch translator, and otherwise narrows the mask with SmartLookup. It does not check the
        /// V2 toggle.
        /// </summary>
        public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
        {
            ValidateTranslationArguments(translationUnits, mask);
            // The helper decides from the units and mask whether this is a batch. When it is,
            // SmartLookup is skipped entirely.
            bool isBatch = TranslationUnitsHelper.IsBatchTranslation(translationUnits, mask);
            if (isBatch)
            {
                return RunBatchTranslation(settings, translationUnits, mask);
            }

            // The returned mask, not the caller's, drives the translation and the output
            // alignment. When resultAvailable is false, the caller gets null.
            bool[] resultMask = _smartLookup.ApplySmartLookupToMask(translationUnits, mask, out var resultAvailable);
            if (!resultAvailable)
            {
                return null;
            }
            
            return PerformTranslation(settings, translationUnits, resultMask);                
        }

        /// <summary>
        /// Reads the task data saved under "WordCounts" plus the first unit's FileId. It then hands
        /// the units, mask and settings to the batch translator along with the segment statistics.
        /// </summary>
        private SearchResults[] RunBatchTranslation(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
        {
            var taskDataStr = _metadataRepository.Get<string>($"WordCounts{translationUnits[0].FileId}");
            var taskData = JsonConvert.DeserializeObject<BatchTaskData>(taskDataStr);
            // The batch path returns null, with no service call, when the stored data deserialises
            // to null or its TaskId is not in AllowedBatchTasks.
            if (taskData is null || !IsBatchTranslationAllowed(taskData.TaskId))
            {
                return null;
            }

            // IsLastBatch and UseMachineTranslation come from the stored task data, not from the
            // search settings.
            var batchTranslationData = new BatchTranslationData()
            {
                TranslationUnits = translationUnits,
                Mask = mask,
                Settings = settings,
                ProfileId = _profileId,
                LanguageDirection = LanguageDirection,
                IsLastBatch = taskData.IsLastBatch,
                UseMachineTranslate = taskData.UseMachineTranslation
            };

            return _languageCloudBatchTranslator.Translate(batchTranslationData, taskData.SegmentsStatistics);
        }

        private bool IsBatchTranslationAllowed(string taskId)
        {
           return AllowedBatchTasks.Contains(taskId);
        }

        /// <summary>
        /// Same checks as ValidateAddUpdateTranslationUnitsArguments, except that the mask is
        /// checked for null first. That changes which parameter name is reported when both are
        /// null.
        /// </summary>
        private static void ValidateTranslationArguments(TranslationUnit[] translationUnits, bool[] mask)
        {
            if (mask is null)
            {
                throw new ArgumentNullException(nameof(mask));
            }

            if (translationUnits is null)
            {
                throw new ArgumentNullException(nameof(translationUnits));
            }

            if (mask.Length != translationUnits.Length)
            {
                throw new ArgumentException(StringResources.LC_MaskLengthInvalid, nameof(mask));
            }
        }

        /// <summary>
        /// Translates the units that remain after extra context is removed, then maps the single
        /// built result back onto the full input array using the caller's mask.
        /// </summary>
        private SearchResults[] PerformTranslation(SearchSettings settings, TranslationUnit[] allTus, bool[] mask)
        {
            try
            {
                (TranslationUnit[] tusToTranslate, bool[] newMask) = TranslationUnitsHelper.RemoveExtraContext(allTus, mask);
                // The request uses the reduced units and newMask, while the alignment loop below
                // still indexes allTus with the original mask.
                var translationResult = TranslateTUs(tusToTranslate, newMask, settings);

                // A null build result, including one from a null translation, makes the whole call
                // return null.
                var result = _resultsConverter.Build(translationResult);
                if (result == null)
                {
                    return null;
                }

                // align results according to the input mask
                SearchResults[] results = new SearchResults[allTus.Length];
                // Every true position gets a reference to the same result object. For example,
                // mask [false, true, false] over 3 units gives [null, result, null].
                for (int i = 0; i < allTus.Length; i++)
                {
                    if (mask[i])
                    {
                        // The source segment is filled only once, from the first selected unit,
                        // because later iterations see it as non-null.
                        if (result.SourceSegment == null)
                        {
                            result.SourceSegment = allTus[i].SourceSegment;
                        }

                        results[i] = result;
                    }
                    else
                    {
                        results[i] = null;
                    }
                }

                return results;
            }
            catch (LanguageCloudLimitReachedException)
            {
                // When the cloud limit is reached, the quota notification is shown before the
                // exception is rethrown to the caller.
                _notificationManager.ShowQuotaReachedNotification();
                throw;
            }

        }

        /// <summary>
        /// Builds a translate request without subsegment settings, sends it through the retry
        /// helper as TaskType.General, and returns the first result. It returns null when the
        /// response or its results are missing or empty.
        /// </summary>
        private TranslationResultModel TranslateTUs(IList<TranslationUnit> translationUnits, bool[] mask, SearchSettings searchSettings)
        {
            var translationRequestModel = _translationRequestBuilder.BuildForTranslate(translationUnits, mask, searchSettings);
            var response =
                TaskHelper.ExecuteWithRetry<TranslationResponseModel, AuthenticationException>(
                    () => { return _client.Translate(translationRequestModel); },
                    RefreshSession,
                    TaskType.General);

            if (response != null && response.Results != null && response.Results.Count > 0)
            {
                // The resource status is checked only when the response includes one, and the
                // check can show the quota notification.
                if (response.AppliedResourcesStatus != null)
                {
                    ValidateResources(response.AppliedResourcesStatus.ToList());
                }
                return response.Results.First();
            }
            return null;
        }

        /// <summary>
        /// Subsegment variant of TranslateTUs. It passes the subsegment settings and condition to
        /// the request builder and runs the call as TaskType.Translation.
        /// </summary>
        private TranslationResultModel TranslateTUs(IList<TranslationUnit> tusToTranslate, bool[] mask, SearchSettings searchSettings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition subsegmentSearchCondition)
        {
            var request = _translationRequestBuilder.BuildForTranslate(tusToTranslate, mask, searchSettings, subsegmentSettings, subsegmentSearchCondition);
            var response =
                TaskHelper.ExecuteWithRetry<TranslationResponseModel, AuthenticationException>(
                    () => { return _client.Translate(request); },
                    RefreshSession,
                    TaskType.Translation);

            if (response != null && response.Results != null && response.Results.Count > 0)
            {
                if (response.AppliedResourcesStatus != null)
                {
                    ValidateResources(response.AppliedResourcesStatus.ToList());
                }
                return response.Results.First();
            }
            return null;
        }

        /// <summary>
        /// Lookup with subsegments. Batch requests go to the batch translator, and their results
        /// are converted and given their metadata. Other requests go through SmartLookup, then to
        /// the V2 lookup translator or the legacy PerformTranslation, depending on the toggle. The
        /// method returns null when SmartLookup reports no result.
        /// </summary>
        public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits, bool[] mask)
        {
            ValidateAddUpdateTranslationUnitsArguments(translationUnits, mask);
            if (TranslationUnitsHelper.IsBatchTranslation(translationUnits, mask))
            {
                // The batch result is produced as SearchResults[] and then converted to the
                // subsegment result type, so the batch path carries no subsegment matches of its
                // own.
                var tqe = RunBatchTranslation(settings, translationUnits, mask);
                var results = TranslationMemorySearchResultConverters.ToSegmentAndSubsegmentSearchResults(tqe);
                // Copies the origin metadata of each converted result onto the search result
                // itself.
                MoveTqeMetadata(results);
                return results;
            }

            bool[] resultMask = _smartLookup.ApplySmartLookupToMask(translationUnits, mask, out var resultAvailable);
            if (resultAvailable)
            {
                if (_cloudTranslation.FeatureToggleService.IsToggleEnabled("UseV2TranslateEndpoint"))
                {
                    return _cloudTranslation.LookupTranslator.Translate(settings, subsegmentSettings, condition, translationUnits, resultMask, LanguageDirection, _profileId, _translationResourcesBFFService);
                }
                return PerformTranslation(settings, subsegmentSettings, condition, translationUnits, resultMask);
            }
            return null;
        }

        /// <summary>
        /// For every non-null result, copies the entries of the translation origin's metadata onto
        /// the search result. The "Translation Unit Id" key sets TranslationUnitId; every other key
        /// is written into MetaData, overwriting an existing value.
        /// </summary>
        private static void MoveTqeMetadata(SegmentAndSubsegmentSearchResults[] results)
        {
            if (results != null)
            {
                foreach (var result in results)
                {
                    if (result != null)
                    {
                        foreach (var searchResult in result)
                        {
                            // Each link in the chain may be null, and a null anywhere skips that
                            // search result.
                            var metadata = searchResult?.MemoryTranslationUnit?.DocumentSegmentPair?.Properties?.TranslationOrigin?.MetaData;
                            if (metadata != null)
                            {
                                foreach (KeyValuePair<string, string> meta in metadata)
                                {
                                    if(meta.Key == "Translation Unit Id")
                                        searchResult.TranslationUnitId = meta.Value;
                                    else
                                        searchResult.MetaData[meta.Key] = meta.Value;
                                }                             
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subsegment variant of PerformTranslation. When the build result is null it returns an
        /// empty array rather than null, and it treats a null or empty mask as selecting every
        /// unit.
        /// </summary>
        private SegmentAndSubsegmentSearchResults[] PerformTranslation(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] allTus, bool[] mask)
        {
            (TranslationUnit[] tusToTranslate, bool[] newMask) = TranslationUnitsHelper.RemoveExtraContext(allTus, mask);

            var translationResult = TranslateTUs(tusToTranslate, newMask, settings, subsegmentSettings, condition);
            var result = _resultsConverter.BuildWithSubsegmentResults(translationResult);

            // Computed from the caller's mask. An empty mask with three units therefore fills all
            // three slots with the result.
            bool maskIsEmpty = mask is null || mask.Length == 0;

            if (result == null)
            {
                return Array.Empty<SegmentAndSubsegmentSearchResults>();
            }

            // As in the other overload, every selected slot shares one result object, and its
            // source segment is taken from the first selected unit.
            var results = new SegmentAndSubsegmentSearchResults[allTus.Length];
            for (int i = 0; i < allTus.Length; i++)
            {
                if (maskIsEmpty || mask[i])
                {
                    if (result.SourceSegment == null)
                    {
                        result.SourceSegment = allTus[i].SourceSegment;
                    }

                    results[i] = result;
                }
                else
                {
                    results[i] = null;
                }
            }

            return results;
        }

        /// <summary>
        /// Single-unit wrapper over the masked subsegment lookup. It returns null for a null unit
        /// or a null result array, and otherwise the first element, which may itself be null.
        /// </summary>
        public SegmentAndSubsegmentSearchResults SearchTranslationUnit(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit translationUnit)
        {
            if (translationUnit is null)
            {
                return null;
            }
            var result = SearchTranslationUnitsMasked(settings, subsegmentSettings, condition, new[] { translationUnit }, new[] { true });
            if (result is null)
            {
                return null;
            }

            return result.FirstOrDefault();
        }

        /// <summary>
        /// Selects every unit and delegates to the masked subsegment lookup. A null array returns
        /// null instead of throwing.
        /// </summary>
        public SegmentAndSubsegmentSearchResults[] SearchTranslationUnits(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits)
        {
            if (translationUnits is null)
            {
                return null;
            }

            var mask = new bool[translationUnits.Length];
            for (int i = 0; i < mask.Length; i++)
            {
                mask[i] = true;
            }

            return SearchTranslationUnitsMasked(settings, subsegmentSettings, condition, translationUnits, mask);
        }

        /// <summary>
        /// Wraps one segment in an array and delegates. It returns null whenever
        /// SubsegmentSearchSegments does.
        /// </summary>
        public SubsegmentSearchResultsCollection SubsegmentSearchSegment(SubsegmentSearchSettings settings, Segment segment)
        {
            var results = SubsegmentSearchSegments(settings, new[] { segment });
            if (results is null)
            {
                return null;
            }

            return results.FirstOrDefault();
        }

        /// <summary>
        /// Returns null for any input, so SubsegmentSearchSegment also yields null.
        /// </summary>
        public SubsegmentSearchResultsCollection[] SubsegmentSearchSegments(SubsegmentSearchSettings settings, Segment[] segments)
        {
            return null;
        }

        /// <summary>
        /// Updates units that already exist, selecting every unit. Failures never reach the caller:
        /// a recognised error is shown in an error dialog, and an empty array is returned in every
        /// failure case.
        /// </summary>
        public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
        {
            if (translationUnits is null)
            {
                throw new ArgumentNullException(nameof(translationUnits));
            }

            ImportResult[] result;
            try
            {
                if (_cloudTranslation.FeatureToggleService.IsToggleEnabled("UseV2TranslateEndpoint"))
                {
                    result = _cloudTranslation.AddOrUpdateTusUpdater.UpdateTusByTuIds(translationUnits, _translationResourcesBFFService);
                    return result;
                }
                // The legacy request is built with an all-true mask, so PerformFeedbackRequest
                // never needs to realign here.
                var mask = Enumerable.Repeat(true, translationUnits.Length).ToArray();
                var request = _tuUpdateRequestBuilder.Build(translationUnits, mask);
                result = PerformFeedbackRequest(request, translationUnits, mask);
            }
            catch (Exception ex)
            {
                var parser = new CloudExceptionParser(_log);
                var error = parser.GetError(ex);
                if (error != null)
                {
                    var message = error.GetMessage();
                    var title = StringResources.FeedbackException_EditTranslationUnit;
                    _messageService.ShowError(message, title);
                }

                // Unrecognised exceptions are swallowed silently, and recognised ones are shown
                // before this point.
                result = Array.Empty<ImportResult>();
            }
            return result;
        }

        /// <summary>
        /// Returns true only when exactly one deletion was counted. A null unit returns false
        /// without a service call.
        /// </summary>
        public bool DeleteTranslationUnit(TranslationUnit translationUnit)
        {
            if (translationUnit is null)
            {
                return false;
            }

            return DeleteTranslationUnits(new[] { translationUnit }) == 1;
        }

        /// <summary>
        /// With the toggle on, the V2 deleter returns the count. Otherwise each non-null unit is
        /// deleted by its ResourceId with its own request. A failure on one unit is reported in a
        /// dialog when recognised, and the loop continues with the remaining units.
        /// </summary>
        public int DeleteTranslationUnits(TranslationUnit[] translationUnits)
        {
            if (translationUnits is null)
            {
                throw new ArgumentNullException(nameof(translationUnits));
            }

            if (_cloudTranslation.FeatureToggleService.IsToggleEnabled("UseV2TranslateEndpoint"))
            {
                return _cloudTranslation.DeleteTusByIdUpdater.DeleteTusById(translationUnits, _translationResourcesBFFService);
            }

            int deleteCount = 0;
            for (int i = 0; i < translationUnits.Length; i++)
            {
                if (translationUnits[i] != null)
                {
                    try
                    {
                        // A delete request is built per unit, so one unit that fails to build does
                        // not stop the others.
                        var request = _tuUpdateRequestBuilder.BuildForDelete(translationUnits[i]);
                        var result =
                            TaskHelper.ExecuteWithRetry<Task, AuthenticationException>(
                                () => { return _translationResourcesBFFService.DeleteTu(translationUnits[i].ResourceId.Id.ToString(), request); },
                                RefreshSession,
                                TaskType.Translation);
                        // Blocks until the delete task finishes. A faulted task throws here, which
                        // sends control to the catch below without counting that unit.
                        result.Wait();
                        if (result.IsCompleted)
                        {
                            deleteCount++;
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions the parser does not recognise are swallowed without any
                        // message, and that unit is simply not counted.
                        var parser = new CloudExceptionParser(_log);
                        var error = parser.GetError(e);
                        if (error != null)
                        {
                            var title = StringResources.FeedbackException_DeleteTranslationUnit;
                            var message = error.GetMessage();
                            _messageService.ShowError(message, title);
                        }
                    }
                }
            }

            return deleteCount;
        }

        /// <summary>
        /// Fetches one unit by its resource id, but only with the toggle on; with it off, the
        /// method returns null.
        /// </summary>
        public TranslationUnit GetTranslationUnit(string translationResourceId, Core.Globalization.CultureCode sourceLanguage, Core.Globalization.CultureCode targetLanguage)
        {
            // An empty id is rejected with the same ArgumentNullException as a null id.
            if (string.IsNullOrEmpty(translationResourceId))
            {
                throw new ArgumentNullException(nameof(translationResourceId));
            }

            if (_cloudTranslation.FeatureToggleService.IsToggleEnabled("UseV2TranslateEndpoint"))
            {
                // The fetcher receives a one-element id array, and only the first returned unit,
                // if any, is used.
                var tu = _cloudTranslation.GetTusByIdFetcher.GetTranslationUnits(new[] { translationResourceId }, sourceLanguage, targetLanguage, _translationResourcesBFFService).FirstOrDefault();
                if (tu != null)
                {
                    // The returned unit is stamped with the requested resource id before it is
                    // returned.
                    TranslationResourceIdUtil.SetTranslationResourceId(tu, translationResourceId);
                }
                return tu;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Shows the quota notification the first time a response indicates the MT resource was not
        /// applied successfully. Later failures stay silent because of the flag.
        /// </summary>
        private void ValidateResources(IList<AppliedResourcesStatus> appliedResourcesStatuses)
        {
            if (!AppliedResourceStatusChecker.WasMTResourceAppliedSuccessfully(appliedResourcesStatuses) && !_hasMTQuotaNotificationBeenShown)
            {
                _notificationManager.ShowQuotaReachedNotification();
                _hasMTQuotaNotificationBeenShown = true;
            }
        }
    }
}
