/*
 * Obtains a usable bearer token for one server address, trying the cheapest route first.
 * LoginUserAsync returns at once while the stored token is non-empty and unexpired. Otherwise it
 * tries a refresh-token login, then a silent login with the stored credentials, and finally an
 * interactive dialog run on the window's thread. Each success raises CredentialsUpdated so the
 * owner can store the new credentials. A failed refresh or silent login is logged and falls
 * through to the next step.
 */
using Microsoft.Extensions.Logging;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Extensions;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View;
using Garletor.Platform.Interfaces.Services;
using System;
using System.Threading.Tasks;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Rest
{
    internal class RestAuthenticationHandler : IStudioRestAuthenticationHandler
    {
        private readonly string _baseUri;
        private readonly ILogger<RestAuthenticationHandler> _log;
        private readonly IServerLoginService _serverLoginService;
        private readonly IDisplayService _displayService;
        private readonly IStudioWindow _studioWindow;
        /// <summary>
        /// Refresh and silent login update this object in place; the dialog result or
        /// SetCredentials replace it entirely.
        /// </summary>
        private UserCredentials _credentials;

        public event EventHandler<CredentialsUpdatedEventArgs> CredentialsUpdated;

        /// <inheritdoc />
        public string BearerToken => _credentials?.AuthToken;

        /// <inheritdoc />
        public bool IsTokenExpired => _credentials?.IsExpired ?? true;

        /// <inheritdoc />
        public bool IsTokenValid => !string.IsNullOrEmpty(BearerToken) && !IsTokenExpired;

        public RestAuthenticationHandler(
            UserCredentials credentials,
            string baseUri,
            IServerLoginService serverLoginService,
            IDisplayService displayService,
            IStudioWindow studioWindow,
            ILogger<RestAuthenticationHandler> log)
        {
            _credentials = credentials;
            _baseUri = baseUri;
            _log = log;
            _serverLoginService = serverLoginService;
            _displayService = displayService;
            _studioWindow = studioWindow;
        }

        public async Task<bool> LoginUserAsync()
        {
            // Null credentials count as expired, so IsTokenValid is false and the login steps run.
            if (IsTokenValid)
            {
                return true;
            }

            // Built before any step, so a malformed base address throws here even though only the
            // dialog uses the Uri.
            var server = new Uri(_baseUri);

            // Skipped when there are no credentials or they hold no refresh token.
            if (!string.IsNullOrEmpty(_credentials?.RefreshToken))
            {
                try
                {
                    var refreshUser =
                        await _serverLoginService
                            .LoginRefreshAsync(_baseUri, _credentials)
                            .ConfigureAwait(false);

                    // The refreshed login is merged into the existing credentials object, which is
                    // the one the caller passed in.
                    _credentials.UpdateLogin(refreshUser);
                    OnCredentialsUpdated(_baseUri, _credentials);
                    return true;
                }
                catch (Exception ex)
                {
                    _log.LogError(ex, "Server refresh login failed");
                }
            }

            // CanDoSilentLogin returns false for null credentials, so they fall through to the
            // dialog.
            if (CanDoSilentLogin())
            {
                try
                {
                    // Requests all four REST API scopes in one token, separated by spaces.
                    var scopes = "ManagementRestApi ProjectServerRestApi TMServerRestApi MultiTermRestApi";

                    var loginUser =
                        await _serverLoginService
                            .LoginAsync(_baseUri, _credentials, scopes)
                            .ConfigureAwait(false);

                    // A reply without a token or with a lifetime of zero or less counts as failure
                    // and falls through to the dialog without being logged.
                    if (!string.IsNullOrEmpty(loginUser.AccessToken) && loginUser.ExpiresIn > 0)
                    {
                        _credentials.UpdateLogin(loginUser);
                        OnCredentialsUpdated(_baseUri, _credentials);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    _log.LogError(ex, "Server silent login failed");
                }
            }

            // With no display service, no window, or a display that cannot show anything, no
            // dialog is possible and the login fails.
            if (_displayService == null || !_displayService.CanDisplay || _studioWindow == null)
            {
                return false;
            }

            var loginSettings = new LoginSettings
            {
                Server = server,
                UserCredentials = _credentials,
                ShowRememberCredential = true,
            };

            LoginDialogResult result = null;

            // The dialog must run on the window's thread; Invoke waits until the delegate
            // finishes, so result is set before the check below.
            if (_studioWindow.InvokeRequired)
            {
                _studioWindow.Invoke(
                    new Action(() =>
                    {
                        result = ShowLoginDialog(loginSettings);
                    }));
            }
            else
            {
                result = ShowLoginDialog(loginSettings);
            }

            // A cancelled dialog or one that returns no token leaves the old credentials in place
            // and yields false.
            if (!string.IsNullOrEmpty(result?.UserCredentials?.AuthToken))
            {
                _credentials = result.UserCredentials;
                OnCredentialsUpdated(_baseUri, _credentials);
                return true;
            }

            return false;
        }

        private LoginDialogResult ShowLoginDialog(LoginSettings loginSettings)
        {
            var loginDialogController =
                new ServerLoginDialogController(_displayService);

            return loginDialogController.ShowDialog(loginSettings);
        }

        /// <summary>
        /// Replaces the credentials without raising CredentialsUpdated.
        /// </summary>
        public void SetCredentials(UserCredentials credentials)
        {
            _credentials = credentials;
        }

        protected void OnCredentialsUpdated(string uri, UserCredentials credentials)
        {
            CredentialsUpdated?.Invoke(
                this,
                new CredentialsUpdatedEventArgs
                {
                    Uri = uri,
                    Credentials = credentials
                });
        }

        private bool CanDoSilentLogin()
        {
            // Saml2User accounts skip the silent step and go from refresh straight to the dialog.
            return _credentials != null && _credentials.UserType != UserManagerTokenType.Saml2User;
        }
    }
}
