/*
 * Lets the host recognize and build this provider, deciding URI support by the scheme prefix
 * alone. CreateTranslationProvider parses the saved JSON state to get the connection, fills in its
 * API key from the credential store, and refuses to build without a key. It then creates fresh AI,
 * terminology and segment services and passes them, along with the unchanged state string, to the
 * provider, which parses the state again for its own options.
 */
using System;
using NLog;
using OpenAI.Provider.Model;
using Newtonsoft.Json;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace OpenAI.Provider.Providers.TranslationProvider
{
    [TranslationProviderFactory(Id = "OpenAProviderFactory",
                     Name = nameof(PluginResources.OpenAProvider_Name),
                     Description = nameof(PluginResources.OpenAProvider_Description),
                     Icon = "OpenAI_Icon")]
    public class OpenAIProviderFactory : ITranslationProviderFactory
    {
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            if (translationProviderUri == null)
            {
                throw new ArgumentNullException(nameof(translationProviderUri));
            }

            // System.Uri lower-cases the scheme, so the lower-case constant matches however the
            // scheme was typed.
            var supports = translationProviderUri.Scheme.StartsWith(Constants.ProviderUriScheme);
            return supports;
        }

        public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            var providerOptions = GetProviderOptions(translationProviderState);

            var modelConnection = providerOptions?.Connection;
            if (modelConnection != null)
            {
                var credential = credentialStore.GetCredential(translationProviderUri);
                // Any stored key is overwritten, and a missing credential leaves the key null.
                modelConnection.ApiKey = credential?.Credential;
            }

            // Fails when the state could not be parsed, has no connection, or yielded no non-empty
            // credential.
            if (string.IsNullOrEmpty(modelConnection?.ApiKey))
            {
                throw new TranslationProviderAuthenticationException("Invalid credentials!");
            }

            var aiProvider = new API.AIProvider(modelConnection);
            var terminologyProvider = new Terminology.TerminologyProvider();
            var segmentBuilder = new Services.SegmentBuilder();
            var segmentVisitor = new Services.SegmentVisitor();

            var openaiProvider = new OpenAIProvider(translationProviderUri, translationProviderState, aiProvider, terminologyProvider, segmentVisitor, segmentBuilder);

            return openaiProvider;
        }

        private ProviderOptions GetProviderOptions(string translationProviderState)
        {
            try
            {
                
                return JsonConvert.DeserializeObject<ProviderOptions>(translationProviderState);
            }
            catch (Exception ex)
            {
                _logger.Error("Method: {methodName}, Exception: {@ex}", nameof(GetProviderOptions), ex);
            }

            return null;
        }

        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
        {
            // Both arguments are ignored, and the same fixed name is reported for every URI.
            var info = new TranslationProviderInfo
            {
                TranslationMethod = TranslationMethod.Other,
                Name = PluginResources.OpenAProvider_Name,
            };

            return info;
        }
    }
}
