/*
 * Stands in for IApiContext at design time, where the only member that can be used is the
 * SelectedTenantId getter. Every other getter, every setter and ClearLogin throw
 * NotImplementedException, so any code path that touches more than that getter fails as soon as it
 * is given this object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.BestMatchServiceStudioIntegration.Common.Caches;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.DesignTime
{
    [ExcludeFromCodeCoverage]
    internal class FakeApiContext : IApiContext
    {
        public string AccessToken
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public string ApiUrl
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public string ApplicationInstanceId => throw new NotImplementedException();

        public string ApplicationKey => throw new NotImplementedException();

        public string Audience => throw new NotImplementedException();

        public string Auth0Url
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public string ClientId => throw new NotImplementedException();

        public string EncryptionSessionId
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public bool HasAccountLoggedIn
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public string LogoutUrl
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public string RefreshToken
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public string SecretSessionKey
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public string SelectedTenantId
        {
            // Returns an empty string rather than throwing, so a caller that tests it with
            // string.IsNullOrEmpty, as LoginViewModel.DisplayAccounts does, treats it as no tenant
            // selected and skips matching a logged account.
            get => string.Empty;
            set => throw new NotImplementedException();
        }

        public ITranslationResourcesCache TranslationResourcesCache
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        public string UserId
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        /// <summary>
        /// Throws like the property accessors, so design-time code cannot run a logout through this
        /// context.
        /// </summary>
        public void ClearLogin()
        {
            throw new NotImplementedException();
        }
    }
}
