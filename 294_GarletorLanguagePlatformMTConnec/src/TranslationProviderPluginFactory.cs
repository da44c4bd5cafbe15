/*
 * Builds providers for URIs whose scheme, before the first dot, is the provider scheme. Account
 * settings come from the credential store, or else from registry account details, which are then
 * saved to the store and removed from the registry. A missing API key or user id ends creation
 * with an authentication exception.
 */
using System;
using Garletor.LanguagePlatform.BeGlobalCommunity;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity
{
    public class TranslationProviderPluginFactory : ITranslationProviderFactory
    {
        /// <summary>
        /// Returns null if the registry has no account or lacks the user id or API key. Otherwise
        /// it saves the serialized settings under the provider URI and optionally clears the
        /// registry copy.
        /// </summary>
        internal static Settings GetUserAccountSettingsFromRegistry(bool removeFromRegistry, ITranslationProviderCredentialStore credentialStore)
        {
            var settings = RegistryAccess.GetUserAccountDetails();
            if (settings == null ||
                string.IsNullOrEmpty(settings.UserId) || string.IsNullOrEmpty(settings.ApiKey))
            {
                return null;
            }

            var credential = settings.Serialize();

            credentialStore.AddCredential(new Uri(TranslationProvider.ProviderUri), new TranslationProviderCredential(credential, true));

            if (removeFromRegistry == true)
            {
                RegistryAccess.ClearUserAccountDetails();
            }
            
            return settings;
        }

        #region ITranslationProviderFactory Members
        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            if (translationProviderUri == null)
            {
                throw new ArgumentNullException("translationProviderUri");
            }

            // Only the part before the first dot is compared, ignoring case, so
            // "beglobalcommunity.extra" is accepted.
            string[] schemes = translationProviderUri.Scheme.Split('.');
            if (schemes.Length == 0)
            {
                return false;
            }

            return string.Equals(schemes[0], TranslationProvider.ProviderUriScheme, StringComparison.OrdinalIgnoreCase);
        }

        public ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            if (!SupportsTranslationProviderUri(translationProviderUri))
            {
                throw new ArgumentException(Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.StringResources.EMSG_ProviderInvalidType);
            }

            Settings settings = new Settings();
            TranslationProviderCredential credential = credentialStore.GetCredential(new Uri(TranslationProvider.ProviderUri));
            if (credential != null)
            {
                // A stored credential always wins over the registry, even if it deserializes
                // without a key, which then fails the check below.
                settings = Settings.Deserialize(credential.Credential);
            }
            else
            {
                // Passing true moves the registry account into the credential store and deletes it
                // from the registry.
                Settings fromRegistry = GetUserAccountSettingsFromRegistry(true, credentialStore);
                if (fromRegistry != null)
                {
                    settings = fromRegistry;
                }
            }

            // no valid user account, don't create provider for the user
            if (string.IsNullOrEmpty(settings.ApiKey) || string.IsNullOrEmpty(settings.UserId))
            {
                throw new TranslationProviderAuthenticationException();
            }

            return new TranslationProviderPlugin(settings);
        }

        /// <summary>
        /// Both arguments are ignored; every URI gets the same name and machine-translation method.
        /// </summary>
        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
        {
            TranslationProviderInfo providerInfo = new TranslationProviderInfo();
            providerInfo.Name = TranslationProvider._Name;
            providerInfo.TranslationMethod = TranslationMethod.MachineTranslation;

            return providerInfo;
        }
        #endregion
    }
}
