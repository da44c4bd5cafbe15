/*
 * Recognizes machine translation provider addresses and builds the provider for one after signing
 * the account in. CreateTranslationProvider first tries the credential stored for the address
 * without a dialog. If that fails it falls back to an interactive sign-in, and it throws an
 * authentication exception if both fail. Once signed in, it builds the translation service client
 * and the resources client from the account's API context. It then parses the address into
 * settings marked as machine translation and passes the shared dependencies on to the provider.
 */
using System;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Threading;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Garletor.BestMatchService.TranslationProvider.Connect
{
    /// <summary>
    /// Makes the cloud's machine translation provider of a "bmslanguagecloud" address (the module registers it in the
    /// program's container). The account signs in with the credential stored for the address, else through the
    /// sign-in dialog; when neither signs in, no provider is made.
    /// </summary>
    public class BestMatchServiceTranslationProviderPluginFactory : ITranslationProviderFactory
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ISubscriptionCache _subscriptionCache;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly ILoggerFactory _loggerFactory;

        public BestMatchServiceTranslationProviderPluginFactory(ILanguageCloudService languageCloudService,
            ISubscriptionCache subscriptionCache,
            IApiClientBuilder apiClientBuilder,
            IJoinableTaskFactory joinableTaskFactory,
            ILoggerFactory loggerFactory)
        {
            _languageCloudService = languageCloudService;
            _subscriptionCache = subscriptionCache;
            _apiClientBuilder = apiClientBuilder;
            _joinableTaskFactory = joinableTaskFactory;
            _loggerFactory = loggerFactory;
        }

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            if (translationProviderUri == null)
            {
                throw new ArgumentNullException(nameof(translationProviderUri));
            }

            // This is a case-insensitive prefix match, so "bmslanguagecloud", "BMSLanguageCloud"
            // and any longer scheme beginning with those letters all pass.
            return translationProviderUri.Scheme.StartsWith(BestMatchServiceTranslationProvider.UriScheme, StringComparison.OrdinalIgnoreCase);
        }

        public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState,
            ITranslationProviderCredentialStore credentialStore)
        {
            if (!SupportsTranslationProviderUri(translationProviderUri))
            {
                throw new ArgumentException(StringResources.LanguageCloud_InvalidProviderUri);
            }

            // A null store, or no credential stored for the address, leaves credential null, and
            // the code goes straight to the dialog sign-in.
            var credential = credentialStore?.GetCredential(translationProviderUri);
            // The stored credential text is read as JSON for CredentialData. A null or empty
            // string skips this silent attempt.
            var signedIn = credential != null && !string.IsNullOrEmpty(credential.Credential) &&
                           _languageCloudService.EnsureLoggedIn(new LoginInformation
                           {
                               Credential = JsonConvert.DeserializeObject<CredentialData>(credential.Credential),
                               ShowLoginDialog = false
                           });
            // The dialog is shown only when the silent attempt did not sign in. If the dialog
            // sign-in also fails, the method throws rather than returning null.
            if (!signedIn && !_languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = true }))
            {
                throw new TranslationProviderAuthenticationException(string.Format(StringResources.LC_AuthenticationException, translationProviderUri));
            }

            var translationBffService = _apiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>();
            // The resources client reads the service's API context cache, and it is built only
            // after the sign-in checks have passed.
            var resourcesServiceClient = new TranslationResourcesServiceClient(_languageCloudService.ApiContext.TranslationResourcesCache, translationBffService);
            var settings = new BestMatchServiceProviderSettings(translationProviderUri)
            {
                SelectedResourceType = Settings.Model.TranslationResourceType.MachineTranslation
            };
            return new BestMatchServiceTranslationProvider(settings, resourcesServiceClient, _languageCloudService,
                _subscriptionCache, _apiClientBuilder, _joinableTaskFactory, _loggerFactory);
        }

        /// <summary>
        /// The same name and translation method are returned for every address and state. Neither
        /// argument is read.
        /// </summary>
        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
        {
            return new TranslationProviderInfo
            {
                Name = StringResources.LC_MachineTranslation_Provider_Name,
                TranslationMethod = TranslationMethod.MachineTranslation
            };
        }
    }
}
