using System;
using System.Configuration;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.InternalClients
{
    /// <summary>
    /// Builds the translation memory service's REST client for a server: its calls carry the access
    /// token of the given credentials, renewed (and kept in the identity cache) when it runs out.
    /// </summary>
    internal class TmServiceRestClientCreator : ITmServiceRestClientCreator
    {
        internal const string GeneralTimeoutAppSetting = "TmServiceGeneralTimeout";
        internal const string ImportTimeoutAppSetting = "TmServiceImportTimeout";
        internal const string TranslationUnitFilterTimeoutAppSetting = "TmServiceTuFilterTimeout";

        private readonly IAuthenticationHandlerFactory _authenticationHandlerFactory;
        private readonly IIdentityInfoCache _identityInfoCache;

        public TmServiceRestClientCreator(IAuthenticationHandlerFactory authenticationHandlerFactory, IIdentityInfoCache identityInfoCache)
        {
            _authenticationHandlerFactory = authenticationHandlerFactory;
            _identityInfoCache = identityInfoCache;
        }

        public ITmServiceClient CreateRestClient(string baseAddress, IClientCreator clientCreator, TmServiceClientSettings clientSettings, UserCredentials credentials)
        {
            var authenticationHandler = _authenticationHandlerFactory.CreateHandler(credentials, baseAddress);
            // Renewed credentials are kept for the next call, and saved where the old ones were.
            authenticationHandler.CredentialsUpdated += (sender, e) =>
                _identityInfoCache.SetCredentials(e.Uri, e.Credentials, _identityInfoCache.AreUserCredentialsPersisted(new Uri(e.Uri)));

            var client = clientCreator.GetAuthenticatedClient<ITmServiceClient, TmServiceClient>(
                baseAddress,
                new GSDefaultAuthorizationHandler(authenticationHandler),
                options =>
                {
                    options.Timeout = TimeSpan.FromSeconds(clientSettings.GeneralTimeout);
                    options.HandleErrorsForResponse = true;
                });
            client.ClientSettings = clientSettings;
            return client;
        }

        /// <summary>
        /// The settings of a server-hosted service; a timeout set in the application's settings is
        /// taken where it is longer than the default.
        /// </summary>
        public TmServiceClientSettings GetClientSettings()
        {
            var clientSettings = new TmServiceClientSettings
            {
                Location = ServiceLocation.OnPremise,
                ProductName = Versions.AssemblyName,
                ProductVersion = Versions.GetBuildVersion()
            };
            clientSettings.GeneralTimeout = GetAppSetting(GeneralTimeoutAppSetting, clientSettings.GeneralTimeout);
            clientSettings.ImportUploadTimeOut = GetAppSetting(ImportTimeoutAppSetting, clientSettings.ImportUploadTimeOut);
            clientSettings.TranslationUnitFilterTimeOut = GetAppSetting(TranslationUnitFilterTimeoutAppSetting, clientSettings.TranslationUnitFilterTimeOut);
            return clientSettings;
        }

        private static int GetAppSetting(string appSetting, int defaultTimeout)
        {
            return int.TryParse(ConfigurationManager.AppSettings[appSetting], out var timeout) ? Math.Max(timeout, defaultTimeout) : defaultTimeout;
        }
    }
}
