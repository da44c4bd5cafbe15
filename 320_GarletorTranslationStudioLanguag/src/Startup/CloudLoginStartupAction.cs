/*
 * Start-up step that tries to resume the cloud session silently. When connectivity is anything but
 * Online it only logs and returns. Otherwise it calls EnsureLoggedIn with no dialog and no licence
 * check, and logs whether a session was resumed. Any exception is logged and swallowed, so a
 * failed sign-in never stops start-up.
 */
using System;
using Microsoft.Extensions.Logging;

using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.TranslationStudio.LanguageCloud.Startup
{
    [StudioStartupAction(1000)]
    internal class CloudLoginStartupAction : IStudioStartupAction
    {
        private readonly ILanguageCloudService _cloudLoginService;
        private readonly ILogger<CloudLoginStartupAction> _logger;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly INetworkConnectivity _networkConnectivity;
        
        public CloudLoginStartupAction(
            ILanguageCloudService cloudLoginService, 
            IJoinableTaskFactory joinableTaskFactory, 
            INetworkConnectivity networkConnectivity,
            ILogger<CloudLoginStartupAction> logger)
        {
            _cloudLoginService = cloudLoginService;
            _logger = logger;
            _joinableTaskFactory = joinableTaskFactory;
            _networkConnectivity = networkConnectivity;
        }   

        /// <summary>
        /// Signs in to the cloud with the credentials kept from the last session, without a dialog and without a
        /// licence check; offline, or without kept credentials, the user signs in later from the account menu.
        /// </summary>
        public void Execute()
        {
            // Every non-Online status skips the attempt, not just a plain offline one.
            if (_networkConnectivity.Status != ConnectivityStatus.Online)
            {
                _logger.LogInformation("Offline at start-up: the cloud sign-in waits for the connection.");
                return;
            }

            try
            {
                // A false result is logged only as information; it is not treated as a failure.
                var loggedIn = _cloudLoginService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = false, TriggerLicenseCheck = false });
                _logger.LogInformation(loggedIn ? "Signed in to the cloud at start-up." : "No cloud session to resume at start-up.");
            }
            catch (Exception e)
            {
                // Catching every exception type keeps start-up going; the error reaches only the
                // log.
                _logger.LogError(e, "The cloud sign-in at start-up failed.");
            }
        }
    }
}
