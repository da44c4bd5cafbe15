/*
 * Drives the subscription dialog by choosing which page view model CurrentPage exposes: login,
 * activation, subscription details or an offline page. The constructor builds these pages once and
 * wires their buttons back to private handlers here. Most handlers change license or login state
 * and then call UpdateUiAsync, which reads the subscription state and selects and fills the
 * matching page. Activation and deactivation run on separate tasks registered with the task
 * waiter, so WaitForTasksAsync can await them and their exceptions reach the exception handling
 * service; other handlers block on the joinable task factory until the refresh finishes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.Common.Licensing.View.Subscription
{
    internal class SubscriptionMainViewModel : ViewModelBase
    {
        /// <summary>
        /// External retry command; the offline page's Retry button delegates both Execute and
        /// CanExecute to it.
        /// </summary>
        private readonly ICommand _commandRetry;
        private readonly IDisplayService _displayService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILogger<SubscriptionMainViewModel> _log;
        private readonly IMessageService _messageService;
        private readonly IProcessStarter _processStarter;
        private readonly IStudioLicense _studioLicense;
        private readonly ISubscriptionCache _subscriptionCache;
        private readonly ISubscriptionLicense _subscriptionLicense;
        /// <summary>
        /// The page view models are reused for the life of this view model; each Show method
        /// overwrites the fields it needs before making a page current.
        /// </summary>
        private readonly SubscriptionActivationViewModel _subscriptionPageActivation;
        private readonly SubscriptionDetailsViewModel _subscriptionPageDetails;
        private readonly SubscriptionLoginViewModel _subscriptionPageLogin;
        private readonly SubscriptionOfflineViewModel _subscriptionPageOffline;
        private readonly ITaskWaiter _taskWaiter;
        private readonly ILanguageCloudUriHelper _uriHelper;

        public SubscriptionMainViewModel(
            ISubscriptionLicense subscriptionLicense,
            IStudioLicense studioLicense,
            ILanguageCloudService languageCloudService,
            ILanguageCloudUriHelper uriHelper,
            IProcessStarter processStarter,
            ISubscriptionCache subscriptionCache,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            IJoinableTaskFactory joinableTaskFactory,
            ITaskWaiter taskWaiter,
            ICommand commandRetry,
            ICommand commandClose,
            ICommand commandHelp,
            IDisplayService displayService,
            ILogger<SubscriptionMainViewModel> log)
        {
            _subscriptionLicense = subscriptionLicense;
            _studioLicense = studioLicense;
            _languageCloudService = languageCloudService;
            _uriHelper = uriHelper;
            _processStarter = processStarter;
            _subscriptionCache = subscriptionCache;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _joinableTaskFactory = joinableTaskFactory;
            _taskWaiter = taskWaiter;
            _commandRetry = commandRetry;
            _displayService = displayService;
            _log = log;

            CommandClose = commandClose;
            CommandHelp = commandHelp;
            _subscriptionPageLogin = new SubscriptionLoginViewModel { CommandLogin = new RelayCommand(CommandLoginExecute) };
            _subscriptionPageActivation = new SubscriptionActivationViewModel
            {
                CommandActivate = new RelayCommand(CommandActivateSubscriptionExecute),
                CommandNavigate = new RelayCommand(CommandNavigateExecute),
                CommandSwitchAccount = new RelayCommand(CommandSwitchAccountExecute)
            };
            _subscriptionPageDetails = new SubscriptionDetailsViewModel { CommandDeactivateSubscription = new RelayCommand(CommandDeactivateSubscriptionExecute) };
            // Retry is the only page command given a can-execute predicate, so that button follows
            // the external retry command's availability.
            _subscriptionPageOffline = new SubscriptionOfflineViewModel
            {
                CommandRetry = new RelayCommand(CommandRetryExecute, CommandRetryCanExecute),
                CommandDeactivateOffline = new RelayCommand(CommandDeactivateOfflineExecute)
            };
        }

        public ICommand CommandClose { get; }

        public ICommand CommandHelp { get; }

        /// <summary>
        /// Assigned only by the Show methods below; stored through ViewModelBase's Get and Set
        /// under the property name.
        /// </summary>
        public object CurrentPage
        {
            get => Get<object>(nameof(CurrentPage));
            set => Set<object>(nameof(CurrentPage), value);
        }

        /// <summary>
        /// An active subscription shows details, and the two grace-period states show the offline
        /// page with matching text. NoSubscription and Error drop the local subscription before
        /// choosing among the login, activation and offline pages. A state that matches no case
        /// leaves CurrentPage as it was.
        /// </summary>
        public async Task UpdateUiAsync()
        {
            switch (_subscriptionLicense.GetState())
            {
                case SubscriptionState.NoSubscription:
                    _subscriptionLicense.RemoveLocalSubscription(false);
                    await ShowPageNoSubscription();
                    break;

                case SubscriptionState.ActiveSubscription:
                    ShowPageActiveSubscriptionDetails();
                    break;

                case SubscriptionState.GracePeriodActive:
                    ShowPageGracePeriodActive();
                    break;

                case SubscriptionState.GracePeriodExpired:
                    ShowPageGracePeriodExpired();
                    break;

                case SubscriptionState.Error:
                    _subscriptionLicense.RemoveLocalSubscription(false);
                    await ShowPageNoSubscription();
                    break;
            }
        }

        /// <summary>
        /// Awaits the task waiter, which holds the tasks that the activate and deactivate handlers
        /// register.
        /// </summary>
        public async Task WaitForTasksAsync()
        {
            await _taskWaiter.WaitForTasksAsync();
        }

        private async Task ActivateSubscriptionAsync()
        {
            // IsBusy is cleared in finally, so a throwing ActivateAsync still ends the busy state;
            // the exception then propagates and the result is never read.
            _subscriptionPageActivation.IsBusy = true;
            IActivationResult result;
            try
            {
                result = await _subscriptionLicense.ActivateAsync();
            }
            finally
            {
                _subscriptionPageActivation.IsBusy = false;
            }

            // On failure the activation page stays current and shows the result's error message,
            // with the additional message and the validation flag cleared.
            if (result.Successful)
            {
                ShowPageActiveSubscriptionDetails();
            }
            else
            {
                _subscriptionPageActivation.ActivationErrorMessage = result.ErrorMessage;
                _subscriptionPageActivation.ActivationErrorAdditionalMessage = string.Empty;
                _subscriptionPageActivation.HasValidationErrorMessage = false;
            }
        }

        private void CommandActivateSubscriptionExecute()
        {
            // The task is created unstarted so it is on the wait list before it runs; starting it
            // first could let it finish or fault before the waiter knows of it. Inside, Run blocks
            // that task until the async activation completes, so its exceptions become the task's
            // fault.
            var task = new Task(() => { _joinableTaskFactory.Run(ActivateSubscriptionAsync); });

            // The callback hands the inner exception of the task's AggregateException to the
            // exception handling service.
            _taskWaiter.UpdateWaitList(task,
                t => { _exceptionHandlingService.HandleException(t.Exception.InnerException); });

            task.Start();
        }

        private void CommandDeactivateOfflineExecute()
        {
            // Drops the local subscription and then refreshes synchronously, so the next page is
            // chosen from the license state after the removal.
            _subscriptionLicense.RemoveLocalSubscription(false);
            _joinableTaskFactory.Run(UpdateUiAsync);
        }

        private void CommandDeactivateSubscriptionExecute()
        {
            // Same unstarted-task pattern as activation: both the deactivation and the following
            // refresh run inside the registered task.
            var task = new Task(() => { _joinableTaskFactory.Run(CommandDeactivateSubscriptionExecuteAsync); });

            _taskWaiter.UpdateWaitList(task,
                t => { _exceptionHandlingService.HandleException(t.Exception.InnerException); });

            task.Start();
        }

        private async Task CommandDeactivateSubscriptionExecuteAsync()
        {
            await _subscriptionLicense.DeactivateAsync(false);
            await UpdateUiAsync();
        }

        private void CommandLoginExecute()
        {
            // Shows the login dialog without triggering a license check; the page is refreshed
            // after EnsureLoggedIn returns, so a completed login can lead to the activation page.
            _languageCloudService.EnsureLoggedIn(new LoginInformation
            {
                ShowLoginDialog = true,
                TriggerLicenseCheck = false
            });

            _joinableTaskFactory.Run(UpdateUiAsync);
        }

        private void CommandNavigateExecute()
        {
            try
            {
                // ProcessStart handles browser failures itself; this catch covers failures while
                // building the localized dashboard address and shows the same message.
                var uri = _uriHelper.GetLocalizedWebpage("dashboard");
                ProcessStart(uri, StringResources.FailedToOpenWebPage);
            }
            catch (Exception e)
            {
                _log.LogError(e, "Error opening account portal");
                _messageService.ShowInformation(StringResources.FailedToOpenWebPage, StringResources.Connectivity);
            }
        }

        /// <summary>
        /// Queried with a null parameter, matching the null that is passed to Execute.
        /// </summary>
        private bool CommandRetryCanExecute()
        {
            return _commandRetry.CanExecute(null);
        }

        private void CommandRetryExecute()
        {
            // The refresh after the retry lets the page move off the offline view if the
            // connection state changed.
            _commandRetry.Execute(null);
            _joinableTaskFactory.Run(UpdateUiAsync);
        }

        private void CommandSwitchAccountExecute()
        {
            var data = new CloudLoginDialogData
            {
                TriggerLicenseCheck = false
            };

            // Switching accounts reuses the cloud login dialog with license checking off, then
            // refreshes to reflect whatever account state the dialog left.
            _displayService.ShowDialog<IWindow<CloudLoginDialogData>, CloudLoginDialogData>(data);

            _joinableTaskFactory.Run(UpdateUiAsync);
        }

        /// <summary>
        /// A browser failure is logged with the URL and shown as an information message under the
        /// Connectivity caption, and is not rethrown.
        /// </summary>
        private void ProcessStart(string url, string errorMessage)
        {
            try
            {
                _processStarter.StartBrowser(url);
            }
            catch (Exception e)
            {
                _log.LogError(e, $"Error opening URL: {url}");
                _messageService.ShowInformation(errorMessage, StringResources.Connectivity);
            }
        }

        /// <summary>
        /// Shared by the three offline-style pages; Deactivate is offered only while the license
        /// reports that it still has a subscription.
        /// </summary>
        private void SetupOfflinePage(string title, string description)
        {
            _subscriptionPageOffline.Title = title;
            _subscriptionPageOffline.Description = description;
            _subscriptionPageOffline.ShowDeactivate = _subscriptionLicense.HasSubscription;
        }

        private void ShowPageActiveSubscriptionDetails()
        {
            // The machine's license validation is reset before the domain-check flag is read, so
            // the page copies the flag as it stands after the reset.
            _studioLicense.ResetLicenseValidationForCurrentMachine();

            _subscriptionPageDetails.HasDomainExecutionLicenceCheckFailed =
                _studioLicense.HasDomainExecutionLicenceCheckFailed;
            // The active subscription's display name is inserted into the not-working-in-domain
            // text through string.Format.
            _subscriptionPageDetails.NotWorkingInDomainNetworkText = string.Format(
                StringResources.StudioSubscription_NotWorkingInDomainNetwork,
                _subscriptionLicense.ActiveSubscriptionDisplayName);
            _subscriptionPageDetails.SubscriptionDisplayName = _subscriptionLicense.ActiveSubscriptionDisplayName;
            _subscriptionPageDetails.AccountName = _subscriptionLicense.SubscriptionAccountName;

            CurrentPage = _subscriptionPageDetails;
        }

        /// <summary>
        /// The three offline-style pages differ only in the title and text passed to
        /// SetupOfflinePage; a running grace period uses the grace title and description.
        /// </summary>
        private void ShowPageGracePeriodActive()
        {
            SetupOfflinePage(StringResources.StudioSubscription_GracePeriodTitle,
                StringResources.StudioSubscription_GracePeriodDescription);
            CurrentPage = _subscriptionPageOffline;
        }

        /// <summary>
        /// An expired grace period pairs the expired title with the reconnect-to-internet text.
        /// </summary>
        private void ShowPageGracePeriodExpired()
        {
            SetupOfflinePage(StringResources.StudioSubscription_GracePeriodExpired,
                StringResources.StudioSubscription_ReconnectToInternet);
            CurrentPage = _subscriptionPageOffline;
        }

        /// <summary>
        /// With no service connection, the offline page is shown; with a connection and a signed-in
        /// user, the activation page; with a connection and no signed-in user, the login page.
        /// </summary>
        private async Task ShowPageNoSubscription()
        {
            if (_subscriptionLicense.CanConnectToService)
            {
                if (_languageCloudService.IsLoggedIn())
                {
                    await ShowPageSubscriptionActivationAsync();
                }
                else
                {
                    CurrentPage = _subscriptionPageLogin;
                }
            }
            else
            {
                ShowPageOffline();
            }
        }

        private void ShowPageOffline()
        {
            // The offline page reuses the grace-period description with its own title.
            SetupOfflinePage(StringResources.StudioSubscription_OfflineTitle,
                StringResources.StudioSubscription_GracePeriodDescription);
            CurrentPage = _subscriptionPageOffline;
        }

        private async Task ShowPageSubscriptionActivationAsync()
        {
            // The package may be null: the package name is then null and ShowOffering is false,
            // because a null status never equals Active; ValidateSubscription receives the null as
            // it is.
            var package = await _subscriptionCache.GetAsync(null, true);
            _subscriptionPageActivation.ValidateSubscription(package);
            _subscriptionPageActivation.AccountName = _languageCloudService.AccountName;
            _subscriptionPageActivation.SubscriptionPackageName = package?.Name;
            _subscriptionPageActivation.ShowOffering = package?.Status == PackageStatus.Active;
            // Whether activation is allowed comes from the license, not from the package status.
            _subscriptionPageActivation.CanActivateSubscription = _subscriptionLicense.CanActivate();
            CurrentPage = _subscriptionPageActivation;
        }
    }
}
