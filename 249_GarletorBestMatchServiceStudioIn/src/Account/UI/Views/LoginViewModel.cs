/*
 * Drives the sign-in dialog by switching CurrentPage among four page models: web sign-in, account
 * selection, subscription deactivation and failed login. SelectView picks the first page. The web
 * page publishes an authorization code event, and ShowTenants exchanges that code for a token,
 * logs in and calls DisplayAccounts. DisplayAccounts fills the account list and passes through
 * ShowAccountSelection to NavigateToNextPage. GoBackToLogin logs out and resets the guard flags so
 * the next code is accepted. The event subscriptions made in the constructor stay active until
 * Dispose.
 */
using System;
using System.Linq;
using System.Security.Authentication;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.BestMatchServiceStudioIntegration.Common.Helpers;
using Garletor.BestMatchServiceStudioIntegration.Common.Identity;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Events;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.UI.Command;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
    internal class LoginViewModel : ValidationViewModelBase, ILoginViewModel, IDisposable
    {
        /// <summary>
        /// Set once DisplayAccounts completes; while it is true, ShowTenants ignores further
        /// authorization codes until GoBackToLogin clears it.
        /// </summary>
        private bool _finishedLoadingTenants;
        /// <summary>
        /// Set at the end of ShowTenants unless the generic authentication failure path returned
        /// early; it also blocks repeated code handling.
        /// </summary>
        private bool _hasStartedTask;

        private readonly ILanguageCloudService _languageCloudService;
        private readonly ISubscriptionLicense _subscriptionLicense;
        private readonly IEventAggregator _eventAggregator;

        private IDisposable _extractAuthorizationCodeEvent;
        private IDisposable _webBrowserStartedNavigatingEvent;
        private IDisposable _subscriptionDeactivatedEvent;

        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IRemoteUserService _remoteUserService;
        private readonly IAuthorizationService _authorizationService;
        private readonly IUrlsConfig _urlsConfig;
        private readonly IProcessStarter _processStarter;
        private readonly INetworkConnectivity _connectivity;
        private readonly ILogger<LoginViewModel> _log;

        /// <summary>
        /// Builds every page model and command up front and subscribes to the login events, so all
        /// pages exist before SelectView chooses one.
        /// </summary>
        public LoginViewModel(IEventAggregator eventAggregator,
            ISubscriptionLicense subscriptionLicense, IStudioLicense studioLicense,
            ILanguageCloudService languageCloudService, INetworkConnectivity connectivity,  
            IMessageService messageService, IExceptionHandlingService errorHandlingService,
            IRemoteUserService remoteUserService, IAuthorizationService authorizationService,
            IUrlsConfig urlsConfig, IProcessStarter processStarter,
            ILoggerFactory loggerFactory,
            IHelpService helpService)
        {
            _subscriptionLicense = subscriptionLicense;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = errorHandlingService;
            _remoteUserService = remoteUserService;
            _languageCloudService = languageCloudService;
            _authorizationService = authorizationService;
            _urlsConfig = urlsConfig;
            _processStarter = processStarter;
            _connectivity = connectivity;
            _log = loggerFactory.CreateLogger<LoginViewModel>();

            // Both commands log out and return to web sign-in. The MFA variant keeps the selected
            // accounts and requests an MFA authorization instead.
            var backCommand = new RelayCommand(() => GoBackToLogin());
            var mfaLoginCommand = new RelayCommand(() => GoBackToLogin(true));
            ViewUserAccountCommand = new RelayCommand(OpenAccountPortal);
            // Opens context help under a fixed topic key.
            HelpCommand = new RelayCommand(() => helpService.ShowContextHelp("Subscription_Licensing"));
            HavingTroubleSigningInCommand = new RelayCommand(HavingTroubleSigningIn);
            // On success the view moves to the deactivation page. On failure it publishes the
            // returned message, which AccountDetailsNormalViewModel displays as its activation
            // error.
            ActivateSubscriptionCommand = new RelayCommand(() =>
            {
                var isValid = _subscriptionLicense.ActivateSubscription(out var additionalMessage);
                if (isValid)
                {
                    CurrentPage = DeactivateSubscription;
                    return;
                }

                eventAggregator.Publish(new SubscriptionActivationErrorEvent(additionalMessage));
            });

            // The authorization request is generated here, and the same authorization service
            // later supplies CodeVerifier when ShowTenants exchanges the code.
            Auth0Login = new LoginAuth0ViewModel(eventAggregator, _connectivity)
            {
                Uri = _authorizationService.GenerateAuthorizationRequest()
            };

            // Groups the commands the account page needs, so its sign-out and MFA buttons route
            // back into GoBackToLogin in this class.
            AccountsLogin = new LoginAccountViewModel(languageCloudService, subscriptionLicense,
                new Infrastructure.AccountsLoginCommandAggregator
                {
                    ActivateStudioSubscriptionCommand = ActivateSubscriptionCommand,
                    NavigateToLcWebCommand = ViewUserAccountCommand,
                    SignOutCommand = backCommand,
                    MfaLoginCommand = mfaLoginCommand
                }, eventAggregator, messageService, errorHandlingService, _connectivity);

            UnsuccesfulLogin = new UnsuccesfulLoginViewModel();

            DeactivateSubscription = new DeactivateSubscriptionViewModel(_subscriptionLicense,
                studioLicense, eventAggregator);

            // These three subscriptions are kept so Dispose can end them. A deactivation published
            // from anywhere returns the dialog to the account page.
            _extractAuthorizationCodeEvent = eventAggregator.GetEvent<ExtractedAuthorizationCodeEvent>()
                .Subscribe(ShowTenants);
            _webBrowserStartedNavigatingEvent = eventAggregator.GetEvent<WebBrowserStartedNavigating>()
                .Subscribe(SetBusyIndicatorWhenStartedNavigating);
            _subscriptionDeactivatedEvent = eventAggregator.GetEvent<SubscriptionDeactivatedEvent>()
                .Subscribe(_ => CurrentPage = AccountsLogin);
        }

        public DeactivateSubscriptionViewModel DeactivateSubscription { get; set; }

        public LoginAuth0ViewModel Auth0Login { get; set; }

        public LoginAccountViewModel AccountsLogin { get; set; }

        public UnsuccesfulLoginViewModel UnsuccesfulLogin { get; set; }

        public IAuthenticationViewModel CurrentPage
        {
            get => Get<IAuthenticationViewModel>();
            set => Set(value);
        }

        public bool IsLoginInProgress
        {
            get => Get<bool>();
            set => Set(value);
        }

        public ICommand ViewUserAccountCommand { get; }

        public ICommand HavingTroubleSigningInCommand { get; }

        public ICommand ActivateSubscriptionCommand { get; }

        public ICommand HelpCommand { get; }

        public ICommand CloseCommand { get; set; }

        /// <summary>
        /// Order matters here. Accounts are initialised before the display mode is computed from
        /// them, and EnsureWorkIsFinished runs before NavigateToNextPage reads LoginFailed and the
        /// subscription state.
        /// </summary>
        private void ShowAccountSelection()
        {
            AccountsLogin.InitializeAccounts();

            AccountsLogin.DisplayMode = ComputeDisplayMode();

            AccountsLogin.EnsureWorkIsFinished();

            NavigateToNextPage();
        }

        public void Dispose()
        {
            // The fields are nulled after disposal, so a second Dispose call skips the
            // subscriptions through the null-conditional operator.
            _extractAuthorizationCodeEvent?.Dispose();
            _webBrowserStartedNavigatingEvent?.Dispose();
            _subscriptionDeactivatedEvent?.Dispose();
         
            _extractAuthorizationCodeEvent = null;
            _webBrowserStartedNavigatingEvent = null;
            _subscriptionDeactivatedEvent = null;
            AccountsLogin.Dispose();
        }

        /// <summary>
        /// A still-valid stored credential skips web sign-in and shows the accounts directly;
        /// otherwise web sign-in opens with cookie clearing requested.
        /// </summary>
        public void SelectView()
        {
            if (_languageCloudService.IsCredentialValid())
                DisplayAccounts();
            else
            {
                Auth0Login.NeedsClearingCookies = true;
                CurrentPage = Auth0Login;
            }
        }

        /// <summary>
        /// The first matching condition decides the mode. Without a connection, the choice depends
        /// only on whether any accounts exist. When connected, an expired subscription yields
        /// GracePeriodExpired, then an expired grace period yields FreeEditionExpired, and
        /// otherwise the result is FreeEdition.
        /// </summary>
        private AccountDisplayMode ComputeDisplayMode()
        {
            if (_connectivity.Status != ConnectivityStatus.Connected)
                return AccountsLogin.HasNoAccounts
                    ? AccountDisplayMode.NoAccountsAndLcUnavailable
                    : AccountDisplayMode.NoAccountsAndLcConnectionLost;
            if (_subscriptionLicense.IsSubscriptionExpired())
                return AccountDisplayMode.GracePeriodExpired;
            if (_subscriptionLicense.IsGracePeriodExpired())
                return AccountDisplayMode.FreeEditionExpired;
            return AccountDisplayMode.FreeEdition;
        }

        /// <summary>
        /// An existing subscription takes precedence over a failed login, and the account page is
        /// the fallback.
        /// </summary>
        private void NavigateToNextPage()
        {
            if (_subscriptionLicense.HasSubscription)
            {
                CurrentPage = DeactivateSubscription;
                return;
            }

            if (AccountsLogin.LoginFailed)
            {
                // GoBackToLogin logs out and sets CurrentPage to the web page, which the next line
                // then replaces with the failed-login page.
                GoBackToLogin(showMfa: false);
                CurrentPage = UnsuccesfulLogin;
                return;
            }

            CurrentPage = AccountsLogin;
        }

        private void DisplayAccounts()
        {
            // A null or empty list triggers the no-account notification, but the page flow still
            // continues; Accounts is left null when the service returned null.
            var accounts = _languageCloudService.Accounts;
            if (accounts == null || !accounts.Any())
                SendNoAccountNotification();

            IsLoginInProgress = false;
            AccountsLogin.Accounts = accounts?.ToList();

            // When a tenant is already selected, its account is preselected. SingleOrDefault
            // returns null when no id matches and throws if two accounts share the id.
            var tenantId = _languageCloudService.ApiContext.SelectedTenantId;
            if (!string.IsNullOrEmpty(tenantId))
                AccountsLogin.LoggedAccount = accounts?.SingleOrDefault(account => account.Id == tenantId);

            ShowAccountSelection();
            // Marks the tenants as loaded only after navigation, so ShowTenants rejects later
            // codes for this session.
            _finishedLoadingTenants = true;
            IsLoginInProgress = false;
        }

        private void SendNoAccountNotification()
        {
            // One id is used for both the notification and its clear action, so dismissing it
            // removes exactly this entry from the no-account group.
            var id = Guid.NewGuid();
            var notification = new Desktop.Platform.Implementation.Notifications.Model.Notifications()
            {
                Id = id,
                Title = StringResources.LC_Notification_NoAccountTitle,
                AlwaysVisibleDetails = { $"{StringResources.LC_Notification_NoAccountDetails}{Environment.NewLine}" },
                AllowsUserToDismiss = true,
                IsLinkVisible = true,
                LinkAction = new OpenLinkCommand(_urlsConfig.TranslationToolkit.Url)
                {
                    CommandText = StringResources.LC_Notification_NoAccount_CreateAccount
                },
                ClearNotificationAction = new ClearNotificationAction(Constants.LC_Notification_NoAccountGroupId, id)
            };

            // Adds the entry, creating the group if needed, then opens the notifications list so
            // the user sees it.
            _eventAggregator.Publish(new AddNotificationOrCreateGroupEvent(Constants.LC_Notification_NoAccountGroupId,
                notification,
                StringResources.LC_Notification_NoAccountGroup));
            _eventAggregator.Publish(new ShowNotificationsViewEvent(show: true, accessListView: true));
        }

        private void OpenAccountPortal()
        {
            // The try also covers resolving the URL, so a null selected account or a failing
            // fallback lookup is logged and reported instead of thrown.
            try
            {
                var page = _languageCloudService.SelectedAccount.PortalUrl;
                // A blank portal URL on the account falls back to the account page built from
                // configuration.
                if (string.IsNullOrWhiteSpace(page))
                    page = _urlsConfig.TranslationToolkit.GetLanguageCloudAccountPage(_languageCloudService);

                ProcessStart(page, StringResources.FailedToOpenWebPage);
            }
            catch (Exception e)
            {
                _log.LogError(e, "Error opening account portal");
                _messageService.ShowInformation(StringResources.FailedToOpenWebPage,
                    StringResources.FailedToStartVideo_Title);
            }
        }

        private void HavingTroubleSigningIn()
        {
            ProcessStart(UrlsConfig.GetUISpecificUrl(_urlsConfig.HavingTroubleSigningInUrl),
                StringResources.FailedToOpenWebPage);
        }

        /// <summary>
        /// Clears both guard flags so the next authorization code is processed, and logs out before
        /// resetting the web page.
        /// </summary>
        private void GoBackToLogin(bool showMfa = false)
        {
            _finishedLoadingTenants = false;
            _hasStartedTask = false;
            _languageCloudService.Logout();
            AccountsLogin.NeedsMfa = false;
            Auth0Login.ResetNavigation();
            // The MFA path keeps the cookies and account selections and asks for an MFA
            // authorization. The normal path clears the cookies and both selections and starts a
            // fresh authorization request.
            if (showMfa)
            {
                Auth0Login.Uri = _authorizationService.GenerateMfaAuthorizationRequest();
            }
            else
            {
                Auth0Login.NeedsClearingCookies = true;
                Auth0Login.Uri = _authorizationService.GenerateAuthorizationRequest();
                AccountsLogin.SelectedAccount = null;
                AccountsLogin.LoggedAccount = null;
            }

            CurrentPage = Auth0Login;
        }

        /// <summary>
        /// A failure to start the browser is logged with the URL and shown to the user with the
        /// given message rather than propagated.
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
                _messageService.ShowInformation(errorMessage,
                    StringResources.FailedToStartVideo_Title);
            }
        }

        private void SetBusyIndicatorWhenStartedNavigating(WebBrowserStartedNavigating hasStartedNavigating)
        {
            // Copies the web page's navigation state into the busy flag shown during sign-in.
            IsLoginInProgress = hasStartedNavigating.HasStartedNavigating;
        }

        /// <summary>
        /// Runs for every authorization code event but acts at most once per sign-in attempt. It
        /// returns early when the tenants are loaded, a task has started, or the code is blank.
        /// </summary>
        private void ShowTenants(ExtractedAuthorizationCodeEvent e)
        {
            if (_finishedLoadingTenants || _hasStartedTask)
                return;
            if (string.IsNullOrWhiteSpace(e.AuthorizationCode))
                return;

            try
            {
                // Exchanges the code, together with the stored code verifier, for an access token,
                // then logs in without showing a dialog before listing the accounts.
                var accessToken = _remoteUserService.GetAccessToken(e.AuthorizationCode,
                    _authorizationService.CodeVerifier);

                var credentialData = new Credential.CredentialData();
                credentialData.SetForAccessTokens(accessToken);
                _languageCloudService.EnsureLoggedIn(new LoginInformation
                {
                    Credential = credentialData,
                    ShowLoginDialog = false
                });

                DisplayAccounts();
            }
            catch (LanguageCloudException ex)
            {
                // Service errors go to the shared handler and then fall through to set
                // _hasStartedTask, so no further code is processed until GoBackToLogin.
                _exceptionHandlingService.HandleException(ex);
            }
            catch (AuthenticationException ex)
            {
                _log.LogError(ex, "Login error");
                // Only the two known not-linked messages close the dialog; any other
                // authentication error is logged, shown, and returns to the web sign-in page.
                if (ex.Message == Constants.Error_LC_Auth_User_Not_Linked_To_OOS)
                {
                    _messageService.ShowInformation(
                        StringResources.LC_Authentication_User_Not_Linked_To_OOS);
                    // Closes the dialog with true through the externally assigned CloseCommand;
                    // execution then continues and sets _hasStartedTask.
                    CloseCommand.Execute(true);
                }
                else if (ex.Message == Constants.Error_LC_Auth_User_Not_Linked_To_Multiple_OOS)
                {
                    _messageService.ShowInformation(
                        StringResources.LC_Authentication_User_Not_Linked_To_Multiple_OOS);
                    CloseCommand.Execute(true);
                }
                else
                {
                    _messageService.ShowInformation(StringResources.LC_UnsuccesfulLogin_ErrorMessage);
                    // Returning here leaves _hasStartedTask false, and GoBackToLogin has cleared
                    // the flags, so a new code from the web page can be handled.
                    GoBackToLogin();
                    return;
                }
            }

            _hasStartedTask = true;
        }
    }
}
