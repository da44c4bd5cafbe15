/*
 * Keeps stored termbase credentials in step with a server login when an authentication status
 * change is reported. The handler walks the project's termbases to the first non-local one whose
 * provider address matches the event's server address. If the identity cache holds user
 * credentials for that server that differ from the stored ones, they are converted to terminology
 * credentials. The provider is then initialized with them and they are saved in the default
 * credential store.
 */
using Newtonsoft.Json;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Terminology.TerminologyProvider.Core.Exceptions;
using System;

namespace Garletor.TranslationStudio.ProjectManagement.Terminology
{
    internal class TermbaseCredentialUpdater
    {
        /// <summary>
        /// Set for the length of a pass so that nested calls arriving meanwhile return at once.
        /// </summary>
        private bool _busy;

        internal void OnAuthenticationStatusChanged(IProjectTermbaseConfiguration model, object sender, IdentityInfoEventArgs args)
        {
            if (model == null || _busy)
                return;

            _busy = true;

            foreach (var termbase in model.Termbases)
            {
                var termbaseSetting = TermbaseSettings.FromXml(termbase.SettingsXml);
                // Local termbases and termbases on other servers are skipped.
                if (termbaseSetting.Local || !IsProviderUriUnchanged(args, termbaseSetting))
                    continue;

                var termbaseCredential = TerminologyProviderManager.DefaultTerminologyCredentialStore.GetCredential(termbaseSetting.GetProviderUnqualifiedUri());
                // From here every path leaves the loop, so at most one matching termbase is
                // handled per event.
                if (termbaseCredential == null)
                    break;

                if (!(sender is IdentityInfoCache identityInfo))
                    break;

                var userCredential = identityInfo.GetUserCredentials(args.ServerAddress);

                // Nothing changes when the server has no cached user credentials or the stored
                // credential already equals them.
                if (userCredential == null || (termbaseCredential.Credential != null && termbaseCredential.Credential.Equals(userCredential)))
                    break;

                var team = CreateUserCredential(userCredential);
                var newCredentials = new TerminologyProviderCredential(team, false);
                // Connection failures inside are swallowed, so the new credential is stored even
                // when the provider cannot be reached.
                Initialize(termbaseSetting, newCredentials);
                TerminologyProviderManager.DefaultTerminologyCredentialStore.AddOrUpdateCredential(termbaseSetting.GetProviderUnqualifiedUri(), newCredentials);

                break;
            }

            _busy = false;
        }

        private static void Initialize(TermbaseSettings termbaseSetting, TerminologyProviderCredential newCredentials)
        {
            var provider = TerminologyProviderManager.Instance.GetTerminologyProvider(termbaseSetting.GetProviderUri());
            if (provider == null) return;
            try
            {
                provider.Initialize(newCredentials);
            }
            catch (ConnectionException) {}// ignore if cannot connect
        }

        private static TerminologyUserCredentials CreateUserCredential(UserCredentials uc)
        {
            TerminologyUserCredentials teamCredentials = null;
            if (uc == null)
                return teamCredentials;

            // Team users keep the SAML token serialized to JSON, the auth token and the expiry;
            // other users keep name, password and type.
            if (uc.UserType == UserManagerTokenType.Team)
            {
                teamCredentials = new TerminologyUserCredentials
                (
                    uc.UserName,
                    JsonConvert.SerializeObject(uc.SamlToken),
                    uc.AuthToken,
                    uc.ExpirationDate,
                    TerminologyUserManagerTokenType.Team
                );
            }
            else
            {
                teamCredentials = new TerminologyUserCredentials(uc.UserName, uc.Password, uc.UserType);
            }

            return teamCredentials;
        }

        private static bool IsProviderUriUnchanged(IdentityInfoEventArgs args, TermbaseSettings termbaseSetting)
        {
            return string.Compare(termbaseSetting.GetProviderUnqualifiedUri().ToString(), args.ServerAddress, StringComparison.OrdinalIgnoreCase) == 0 ;
        }
    }
}
