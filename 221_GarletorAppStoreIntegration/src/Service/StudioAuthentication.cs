/*
 * Supplies an identity API access token with three distinct outcomes: null when network
 * connectivity is offline or unknown, an empty string when the user is not and cannot be logged
 * in, and the API's current access token otherwise. The login check runs on the application
 * dispatcher when one exists, and on failure it shows a dialog with the login message.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform;
using Garletor.LanguageCloud.IdentityApi;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.AppStoreIntegration.Service
{
    public class StudioAuthentication : IStudioAuthentication
    {
        private readonly IMessageDialogDisplayer _messageDialogDisplayer;
        public StudioAuthentication(IMessageDialogDisplayer messageDialogDisplayer)
        {
            _messageDialogDisplayer = messageDialogDisplayer;
        }

        public string GetToken()
        {
            if (StudioPlatform.Studio.NetworkConnectivity.Status == ConnectivityStatus.Offline ||
                StudioPlatform.Studio.NetworkConnectivity.Status == ConnectivityStatus.Unknown) return null;

            var dispatcher = Application.Current?.Dispatcher;
            // Dispatcher.Invoke runs the check synchronously on the UI thread; without a running
            // Application it runs on the calling thread.
            var isAuthenticated = dispatcher?.Invoke(IsLoggedIn) ?? IsLoggedIn();

            if (!isAuthenticated) return string.Empty;

            var languageCloudApi = LanguageCloudIdentityApi.Instance;

            return languageCloudApi.AccessToken;
        }

        [STAThread]
        private bool IsLoggedIn(out string message)
        {
            message = string.Empty;
            var languageCloudIdentityApi = LanguageCloudIdentityApi.Instance;
            var credentialTypeInfo = languageCloudIdentityApi.LanguageCloudCredential;

            // An existing credential email counts as logged in without calling TryLogin, leaving
            // message empty; otherwise TryLogin decides and supplies the message.
            return !string.IsNullOrEmpty(credentialTypeInfo?.Email) || languageCloudIdentityApi.TryLogin(out message);
        }

        private bool IsLoggedIn()
        {
            if (!IsLoggedIn(out var message))
            {
                _messageDialogDisplayer.DisplayDialog(
                    PluginResources.Authentication,
                    message,
                    MessageBoxIcon.None,
                    Buttons.OK
                );
                return false;
            }

            return true;
        }
    }
}
