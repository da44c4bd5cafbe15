/*
 * Creates provider instances for URIs whose scheme starts with the provider scheme. Creation
 * parses the saved state, resets a connection or prompt that the configuration manager lists as
 * removed, then takes the API key from the host credential store for that URI, because the
 * serialized state holds no key. Without a key, creation fails with an authentication exception.
 */
using OpenAI.Provider.API;
using OpenAI.Provider.Model;
using OpenAI.Provider.Utils;
using OpenAI.Provider.WindowsCredentialStore;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System;

namespace OpenAI.Provider.TranslationProvider
{
    [TranslationProviderFactory(
        Id = "OpenAProviderFactory",
        Name = nameof(PluginResources.OpenAProvider_Name),
        Description = nameof(PluginResources.OpenAProvider_Description),
        Icon = nameof(PluginResources.OpenAI_Icon)
    )]
    public class OpenAIProviderFactory : ITranslationProviderFactory
    {
        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            if (translationProviderUri == null)
            {
                // A null URI throws here instead of returning false.
                throw new ArgumentNullException("translationProviderUri");
            }
            // Uses a prefix test, so any scheme that begins with the provider scheme is accepted.
            return translationProviderUri.Scheme.StartsWith(Constants.ProviderUriScheme);
        }

        public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            ProviderOptions providerOptions = ProviderOptionsUtils.GetProviderOptions(translationProviderState);
            providerOptions = ProviderOptionsUtils.GetUpdatedProviderOptions(providerOptions);
            // Null when the state was unreadable or had no connection; the key check below then
            // rejects creation.
            var modelConnection= providerOptions?.Connection;
            if (modelConnection != null)
            {
                var translationProviderCredential = credentialStore.GetCredential(translationProviderUri);
                // A missing credential for the URI leaves the key null.
                modelConnection.ApiKey = translationProviderCredential?.Credential;
            }

            if (string.IsNullOrEmpty(modelConnection?.ApiKey))
            {
                throw new TranslationProviderAuthenticationException("Invalid credentials!");
            }

            var aiProvider = new AIProvider(modelConnection);
            var terminologyProvider = new Drarovex.Terminology.API.TerminologyProvider();
            // The provider parses the original state string itself, so its ProviderOptions is a
            // different object from the connection holding the key.
            return new OpenAIProvider(translationProviderUri, translationProviderState, aiProvider, terminologyProvider);
        }

        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
        {
            // Built without reading the state or creating a provider.
            return new TranslationProviderInfo
            {
                TranslationMethod = TranslationMethod.Other,
                Name = PluginResources.OpenAProvider_Name,
            };
        }
    }
}
