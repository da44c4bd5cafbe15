/*
 * Builds machine-translation providers for URIs whose scheme starts with
 * "languagecloud.translation", after making sure the user is logged in to the cloud service.
 * CreateTranslationProvider first validates the URI. It then tries a silent login with a
 * credential read from the optional credential store. If that does not log in, or throws, it falls
 * back to an interactive login that may show a dialog, and it throws an authentication exception
 * when both attempts fail. On success, CreateCloudTranslationProvider wires the injected services,
 * a new notification manager, a translation service client and the fetched engine description into
 * a LanguageCloudTranslationProvider. GetTranslationProviderInfo reads the display name from the
 * URI without logging in.
 */
using System;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchService.TranslationProvider.BatchTranslation;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Notifications;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.Async;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Newtonsoft.Json;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.BestMatchService.TranslationProvider
{
    public class LanguageCloudTranslationProviderFactory : ITranslationProviderFactory
    {
        private readonly IMessageService _messageService;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ISubscriptionCache _subscriptionCache;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly ILanguageCloudBatchTranslator _languageCloudBatchTranslator;
        private readonly IMetadataRepository _metadataRepository;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly INotificationShower _notificationShower; 
        private readonly ILoggerFactory _loggerFactory;
        private readonly CloudTranslation _cloudTranslation;

        public LanguageCloudTranslationProviderFactory(
            IMessageService messageService,
            ILanguageCloudService languageCloudService,
            ISubscriptionCache subscriptionCache,
            IApiClientBuilder apiClientBuilder,
            ILanguageCloudBatchTranslator languageCloudBatchTranslator,
            IMetadataRepository metadataRepository,
            IJoinableTaskFactory joinableTaskFactory,
            INotificationShower notificationShower,
            ILoggerFactory loggerFactory,
            CloudTranslation cloudTranslation)
        {
            _messageService = messageService;
            _languageCloudService = languageCloudService;
            _subscriptionCache = subscriptionCache;
            _apiClientBuilder = apiClientBuilder;
            _languageCloudBatchTranslator = languageCloudBatchTranslator;
            _metadataRepository = metadataRepository;
            _joinableTaskFactory = joinableTaskFactory;
            _notificationShower = notificationShower;
            _loggerFactory = loggerFactory;
            _cloudTranslation = cloudTranslation;
        }
        
        public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri,
            string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            // Rejects foreign URIs before any login or network work;
            // SupportsTranslationProviderUri itself throws ArgumentNullException for a null URI.
            if (!SupportsTranslationProviderUri(translationProviderUri))
            {
                throw new ArgumentException(StringResources.LanguageCloud_InvalidProviderUri);
            }
            
            // This BFF client is handed to the provider and used to fetch the engine, while
            // CreateCloudTranslationProvider calls BuildDefault again for the
            // TranslationServiceClient.
            var translationResourcesBffService = _apiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>();
            // The store is optional: with a null store, or no credential stored for this URI,
            // credential stays null and only the interactive login below is tried.
            TranslationProviderCredential credential = credentialStore?.GetCredential(translationProviderUri);

            if (credential != null)
            {
                try
                {
                    // The stored credential is JSON text for CredentialData; a malformed value
                    // throws, the catch below swallows it, and control falls through to the
                    // interactive login instead of failing.
                    var deserializeCredential = JsonConvert.DeserializeObject<CredentialData>(credential.Credential);
                    // Silent attempt: ShowLoginDialog is false, so no UI is shown; if
                    // EnsureLoggedIn returns false, the code also continues to the interactive
                    // path.
                    if (_languageCloudService.EnsureLoggedIn(new LoginInformation {Credential = deserializeCredential, ShowLoginDialog = false}))
                    {
                        var settings = new BestMatchServiceProviderSettings(translationProviderUri);

                        return CreateCloudTranslationProvider(
                            translationResourcesBffService,
                            _notificationShower,
                            settings);
                    }
                }
                catch (Exception)
                {
                    // ignored
                }

            }
            
            //Standard login that could fail
            if (_languageCloudService.EnsureLoggedIn(new LoginInformation{ShowLoginDialog = true}))
            {
                var settings = new BestMatchServiceProviderSettings(translationProviderUri);

                return CreateCloudTranslationProvider(
                    translationResourcesBffService,
                    _notificationShower,
                    settings);
            }
            // Reached only when neither the silent nor the interactive login succeeded; the
            // message is formatted with the URI.
            throw new TranslationProviderAuthenticationException(string.Format(StringResources.LC_AuthenticationException, translationProviderUri));
        }

        /// <summary>
        /// Assembles the provider from settings built from the URI. The engine lookup runs
        /// synchronously through LegacyAsyncHelpers.WrapAsyncCode, so creating a provider waits for
        /// GetLiteTranslationEngine for settings.TranslationProfileId before the provider is
        /// constructed.
        /// </summary>
        private ITranslationProvider CreateCloudTranslationProvider(
            ITranslationBFFService translationResourcesBFFService,
            INotificationShower notificationShower,
            BestMatchServiceProviderSettings settings)
        {
                // Each provider gets its own NotificationManager wrapped around the shared
                // notification shower.
                var notificationManager = new NotificationManager(notificationShower);

                var translationServiceClient = new TranslationServiceClient(_apiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>(), _loggerFactory);

                //We need data about translation provider: rates, name, quality,...
                var translationEngine = LegacyAsyncHelpers.WrapAsyncCode(() => translationResourcesBFFService.GetLiteTranslationEngine(settings.TranslationProfileId));

                //TranslationProvider
                return new LanguageCloudTranslationProvider(
                    settings,
                    translationResourcesBFFService,
                    _messageService,
                    notificationManager,
                    _languageCloudService,
                    _subscriptionCache,
                    translationServiceClient,
                    translationEngine,
                    _languageCloudBatchTranslator,
                    _metadataRepository,
                    _joinableTaskFactory,
                    _loggerFactory,
                    _cloudTranslation);
        }

        /// <summary>
        /// Needs no login or network call: the name is the ProfileName value parsed from the URI by
        /// TranslationProviderUriBuilder, and the method is always reported as machine translation.
        /// </summary>
        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
        {
            var builder = new TranslationProviderUriBuilder(translationProviderUri);
            return new TranslationProviderInfo
                {
                    Name = builder["ProfileName"],
                    TranslationMethod = TranslationMethod.MachineTranslation
                };
        }

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            if (translationProviderUri == null)
            {
                throw new ArgumentNullException(nameof(translationProviderUri));
            }
      
            // Prefix match on the scheme, so any scheme that begins with
            // "languagecloud.translation" is accepted, not just that exact scheme.
            return translationProviderUri.Scheme.StartsWith("languagecloud.translation");
        }
    }
}
