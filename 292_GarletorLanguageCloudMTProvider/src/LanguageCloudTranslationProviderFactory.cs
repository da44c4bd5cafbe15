/*
 * Builds the cloud MT provider for addresses whose scheme starts with "languagecloud.".
 * CreateTranslationProvider checks the address first, then takes any stored credential into the
 * shared ApiContext.Current. It refuses when that context holds neither an API key nor an email.
 */
namespace Garletor.LanguageCloud.MTProvider
{
    using Garletor.LanguageCloud.Common;
    using Garletor.LanguagePlatform;
    using Garletor.LanguagePlatform.TranslationMemoryApi;
    using System;

    /// <summary>
    /// Makes the cloud machine translation provider of a "languagecloud." address. The account
    /// signs in with the API key stored for the address, or with the sign-in already in the
    /// account's context (<see cref="ApiContext.Current"/>); without either no provider is made.
    /// </summary>
    [TranslationProviderFactory(
        Id = "LanguageCloudTranslationProviderPlugin_Factory",
        Name = nameof(PluginResources.LanguageCloudTranslationProviderPlugin_FactoryName),
        Icon = nameof(PluginResources.LanguageCloud16))]
    public class LanguageCloudTranslationProviderFactory : ITranslationProviderFactory
    {
        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            if (translationProviderUri == null)
            {
                throw new ArgumentNullException("translationProviderUri");
            }

            // Matching is by a case-insensitive prefix, so the scheme "languagecloud.https" is
            // accepted.
            return translationProviderUri.Scheme.StartsWith(LanguageCloudTranslationProvider.ProviderUriSchemePrefix, StringComparison.OrdinalIgnoreCase);
        }

        public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            if (!SupportsTranslationProviderUri(translationProviderUri))
            {
                // A null address never reaches this line: the check above throws
                // ArgumentNullException first.
                throw new ArgumentException(translationProviderUri.ToString(), "translationProviderUri");
            }

            // The credential store is optional, and without one the context's current sign-in is
            // used.
            var credential = credentialStore == null ? null : credentialStore.GetCredential(translationProviderUri);
            if (credential != null && !string.IsNullOrEmpty(credential.Credential))
            {
                // A stored key replaces the one in the shared context for every user of
                // ApiContext.Current.
                ApiContext.Current.ApiKey = credential.Credential;
            }

            // Either an API key or an email is enough to go on.
            if (string.IsNullOrEmpty(ApiContext.Current.ApiKey) && string.IsNullOrEmpty(ApiContext.Current.Email))
            {
                throw new TranslationProviderAuthenticationException();
            }

            // The provider's constructor also points the shared context at the server named in the
            // address.
            return new LanguageCloudTranslationProvider(new LanguageCloudProviderSettings(translationProviderUri));
        }

        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
        {
            // The information is the same whatever the address and state.
            return new TranslationProviderInfo
            {
                Name = PluginResources.Plugin_Name,
                TranslationMethod = TranslationMethod.MachineTranslation
            };
        }
    }
}
