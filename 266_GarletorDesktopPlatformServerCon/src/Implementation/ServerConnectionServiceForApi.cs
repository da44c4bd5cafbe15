using System;
using System.Collections.ObjectModel;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Extensions;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
    internal class ServerConnectionServiceForApi : IServerConnectionService, IService
    {       
        public event EventHandler ServerConnectionsChanged;

        readonly object _userCredentialsLock = new object();
        private readonly IIdentityInfoCache _identityInfoCache;
        private readonly IServerLoginService _serverLoginService;
        private readonly IUserManagerClientFactory _userManagerClientFactory;
        private readonly ILogger<ServerConnectionServiceForApi> _log;

        public ServerConnectionServiceForApi(IIdentityInfoCache identityInfoCache, IServerLoginService serverLoginService, 
            IUserManagerClientFactory userManagerClientFactory, ILogger<ServerConnectionServiceForApi> log)
        {
            _identityInfoCache = identityInfoCache;
            _serverLoginService = serverLoginService;
            _userManagerClientFactory = userManagerClientFactory;
            _log = log;
        }       

        public ReadOnlyCollection<Uri> Servers => new ReadOnlyCollection<Uri>(_identityInfoCache.GetServers());

        public bool IsStarted { get; set; }

        /// <summary>
        /// Return valid credentials - do no prompt.
        /// </summary>
        public UserCredentials GetUserCredentials(Uri server, bool forceRefreshToken)
        {
            // A null server yields no credentials rather than an exception, so callers treat it
            // like an unknown server.
            if (server == null)
                return null;

            // lock user credentials for this server
            lock (_userCredentialsLock)
            {
                // ensure we have something in the cache for the server already
                var credentialsCacheInfo = _identityInfoCache.GetUserCredentials(server);
                if (credentialsCacheInfo != null)
                {
                    // A cached token is reused only when it is present and not expired; anything
                    // else falls through to silent renewal.
                    if (!string.IsNullOrEmpty(credentialsCacheInfo.AuthToken) && !credentialsCacheInfo.IsExpired)
                    {                        
                        // we already have valid credentials for the server in cache
                        return credentialsCacheInfo;
                    }
                    else
                    {
                        // We need to silently login to the server and get new auth token using existing credentials in this case.

                        var serverKey = server.ToString();

                        // If existing credentials were persisted, we need to persist the new ones too.
                        bool persistNewCredentials = _identityInfoCache.AreUserCredentialsPersisted(server);

                        if (!string.IsNullOrEmpty(credentialsCacheInfo.RefreshToken))
                        {
                            try //Try authenticating with the Refresh token
                            {
                                // Blocks on the async call while holding the lock, so concurrent
                                // callers wait for one renewal instead of each renewing the same
                                // server.
                                var loginResponse = _serverLoginService.LoginRefreshAsync(serverKey, credentialsCacheInfo).GetAwaiter().GetResult();
                                // The refreshed login updates the cached object in place, then is
                                // stored with the same persistence setting the old credentials
                                // had.
                                credentialsCacheInfo.UpdateLogin(loginResponse);
                                _identityInfoCache.SetCredentials(serverKey, credentialsCacheInfo, persistNewCredentials);
                                return credentialsCacheInfo;
                            }
                            catch (Exception ex)
                            {
                                // A failed refresh is only logged; control falls through to the
                                // user name and password attempt below.
                                _log.LogWarning(ex, "Refresh not supported or refresh token expired");
                            }
                        }

                        // Refresh token is not working - try LOGIN to server using previous credentials
                        // Only if we have username/password and token is expired
                        // If refresh token failed and we don't have username/password, we will not do LOGIN to server and later on popup will be shown to the user
                        // Note: For SAML, a username and password doesn't exist
                        if (!string.IsNullOrEmpty(credentialsCacheInfo.UserName) && !string.IsNullOrEmpty(credentialsCacheInfo.Password) && credentialsCacheInfo.UserType != UserManagerTokenType.Saml2User)
                        {
                            try
                            {
                                // The space-separated scope list is sent with every password
                                // login; the refresh path does not pass scopes.
                                var scopes = "ManagementRestApi ProjectServerRestApi TMServerRestApi MultiTermRestApi";
                                var loginResponse = _serverLoginService.LoginAsync(serverKey, credentialsCacheInfo, scopes).GetAwaiter().GetResult();
                                // A response without an access token or with a non-positive
                                // lifetime is not cached, and the method goes on to return null.
                                if (!string.IsNullOrEmpty(loginResponse.AccessToken) && loginResponse.ExpiresIn > 0)
                                {
                                    credentialsCacheInfo.UpdateLogin(loginResponse);
                                    _identityInfoCache.SetCredentials(serverKey, credentialsCacheInfo, persistNewCredentials);
                                    return credentialsCacheInfo;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure here also ends in null, which leaves prompting to
                                // the caller.
                                _log.LogWarning(ex, "Server silent login failed");
                            }
                        }
                    }
                }
            }

            // Reached when there is no cache entry, or when both the refresh and password logins
            // fail or are skipped.
            return null;
        }

        public LogonStatus EnsureUserLoggedIn(
            Uri server,
            string requiredUserName,
            UserManagerTokenType requiredUserType,
            bool showErrorIfConnectionFailedPreviously,
            string errorMessage)
        {
            // The cache is keyed by the absolute URI, while GetUserCredentials keys it by
            // ToString(); both forms must resolve to the same entry.
            var serverKey = server.AbsoluteUri;

            if (_identityInfoCache.ContainsKey(serverKey))
            {
                var connectionInfo = _identityInfoCache.GetConnectionInfo(serverKey);

                // Without stored credentials the user and type cannot be checked, so this reports
                // a logon failure, not a connection failure.
                if (connectionInfo.Credentials == null)
                {
                    return LogonStatus.LogonFailed;
                }

                // The requested user name and user type must match before any connection state is
                // examined; a mismatch always yields LogonFailed.
                var credentialsValid = connectionInfo.Credentials.IsValid(requiredUserName, requiredUserType);
                if (credentialsValid)
                {
                    // Ensure that we have up-to-date access token
                    if (connectionInfo.ConnectionStatus == ConnectionState.Connected && connectionInfo.AuthenticationStatus == CredentialState.Valid 
                        && (string.IsNullOrEmpty(connectionInfo.Credentials.AuthToken) || !connectionInfo.Credentials.IsExpired))
                        return LogonStatus.LoggedOn;

                    if (connectionInfo.ConnectionStatus == ConnectionState.ConnectionFailed)
                    {
                        // The logged error is the one recorded on the cached connection, not a new
                        // attempt.
                        _log.LogError(connectionInfo.LastError, "Failed to connect to server " + server.AbsoluteUri);
                        return LogonStatus.ConnectionFailed;
                    }
                }
            }

            return LogonStatus.LogonFailed;
        }

        public LogonStatus EnsureUserLoggedOn(Uri server, bool promptUserIfCredentialsNotFound)
        {
            var serverKey = server.AbsoluteUri;

            if (_identityInfoCache.ContainsKey(serverKey))
            {
                var connectionInfo = _identityInfoCache.GetConnectionInfo(serverKey);

                // Unlike EnsureUserLoggedIn, credentials are read without a null check, so a
                // cached entry is expected to carry credentials here.
                if (connectionInfo.ConnectionStatus == ConnectionState.Connected && connectionInfo.AuthenticationStatus == CredentialState.Valid
                    && (string.IsNullOrEmpty(connectionInfo.Credentials.AuthToken) || !connectionInfo.Credentials.IsExpired))
                    return LogonStatus.LoggedOn;

                if (connectionInfo.ConnectionStatus == ConnectionState.ConnectionFailed)
                {
                    _log.LogError(connectionInfo.LastError, "Failed to connect to server " + server.AbsoluteUri);
                    return LogonStatus.ConnectionFailed;
                }
            }

            // Credentials not found
            var loggedIn = ValidateLogin(server);
            // ValidateLogin never returns LoggedOn, so after it this method always returns
            // LogonFailed; the ping only adds log output.
            if (loggedIn == LogonStatus.LoggedOn)
                return LogonStatus.LoggedOn;

            return LogonStatus.LogonFailed;
        }
        
        /// <summary>
        /// Returns LogonFailed when the ping or the cached connection check fails, and null when
        /// nothing conclusive was found.
        /// </summary>
        private LogonStatus? ValidateLogin(Uri server)
        {
            // ping the server to make sure it supports OAUTH
            try
            {
                // The client is created without credentials; a successful ping only shows the
                // server answers.
                using (var client = _userManagerClientFactory.Create(server.AbsoluteUri.ToString(), null))
                {
                    client.Ping();
                }
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "Failed to ping server " + server.AbsoluteUri);
                return LogonStatus.LogonFailed;
            }

            ConnectionInfo connectionInfo = null;
            try
            {
                connectionInfo = _identityInfoCache.GetConnectionInfo(server.AbsoluteUri);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "Failed to get connection info for " + server.AbsoluteUri);
                // Returns null rather than LogonFailed when the cache lookup throws; the caller
                // maps both to LogonFailed.
                return null;
            }

            // Only a non-connected entry that also recorded an error counts as failed here.
            if (connectionInfo.ConnectionStatus != ConnectionState.Connected && connectionInfo.LastError != null)
            {
                _log.LogError(connectionInfo.LastError, "Connection failed for " + server.AbsoluteUri);
                return LogonStatus.LogonFailed;
            }

            return null;
        }

        public void ClearServerUserCredentials(Uri tm)
        {
            // Removal is skipped for unknown servers, so clearing an uncached server has no
            // effect.
            if (_identityInfoCache.ContainsKey(tm.AbsoluteUri))
            {
                _identityInfoCache.RemoveUserCredentials(tm.AbsoluteUri);
            }
        }       

        /// <returns>
        /// This method is not to show dialogs and should be called early in startup of the application.
        /// </returns>
        public void Start()
        {
            // Only sets the flag; no connection or dialog work happens at startup.
            IsStarted = true;
        }

        public void Stop()
        {
        }

        /// <summary>
        /// The API runs without a user interface: no dialog is shown.
        /// </summary>
        public bool ShowManageServersDialog()
        {
            return false;
        }
               
        /// <returns>
        /// Checks if the server has the given uri (match start uri) and the user name is same.
        /// If check fails, it doesn't pop-up user credentials.
        /// </returns>
        public bool IsServerAvailable(string uri, string originalServerUserName, string serverUserName)
        {
            string serverKey = uri;
            // The uri is used as the cache key exactly as given, with no normalisation, so it must
            // match the stored absolute URI form.
            if (!_identityInfoCache.ContainsKey(serverKey))
            {
                return false;
            }

            // If users don't match, failed.
            if (!originalServerUserName.Equals(serverUserName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var connectionInfo = _identityInfoCache.GetConnectionInfo(serverKey);

            // Check connection
            return connectionInfo.ConnectionStatus == ConnectionState.Connected
                   && connectionInfo.AuthenticationStatus == CredentialState.Valid;
        }
    }
}
