/*
 * Handles a cloud login request: when a session already exists it opens the account dialog,
 * otherwise it asks the cloud service to log in with its login dialog shown. Exceptions from the
 * account dialog go to the exception handling service, and the API client builder is reset after
 * the dialog whether or not it threw.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    public class CloudLoginWorker : ICloudLoginWorker
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IDisplayService _displayService;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public CloudLoginWorker(ILanguageCloudService languageCloudService, IDisplayService displayService, IExceptionHandlingService exceptionHandlingService)
        {
            _languageCloudService = languageCloudService;
            _displayService = displayService;
            _exceptionHandlingService = exceptionHandlingService;
        }

        public void Execute()
        {
            // Only one branch runs per call; the early return keeps an existing session from going
            // through EnsureLoggedIn.
            if (_languageCloudService.IsLoggedIn())
            {
                ShowAccountsLoginDialog();
                return;
            }

            _languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = true });
        }

        private void ShowAccountsLoginDialog()
        {
            try
            {
                _displayService.ShowDialog<IWindow<CloudLoginDialogData>, CloudLoginDialogData>(new CloudLoginDialogData());
            }
            catch(Exception e)
            {
                // The exception is handled here so the reset below still runs when the dialog
                // throws.
                _exceptionHandlingService.HandleException(e);
            }

            //in case the user opened the dialog, but did not login
            _languageCloudService.ResetApiClientBuilder();
        }
    }
}
