/*
 * Serves machine translation for the language pairs whose engine ids are stored in its settings'
 * address. Support checks and lookups both resolve an engine through GetEngineId. It tries the
 * exact "source/target" key first, then the account's subscription variants of the pair. Each
 * supported pair yields a language direction object, which translates with the API client builder,
 * logger and joinable task factory held here. The status check signs the account in if needed,
 * then reads the cached subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Threading;
using Microsoft.Extensions.Logging;

namespace Garletor.BestMatchService.TranslationProvider
{
    /// <summary>
    /// The cloud's machine translation ("bmslanguagecloud" addresses): each language pair is translated by the
    /// engine its settings map it to (<see cref="BestMatchServiceProviderSettings.LanguagePairEngineMapping"/>), through
    /// the translation service at the signed-in account's regional address.
    /// </summary>
    public class BestMatchServiceTranslationProvider : AbstractMachineTranslationProvider, IBestMatchTranslationProvider
    {
        /// <summary>
        /// The plugin factory accepts any address scheme that begins with this text, ignoring case.
        /// </summary>
        public const string UriScheme = "bmslanguagecloud";

        private readonly ITranslationResourcesServiceClient _resourcesServiceClient;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ISubscriptionCache _subscriptionCache;
        private readonly IJoinableTaskFactory _joinableTaskFactory;

        public BestMatchServiceTranslationProvider(BestMatchServiceProviderSettings settings,
            ITranslationResourcesServiceClient resourcesServiceClient,
            ILanguageCloudService languageCloudService,
            ISubscriptionCache subscriptionCache,
            IApiClientBuilder apiClientBuilder,
            IJoinableTaskFactory joinableTaskFactory,
            ILoggerFactory loggerFactory)
        {
            // Settings is the one constructor argument checked for null. Uri and every engine
            // lookup read it.
            Settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _resourcesServiceClient = resourcesServiceClient;
            _languageCloudService = languageCloudService;
            _subscriptionCache = subscriptionCache;
            ApiClientBuilder = apiClientBuilder;
            _joinableTaskFactory = joinableTaskFactory;
            Logger = loggerFactory.CreateLogger<BestMatchServiceTranslationProvider>();
        }

        public BestMatchServiceProviderSettings Settings { get; set; }

        internal IApiClientBuilder ApiClientBuilder { get; }

        internal ILogger Logger { get; }

        /// <summary>
        /// The address is rebuilt from the current settings on every read, so later changes to the
        /// mapping or profile show up in it.
        /// </summary>
        public override Uri Uri => Settings.Uri;

        public override string Name => StringResources.LC_MachineTranslation_Provider_Name;

        /// <summary>
        /// The language pairs an engine is chosen for.
        /// </summary>
        public override IList<LanguagePair> SupportedLanguageDirections =>
            Settings.LanguagePairEngineMapping.Keys
                .Select(key => key.Split('/'))
                .Where(cultures => cultures.Length == 2)
                .Select(cultures => new LanguagePair(cultures[0], cultures[1]))
                .ToList();

        /// <summary>
        /// A pair is supported exactly when an engine id resolves, including through a subscription
        /// variant. So a supported pair may be missing from SupportedLanguageDirections, which
        /// lists only the mapping's own keys.
        /// </summary>
        public override bool SupportsLanguageDirection(LanguagePair languageDirection)
        {
            return GetEngineId(languageDirection) != null;
        }

        public override ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
        {
            // A pair with no engine throws ArgumentException, so check SupportsLanguageDirection
            // first to avoid this.
            var engineId = GetEngineId(languageDirection) ?? throw new ArgumentException(StringResources.LC_InvalidLanguageDirection, nameof(languageDirection));
            return new BestMatchServiceLanguageDirection(this, languageDirection, engineId, _joinableTaskFactory);
        }

        /// <summary>
        /// The engine mapped to the pair; else, for a pair the account's machine translation offers in other
        /// variants of its languages (<see cref="ITranslationResourcesServiceClient.GetSubscriptionLanguages"/>), the
        /// engine mapped to one of those.
        /// </summary>
        private string GetEngineId(LanguagePair languageDirection)
        {
            var mapping = Settings.LanguagePairEngineMapping;
            // When the mapping comes from the settings' address, its comparer ignores case, so the
            // key "en-us/de-de" finds an entry stored as "en-US/de-DE".
            if (mapping.TryGetValue(BestMatchServiceProviderSettings.GetLanguagePairKey(languageDirection.SourceCultureName, languageDirection.TargetCultureName), out var engineId))
            {
                return engineId;
            }

            // Each subscription pair for this direction is turned into a key, and the first key
            // mapped to an engine wins, in the order the client returns the pairs. A null client,
            // a null list or no mapped key yields null, which means unsupported.
            return _resourcesServiceClient?.GetSubscriptionLanguages(languageDirection)?
                .Select(pair => mapping.TryGetValue(BestMatchServiceProviderSettings.GetLanguagePairKey(pair.Source.CultureName, pair.Target.CultureName), out var id) ? id : null)
                .FirstOrDefault(id => id != null);
        }

        /// <summary>
        /// Available while the account is signed in and its subscription has not expired.
        /// </summary>
        protected override ProviderStatusInfo GetStatusInfo()
        {
            // IsLoggedIn is checked first, so EnsureLoggedIn with default login information runs
            // only when the account is not already signed in.
            if (!_languageCloudService.IsLoggedIn() && !_languageCloudService.EnsureLoggedIn(new LoginInformation()))
            {
                return new ProviderStatusInfo(false, StringResources.LC_UserNotLoggedIn);
            }

            // A null cached subscription counts as not expired, so the provider then reports
            // itself available.
            return _subscriptionCache.Get()?.IsExpired == true
                ? new ProviderStatusInfo(false, StringResources.LC_SubscriptionExpired)
                : new ProviderStatusInfo(true, StringResources.LC_ProviderStatusOk);
        }
    }
}
