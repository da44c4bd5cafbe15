/*
 * Drives the cloud sign-in window. It starts on a browser authorization page, exchanges the
 * returned authorization code for tokens, then shows the account list and lets the user sign out
 * or redo extra authentication. SelectViewAsync picks the first page: a valid stored credential
 * goes straight to the accounts, otherwise the browser page is shown. Aggregator events drive the
 * rest: an extracted code triggers the token exchange and DisplayAccountsAsync, and a navigation
 * event toggles the busy flag. Two guard flags stop a code from being handled twice,
 * GoBackToLoginAsync resets them, and Dispose ends the subscriptions and disposes the accounts
 * page.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
  internal class CloudLoginWindowViewModel : Garletor.Desktop.Platform.MVVM.ValidationViewModelBase, ILoginViewModel, System.IDisposable
  {
    /// <summary>
    /// Set once tenants are shown. While it is true, ShowTenantsAsync ignores further authorization
    /// code events until GoBackToLoginAsync clears it.
    /// </summary>
    private bool _finishedLoadingTenants;

    /// <summary>
    /// Set after a code-handling attempt completes or one of its caught exceptions is handled. It
    /// also blocks later code events until it is reset.
    /// </summary>
    private bool _hasStartedTask;

    private readonly ILanguageCloudService _languageCloudService;

    private readonly IApiClientBuilder _apiClientBuilder;

    private readonly IApiContext _apiContext;

    private readonly Garletor.Platform.Interfaces.Threading.IJoinableTaskFactory _joinableTaskFactory;

    /// <summary>
    /// Subscription tokens. Disposing them in Dispose stops event delivery to this instance.
    /// </summary>
    private System.IDisposable _extractAuthorizationCodeEvent;

    private System.IDisposable _webBrowserStartedNavigatingEvent;

    private readonly Garletor.Desktop.Platform.Services.IMessageService _messageService;

    private readonly Garletor.Desktop.Platform.Services.IExceptionHandlingService _exceptionHandlingService;

    private readonly Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services.IAuthorizationService _authorizationService;

    private readonly IUrlsConfig _urlsConfig;

    private readonly Garletor.Desktop.Platform.Services.IProcessStarter _processStarter;

    private readonly ILanguageCloudUriHelper _uriHelper;

    private readonly Garletor.Desktop.Platform.Implementation.Notifications.Interfaces.INotificationShower _notificationShower;

    private readonly Garletor.Desktop.Platform.INetworkConnectivity _connectivity;

    private readonly Microsoft.Extensions.Logging.ILogger<CloudLoginWindowViewModel> _log;

    public CloudLoginWindowViewModel(Garletor.Desktop.Platform.Services.IEventAggregator eventAggregator, ILanguageCloudService languageCloudService, IApiClientBuilder apiClientBuilder, IApiContext apiContext, Garletor.Platform.Interfaces.Threading.IJoinableTaskFactory joinableTaskFactory, Garletor.Platform.Interfaces.Threading.ITaskWaiter taskWaiter, Garletor.Desktop.Platform.INetworkConnectivity connectivity, Garletor.Desktop.Platform.Services.IMessageService messageService, Garletor.Desktop.Platform.Services.IExceptionHandlingService errorHandlingService, Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services.IAuthorizationService authorizationService, IUrlsConfig urlsConfig, Garletor.Desktop.Platform.Services.IProcessStarter processStarter, Microsoft.Extensions.Logging.ILoggerFactory loggerFactory, Garletor.Desktop.Platform.Services.IHelpService helpService, ILanguageCloudUriHelper uriHelper, Garletor.Desktop.Platform.Implementation.Notifications.Interfaces.INotificationShower notificationShower)
    {
      _messageService = messageService;
      _exceptionHandlingService = errorHandlingService;
      _languageCloudService = languageCloudService;
      _apiClientBuilder = apiClientBuilder;
      _apiContext = apiContext;
      _joinableTaskFactory = joinableTaskFactory;
      _authorizationService = authorizationService;
      _urlsConfig = urlsConfig;
      _processStarter = processStarter;
      _uriHelper = uriHelper;
      _notificationShower = notificationShower;
      _connectivity = connectivity;
      _log = loggerFactory.CreateLogger<CloudLoginWindowViewModel>();

      var commandSignOut = new Garletor.Platform.UI.Command.RelayCommand(CommandSignOutExecute);
      var commandExtraAuth = new Garletor.Platform.UI.Command.RelayCommand(CommandExtraAuthExecute);
      // Help opens the context topic keyed by the fixed string shown.
      CommandHelp = new Garletor.Platform.UI.Command.RelayCommand(() => helpService.ShowContextHelp("Subscription_Licensing"));
      CommandHavingTroubleSigningIn = new Garletor.Platform.UI.Command.RelayCommand(CommandHavingTroubleSigningInExecute);
      CommandViewUserAccount = new Garletor.Platform.UI.Command.RelayCommand(CommandViewUserAccountExecute);

      // The authorization request is generated here, so the browser page already has a URI before
      // any page is shown. GoBackToLoginAsync replaces it later.
      Auth0Login = new LoginAuth0ViewModel(eventAggregator, _connectivity)
      {
        Uri = _authorizationService.GenerateAuthorizationRequest()
      };
      // The accounts page receives its sign-out and extra-authentication commands from this class,
      // so those buttons call back into GoBackToLoginAsync here.
      AccountsLogin = new LoginAccountViewModel(
        _languageCloudService,
        new Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure.AccountsLoginCommandAggregator
        {
          CommandSignOut = commandSignOut,
          CommandExtraAuth = commandExtraAuth
        },
        _messageService,
        _exceptionHandlingService,
        _connectivity,
        _joinableTaskFactory,
        taskWaiter,
        loggerFactory.CreateLogger<LoginAccountViewModel>());
      UnsuccesfulLogin = new UnsuccessfulLoginViewModel();

      // Both tokens are kept so Dispose can end the subscriptions. The handlers are ShowTenants
      // and the busy indicator update.
      _extractAuthorizationCodeEvent = eventAggregator
        .GetEvent<Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers.ExtractedAuthorizationCodeEvent>()
        .Subscribe(ShowTenants);
      _webBrowserStartedNavigatingEvent = eventAggregator
        .GetEvent<Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers.WebBrowserStartedNavigating>()
        .Subscribe(SetBusyIndicatorWhenStartedNavigating);
    }

    public LoginAuth0ViewModel Auth0Login { get; set; }

    public LoginAccountViewModel AccountsLogin { get; set; }

    public UnsuccessfulLoginViewModel UnsuccesfulLogin { get; set; }

    /// <summary>
    /// The page on screen, always one of the three child view models assigned in this class.
    /// </summary>
    public Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure.IAuthenticationViewModel CurrentPage
    {
      get => Get<Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure.IAuthenticationViewModel>("CurrentPage");
      set => Set("CurrentPage", value);
    }

    /// <summary>
    /// Busy flag for the view. Browser navigation events set it, and DisplayAccountsAsync clears it
    /// once accounts are loaded.
    /// </summary>
    public bool IsLoginInProgress
    {
      get => Get<bool>("IsLoginInProgress");
      set => Set("IsLoginInProgress", value);
    }

    public System.Windows.Input.ICommand CommandHavingTroubleSigningIn { get; }

    public System.Windows.Input.ICommand CommandHelp { get; }

    public System.Windows.Input.ICommand CommandViewUserAccount { get; }

    /// <summary>
    /// Has a public setter and no value assigned here. ShowTenantsAsync executes it with true to
    /// close the window after two specific authentication errors.
    /// </summary>
    public System.Windows.Input.ICommand CommandClose { get; set; }

    /// <summary>
    /// Order matters here. InitializeAccounts must run before ComputeDisplayMode, because that
    /// method reads HasNoAccounts. When no account is logged yet, the selected account is made the
    /// working account and its background work is awaited. This way LoginFailed reflects that work
    /// before NavigateToNextPageAsync reads it.
    /// </summary>
    private async System.Threading.Tasks.Task ShowAccountSelectionAsync()
    {
      AccountsLogin.InitializeAccounts();
      AccountsLogin.DisplayMode = ComputeDisplayMode();
      if (!AccountsLogin.HasLoggedAccount)
      {
        AccountsLogin.CommandSetWorkingAccount.Execute(null);
        await AccountsLogin.EnsureWorkIsFinishedAsync(false);
      }

      AccountsLogin.UpdateFields();
      await NavigateToNextPageAsync();
    }

    /// <summary>
    /// Nulling the fields makes a repeated call skip the subscriptions, but the accounts page is
    /// disposed on every call.
    /// </summary>
    public void Dispose()
    {
      _extractAuthorizationCodeEvent?.Dispose();
      _webBrowserStartedNavigatingEvent?.Dispose();
      _extractAuthorizationCodeEvent = null;
      _webBrowserStartedNavigatingEvent = null;
      AccountsLogin.Dispose();
    }

    /// <summary>
    /// A valid stored credential skips the browser. Otherwise cookie clearing is flagged on the
    /// browser page before it becomes current.
    /// </summary>
    public async System.Threading.Tasks.Task SelectViewAsync()
    {
      if (_languageCloudService.IsCredentialValid())
      {
        await DisplayAccountsAsync();
      }
      else
      {
        Auth0Login.NeedsClearingCookies = true;
        CurrentPage = Auth0Login;
      }
    }

    /// <summary>
    /// Offline takes priority: offline with zero accounts yields WorkOffline, not NoAccount. Any
    /// other status chooses by HasNoAccounts, which InitializeAccounts must have set first.
    /// </summary>
    private Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay.AccountDisplayMode ComputeDisplayMode()
    {
      if (_connectivity.Status == Garletor.Desktop.Platform.ConnectivityStatus.Offline)
      {
        return Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay.AccountDisplayMode.WorkOffline;
      }

      return AccountsLogin.HasNoAccounts
        ? Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay.AccountDisplayMode.NoAccount
        : Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay.AccountDisplayMode.AccountSelection;
    }

    /// <summary>
    /// After a failed working-account switch, the user is logged out as a plain sign-out and then
    /// the unsuccessful page is shown. The order matters because GoBackToLoginAsync sets
    /// CurrentPage to the browser page, and the next line overrides it.
    /// </summary>
    private async System.Threading.Tasks.Task NavigateToNextPageAsync()
    {
      if (AccountsLogin.LoginFailed)
      {
        await GoBackToLoginAsync(false);
        CurrentPage = UnsuccesfulLogin;
      }
      else
      {
        CurrentPage = AccountsLogin;
      }
    }

    /// <summary>
    /// Loads the service's accounts into the accounts page and preselects the one matching the
    /// stored tenant id. The no-account notification fires only when online and the list is null or
    /// empty. Offline, an empty list simply leads to WorkOffline mode.
    /// </summary>
    private async System.Threading.Tasks.Task DisplayAccountsAsync()
    {
      var accounts = _languageCloudService.Accounts;
      if (_connectivity.Status == Garletor.Desktop.Platform.ConnectivityStatus.Online && (accounts == null || !accounts.Any()))
      {
        SendNoAccountNotification();
      }

      IsLoginInProgress = false;
      // Copies the enumeration into the list the page binds to. A null stays null, and
      // InitializeAccounts treats that as no accounts.
      AccountsLogin.Accounts = accounts?.ToList();
      var selectedTenantId = _apiContext.SelectedTenantId;
      if (!string.IsNullOrEmpty(selectedTenantId))
      {
        // SingleOrDefault gives null when no account matches, so no account is logged. Two
        // accounts with that id make it throw.
        AccountsLogin.LoggedAccount = accounts?.SingleOrDefault(account => account.Id == selectedTenantId);
      }

      await ShowAccountSelectionAsync();
      // Marks tenants as loaded so later authorization code events are ignored.
      _finishedLoadingTenants = true;
      IsLoginInProgress = false;
    }

    /// <summary>
    /// Shows a notification whose link opens the localized dashboard page. The same group id is
    /// passed to the clear action and to Show.
    /// </summary>
    private void SendNoAccountNotification()
    {
      var notificationId = Guid.NewGuid();
      var openLinkCommand = new Garletor.Desktop.Platform.Implementation.Services.Updater.OpenLinkCommand(_uriHelper.GetLocalizedWebpage("dashboard"))
      {
        CommandData = new Garletor.Desktop.Platform.Implementation.Notifications.Commands.NotificationCommandData
        {
          CommandText = StringResources.LC_Notification_NoAccount_CreateAccount
        }
      };

      _notificationShower.Create(StringResources.LC_Notification_NoAccountTitle, notificationId)
        .WithAlwaysVisibleDetails(new System.Collections.Generic.List<string> { StringResources.LC_Notification_NoAccountDetails + Environment.NewLine })
        .WithLinkAction(openLinkCommand)
        .WithClearAction(Constants.LC_Notification_NoAccountGroupId)
        .Show(Constants.LC_Notification_NoAccountGroupId, StringResources.LC_Notification_NoAccountGroup);
    }

    private void CommandHavingTroubleSigningInExecute()
    {
      ProcessStart(_urlsConfig.HavingTroubleSigningInUrl.Url, StringResources.FailedToOpenWebPage);
    }

    /// <summary>
    /// This try also covers failures while building the localized URL, which ProcessStart's own
    /// catch does not reach.
    /// </summary>
    private void CommandViewUserAccountExecute()
    {
      try
      {
        var url = _uriHelper.GetLocalizedWebpage("dashboard");
        ProcessStart(url, StringResources.FailedToOpenWebPage);
      }
      catch (Exception ex)
      {
        _log.LogError(ex, "Error opening account portal");
        _messageService.ShowInformation(StringResources.FailedToOpenWebPage);
      }
    }

    /// <summary>
    /// Full sign-out: false makes GoBackToLoginAsync log out and clear both account selections.
    /// </summary>
    private void CommandSignOutExecute()
    {
      _joinableTaskFactory.Run(async () => await GoBackToLoginAsync(false));
    }

    /// <summary>
    /// Extra authentication keeps the session and only swaps the browser URI for the request
    /// matching the extra authentication the service reports.
    /// </summary>
    private void CommandExtraAuthExecute()
    {
      _joinableTaskFactory.Run(async () => await GoBackToLoginAsync(true));
    }

    /// <summary>
    /// Resets both guard flags so the next authorization code is processed. With doExtraAuth false,
    /// the service logs out, cookies are flagged for clearing and both selections are cleared. With
    /// true, the session is kept and the URI depends on the kind of extra authentication: Idp, for
    /// example, builds a federated request from the selected account's IdP connection id. Either
    /// way the browser page becomes current.
    /// </summary>
    private async System.Threading.Tasks.Task GoBackToLoginAsync(bool doExtraAuth)
    {
      _finishedLoadingTenants = false;
      _hasStartedTask = false;
      if (!doExtraAuth)
      {
        await _languageCloudService.LogoutAsync();
      }

      AccountsLogin.IsPartialLogin = false;
      Auth0Login.ResetNavigation();
      if (doExtraAuth)
      {
        switch (_languageCloudService.NeedsExtraAuth())
        {
          case ExtraAuth.Mfa:
            Auth0Login.Uri = _authorizationService.GenerateMfaAuthorizationRequest();
            break;
          case ExtraAuth.Idp:
            // Requires a selected account on the accounts page.
            Auth0Login.Uri = _authorizationService.GenerateFederatedAuthorizationRequest(AccountsLogin.SelectedAccount.IdpConnectionId);
            break;
          // None, or any other value, falls back to a plain authorization request.
          default:
            Auth0Login.Uri = _authorizationService.GenerateAuthorizationRequest();
            break;
        }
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
    /// Opens the URL in the browser. On failure it logs the error and shows errorMessage under the
    /// connectivity caption instead of throwing.
    /// </summary>
    private void ProcessStart(string url, string errorMessage)
    {
      try
      {
        _processStarter.StartBrowser(url);
      }
      catch (Exception ex)
      {
        _log.LogError(ex, "Error opening URL: " + url);
        _messageService.ShowInformation(errorMessage, StringResources.Connectivity);
      }
    }

    private void SetBusyIndicatorWhenStartedNavigating(Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers.WebBrowserStartedNavigating hasStartedNavigating)
    {
      IsLoginInProgress = hasStartedNavigating.HasStartedNavigating;
    }

    /// <summary>
    /// The event handler is synchronous, so the async work is run through the joinable task
    /// factory.
    /// </summary>
    private void ShowTenants(Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers.ExtractedAuthorizationCodeEvent e)
    {
      _joinableTaskFactory.Run(async () => await ShowTenantsAsync(e));
    }

    /// <summary>
    /// Returns early when tenants are already loaded, an attempt already ran, or the code is null,
    /// empty or whitespace. Otherwise it requests an access token with the code, the authorization
    /// service's CodeVerifier and the context's client id. It then wraps the response in credential
    /// data, logs the service in with no login dialog, and displays the accounts.
    /// </summary>
    private async System.Threading.Tasks.Task ShowTenantsAsync(Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers.ExtractedAuthorizationCodeEvent e)
    {
      if (_finishedLoadingTenants || _hasStartedTask)
      {
        return;
      }

      if (string.IsNullOrWhiteSpace(e.AuthorizationCode))
      {
        return;
      }

      try
      {
        // The client targets the Auth0 URL from the API context.
        var authenticationClient = _apiClientBuilder.CreateConfigurator()
          .WithBaseUrl(_apiContext.UrlAuth0)
          .WithCal(false)
          .GetClient<Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.IAuthenticationClient, Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.AuthenticationClient>();
        var accessTokenResponse = await authenticationClient.GetAccessTokenAsync(e.AuthorizationCode, _authorizationService.CodeVerifier, "https://www.garletor.example/", _apiContext.ClientId);
        var credential = new Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential.CredentialData();
        credential.SetForAccessTokens(accessTokenResponse);
        _languageCloudService.EnsureLoggedIn(new Garletor.BestMatchServiceStudioIntegration.Common.Utils.LoginInformation
        {
          Credential = credential,
          ShowLoginDialog = false
        });
        await DisplayAccountsAsync();
      }
      catch (Garletor.BestMatchServiceStudioIntegration.Common.Exceptions.LanguageCloudException ex)
      {
        _exceptionHandlingService.HandleException(ex);
      }
      catch (System.Security.Authentication.AuthenticationException ex)
      {
        _log.LogError(ex, "Login error");
        if (ex.Message == Constants.Error_LC_Auth_User_Not_Linked_To_OOS)
        {
          _messageService.ShowInformation(StringResources.LC_Authentication_User_Not_Linked_To_OOS);
          CommandClose.Execute(true);
        }
        else if (ex.Message == Constants.Error_LC_Auth_User_Not_Linked_To_Multiple_OOS)
        {
          _messageService.ShowInformation(StringResources.LC_Authentication_User_Not_Linked_To_Multiple_OOS);
          CommandClose.Execute(true);
        }
      }

      // Reached after success or a handled exception, so a repeated event is ignored. An exception
      // of any other type propagates and leaves the flag false.
      _hasStartedTask = true;
    }

    public async System.Threading.Tasks.Task<bool> IsIpRestrictedAsync()
    {
      return await _languageCloudService.IsIpRestrictedAsync();
    }
  }
}
