/*
 * Builds on-premises TM service REST clients for one user's credentials and picks the client
 * constructor by user type. GetClientSettings supplies the settings that callers pass to
 * CreateRestClient, and app settings can optionally raise its timeouts. For SAML2 users, expired
 * credentials are replaced through the server connection service. That service is looked up from
 * the active window unless it is injected.
 */
using System;
using System.Configuration;
using System.Net.Http;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Helpers;
using Garletor.TmService.Sdk;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
    internal class TmServiceRestClientCreator : ITmServiceRestClientCreator
    {
        private readonly UserCredentials _credentials;
        private IServerConnectionService _serverConnectionService;
        /// <summary>
        /// On first read, this is looked up from the active Studio window's service context and
        /// then kept. The internal constructor sets it up front, so no lookup happens.
        /// </summary>
        internal IServerConnectionService ServerConnectionService
        {
            get => _serverConnectionService ??
                   (_serverConnectionService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IServerConnectionService>());
            private set => _serverConnectionService = value;
        }
        
        /// <summary>
        /// Tms remote client will be created based on user credentials.
        /// </summary>
        /// <param name="credentials">For certificate users, we need Thumbprint property not null. For Saml2 users, we need UserName, AuthToken, ExpirationDate properties not null.</param>
        public TmServiceRestClientCreator(UserCredentials credentials)
        {
            _credentials = credentials;
        }

        internal TmServiceRestClientCreator(UserCredentials credentials, IServerConnectionService serverConnectionService)
            : this(credentials)
        {
            ServerConnectionService = serverConnectionService;
        }

        public ITmServiceRestClient CreateRestClient(string baseAddress, ClientSettings clientSettings)
        {
            // _credentials must be non-null here; a null value throws NullReferenceException when
            // UserType is read.
            switch (_credentials.UserType)
            {
                case UserManagerTokenType.WindowsUser:
                    return new TmServiceRestClient(new Uri(baseAddress), clientSettings);
                case UserManagerTokenType.Saml2User:
                    return CreateClientForSaml2User(baseAddress, clientSettings);
                // Every user type other than Windows and SAML2 authenticates with the stored user
                // name and password.
                default:
                    return new TmServiceRestClient(new Uri(baseAddress), _credentials.UserName, _credentials.Password, clientSettings);
            }
        }

        private ITmServiceRestClient CreateClientForSaml2User(string baseAddress, ClientSettings clientSettings)
        {
	        var credentials = _credentials;
	        // Only expired credentials are refreshed, for the same base address. The local copy is
	        // used from here on, while the _credentials field keeps the original.
	        if (credentials.HasExpired)
            {
                credentials = ServerConnectionService.GetUserCredentials(new Uri(baseAddress),true);
            }

	        var serverLoginHandler = new ServerLoginHandler(credentials, ServerConnectionService, StudioPlatform.Studio);
	        var serverLoginHandler2 = new ServerLoginHandler(credentials, ServerConnectionService, StudioPlatform.Studio);
	        var serverLoginHandler3 = new ServerLoginHandler(credentials, ServerConnectionService, StudioPlatform.Studio);

	        // The token lifetime is the number of seconds until ExpirationDate, truncated by the
	        // int cast. For example, an expiry 10 minutes after DateTime.UtcNow gives 600.
	        return new TmServiceRestClient(serverLoginHandler, serverLoginHandler2,serverLoginHandler3, new Uri(baseAddress), credentials.UserName, credentials.AuthToken, (int)((credentials.ExpirationDate - DateTime.UtcNow).TotalSeconds), clientSettings);
        }
        internal const string GeneralTimeoutAppSetting = "TmServiceGeneralTimeout";
        internal const string ImportTimeoutAppSetting = "TmServiceImportTimeout";
        internal const string TranslationUnitFilterTimeoutAppSetting = "TmServiceTuFilterTimeout";
        public ClientSettings GetClientSettings()
        {
            var clientSettings = new ClientSettings { Location = ServiceLocation.OnPremises };
            // Each timeout is overridden only when its app setting is present and non-empty;
            // otherwise the ClientSettings default stays.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[GeneralTimeoutAppSetting]))
            {
                clientSettings.GeneralTimeout = GetAppSetting(GeneralTimeoutAppSetting, clientSettings.GeneralTimeout);
            }
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[ImportTimeoutAppSetting]))
            {
                clientSettings.ImportUploadTimeOut = GetAppSetting(ImportTimeoutAppSetting, clientSettings.ImportUploadTimeOut);
            }
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[TranslationUnitFilterTimeoutAppSetting]))
            {
                clientSettings.TranslationUnitFilterTimeOut = GetAppSetting(TranslationUnitFilterTimeoutAppSetting, clientSettings.TranslationUnitFilterTimeOut);
            }
            return clientSettings;
        }

        private int GetAppSetting(string appSetting, int minHttpClientTimeout)
        {
            try
            {
                // The configured value can only raise the timeout. If the default were 60, a
                // setting of 30 would yield 60 and 120 would yield 120. A non-numeric or
                // out-of-range value throws and falls back to the default.
                return Math.Max(Convert.ToInt32(ConfigurationManager.AppSettings[appSetting]), minHttpClientTimeout);
            }
            catch
            {
                return minHttpClientTimeout;
            }
        }
    }
}
