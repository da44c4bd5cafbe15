/*
 * Answers capability and language-direction questions for one translation engine, and builds a
 * language direction object for each pair the engine covers, passing on the services it was
 * constructed with. The constructor stores its dependencies and at once computes StatusInfo from
 * the sign-in state; RefreshStatusInfo recomputes it later on request. SupportsLanguageDirection
 * guards GetLanguageDirection, and SupportedLanguageDirections flattens the same engine language
 * table into pairs, so both agree on which directions exist. Settings live in the address, so
 * SerializeState returns null and LoadState ignores its input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.BestMatchService.TranslationProvider.BatchTranslation;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Notifications;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Threading;
using Microsoft.Extensions.Logging;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// The cloud translation provider of one translation profile (engine): its address holds the settings
    /// (<see cref="BestMatchServiceProviderSettings"/>), its language directions are those the engine translates,
    /// and each direction looks up, searches and updates through the translation service.
    /// </summary>
    public class LanguageCloudTranslationProvider : IBestMatchTranslationProvider
    {
        private readonly ITranslationBFFService _translationResourcesBFFService;
        private readonly IMessageService _messageService;
        private readonly INotificationManager _notificationManager;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ISubscriptionCache _subscriptionCache;
        private readonly ITranslationServiceClient _translationServiceClient;
        /// <summary>
        /// May be null: Name, SupportsLanguageDirection and SupportedLanguageDirections all read it
        /// with null checks, so a missing engine gives a null name, false and an empty list instead
        /// of an exception.
        /// </summary>
        private readonly TranslationEngineLiteResponseModel _translationEngine;
        private readonly ILanguageCloudBatchTranslator _languageCloudBatchTranslator;
        private readonly IMetadataRepository _metadataRepository;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly ILoggerFactory _loggerFactory;
        private readonly CloudTranslation _cloudTranslation;

        public LanguageCloudTranslationProvider(BestMatchServiceProviderSettings settings,
            ITranslationBFFService translationResourcesBFFService,
            IMessageService messageService,
            INotificationManager notificationManager,
            ILanguageCloudService languageCloudService,
            ISubscriptionCache subscriptionCache,
            ITranslationServiceClient translationServiceClient,
            TranslationEngineLiteResponseModel translationEngine,
            ILanguageCloudBatchTranslator languageCloudBatchTranslator,
            IMetadataRepository metadataRepository,
            IJoinableTaskFactory joinableTaskFactory,
            ILoggerFactory loggerFactory,
            CloudTranslation cloudTranslation)
        {
            // Settings is the only argument checked here; Uri, Name and GetLanguageDirection
            // dereference it without checks, while the other dependencies are stored as given.
            Settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _translationResourcesBFFService = translationResourcesBFFService;
            _messageService = messageService;
            _notificationManager = notificationManager;
            _languageCloudService = languageCloudService;
            _subscriptionCache = subscriptionCache;
            _translationServiceClient = translationServiceClient;
            _translationEngine = translationEngine;
            _languageCloudBatchTranslator = languageCloudBatchTranslator;
            _metadataRepository = metadataRepository;
            _joinableTaskFactory = joinableTaskFactory;
            _loggerFactory = loggerFactory;
            _cloudTranslation = cloudTranslation;
            // Runs last so that _languageCloudService is already assigned; it must not be null, or
            // construction fails here.
            RefreshStatusInfo();
        }

        /// <summary>
        /// The public setter lets the settings be replaced; Uri, Name and directions created
        /// afterwards read the new object, while directions already created keep the reference they
        /// were given.
        /// </summary>
        public BestMatchServiceProviderSettings Settings { get; set; }

        public ProviderStatusInfo StatusInfo { get; private set; }

        public Uri Uri => Settings.Uri;

        /// <summary>
        /// The profile's name as the address keeps it, else the engine's name.
        /// </summary>
        public string Name => string.IsNullOrEmpty(Settings.TranslationProfileName) ? _translationEngine?.Name : Settings.TranslationProfileName;

        public bool SupportsTaggedInput => true;

        public bool SupportsScoring => true;

        public bool SupportsSearchForTranslationUnits => true;

        public bool SupportsMultipleResults => true;

        public bool SupportsFilters => true;

        public bool SupportsPenalties => true;

        public bool SupportsStructureContext => true;

        public bool SupportsDocumentSearches => true;

        public bool SupportsUpdate => true;

        public bool SupportsPlaceables => true;

        public bool SupportsTranslation => true;

        public bool SupportsFuzzySearch => true;

        public bool SupportsConcordanceSearch => true;

        public bool SupportsSourceConcordanceSearch => true;

        public bool SupportsTargetConcordanceSearch => true;

        public bool SupportsWordCounts => true;

        public TranslationMethod TranslationMethod => TranslationMethod.MachineTranslation;

        public bool IsReadOnly => false;

        /// <summary>
        /// True when the engine translates from the direction's source language into its target language
        /// (language codes compared without regard to case).
        /// </summary>
        public bool SupportsLanguageDirection(LanguagePair languageDirection)
        {
            // A null direction or an engine without a language table gives false, so
            // GetLanguageDirection throws its ArgumentException instead of failing on a null
            // reference.
            if (languageDirection == null || _translationEngine?.Languages == null)
            {
                return false;
            }

            // Example: an engine entry with source "en-US" and targets "de-DE" and "fr-FR" matches
            // the pair EN-us > de-de, but not de-DE > en-US, because only source to target is
            // checked; entries with a null target list are skipped.
            return _translationEngine.Languages.Any(languages =>
                string.Equals(languages.SourceLanguage, languageDirection.SourceCultureName, StringComparison.OrdinalIgnoreCase)
                && languages.TargetLanguages != null
                && languages.TargetLanguages.Any(target => string.Equals(target, languageDirection.TargetCultureName, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// The directions the engine translates: each of its source languages into each of that language's targets.
        /// </summary>
        public IList<LanguagePair> SupportedLanguageDirections =>
            _translationEngine?.Languages == null
                ? new List<LanguagePair>()
                : _translationEngine.Languages.Where(languages => languages.TargetLanguages != null)
                    .SelectMany(languages => languages.TargetLanguages.Select(target => new LanguagePair(languages.SourceLanguage, target)))
                    .ToList();

        public ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
        {
            // Checking first means a direction object is only ever built for a pair the engine
            // covers.
            if (!SupportsLanguageDirection(languageDirection))
            {
                throw new ArgumentException(StringResources.LanguageCloud_InvalidLanguageDirection, nameof(languageDirection));
            }

            // Each call builds a new direction; the profile id is read from Settings at the moment
            // of the call, and each direction gets its own typed logger.
            return new LanguageCloudLanguageDirection(Settings.TranslationProfileId, this, languageDirection,
                _translationServiceClient, Settings, _messageService, _notificationManager, _languageCloudService,
                _translationResourcesBFFService, _languageCloudBatchTranslator, _metadataRepository, _joinableTaskFactory,
                _loggerFactory.CreateLogger<LanguageCloudLanguageDirection>(), _cloudTranslation);
        }

        /// <summary>
        /// The provider is available while the account is signed in.
        /// </summary>
        public void RefreshStatusInfo()
        {
            // A snapshot of the sign-in state at the time of the call; it does not follow later
            // sign-ins or sign-outs until this method runs again.
            StatusInfo = _languageCloudService.IsLoggedIn()
                ? new ProviderStatusInfo(true, StringResources.LanguageCloud_ProviderStatusOk)
                : new ProviderStatusInfo(false, StringResources.LanguageCloud_UserNotLoggedIn);
        }

        /// <summary>
        /// The provider keeps all its settings in its address, so it has no state of its own.
        /// </summary>
        public string SerializeState()
        {
            // Nothing to save, which matches LoadState ignoring whatever string it is handed.
            return null;
        }

        public void LoadState(string translationProviderState)
        {
        }
    }
}
