/*
 * Backs the account selection page: it holds the account list and the selected and logged account,
 * and switches the service's working account in the background. InitializeAccounts picks the
 * selection. CommandSetWorkingAccount starts a task registered with the task waiter, and
 * EnsureWorkIsFinishedAsync awaits it. On failure the error handler sets LoginFailed for the
 * window view model to read. After each switch, UpdateLoggedAccount matches the service's tenant
 * id against the list and UpdateFields refreshes the user name and region.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views
{
  public class LoginAccountViewModel : Garletor.Desktop.Platform.MVVM.ValidationViewModelBase, Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure.IAuthenticationViewModel, System.IDisposable
  {
    /// <summary>
    /// One source for the lifetime of the view model. Once cancelled, every later switch receives
    /// an already cancelled token.
    /// </summary>
    private readonly System.Threading.CancellationTokenSource _cancellationTokenSource;

    private readonly Garletor.Desktop.Platform.Services.IExceptionHandlingService _exceptionHandlingService;

    private readonly Garletor.Platform.Interfaces.Threading.IJoinableTaskFactory _joinableTaskFactory;

    private readonly ILanguageCloudService _languageCloudService;

    private readonly Garletor.Desktop.Platform.Services.IMessageService _messageService;

    private readonly Garletor.Desktop.Platform.INetworkConnectivity _networkConnectivity;

    private readonly Garletor.Platform.Interfaces.Threading.ITaskWaiter _taskWaiter;

    private readonly Microsoft.Extensions.Logging.ILogger<LoginAccountViewModel> _log;

    public LoginAccountViewModel(ILanguageCloudService identityService, Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure.AccountsLoginCommandAggregator commands, Garletor.Desktop.Platform.Services.IMessageService messageService, Garletor.Desktop.Platform.Services.IExceptionHandlingService exceptionHandlingService, Garletor.Desktop.Platform.INetworkConnectivity networkConnectivity, Garletor.Platform.Interfaces.Threading.IJoinableTaskFactory joinableTaskFactory, Garletor.Platform.Interfaces.Threading.ITaskWaiter taskWaiter, Microsoft.Extensions.Logging.ILogger<LoginAccountViewModel> log)
    {
      _languageCloudService = identityService;
      _messageService = messageService;
      _exceptionHandlingService = exceptionHandlingService;
      _networkConnectivity = networkConnectivity;
      _joinableTaskFactory = joinableTaskFactory;
      _taskWaiter = taskWaiter;
      _log = log;
      _cancellationTokenSource = new System.Threading.CancellationTokenSource();
      CommandExtraAuth = commands.CommandExtraAuth;
      CommandSignOut = commands.CommandSignOut;
      CommandSetWorkingAccount = new Garletor.Platform.UI.Command.RelayCommand(CommandSetWorkingAccountExecute);
      HasNoAccounts = false;
    }

    public System.Collections.Generic.IList<IAccount> Accounts
    {
      get => Get<System.Collections.Generic.IList<IAccount>>("Accounts");
      set => Set("Accounts", value);
    }

    public System.Windows.Input.ICommand CommandExtraAuth { get; set; }

    public System.Windows.Input.ICommand CommandSetWorkingAccount { get; }

    public System.Windows.Input.ICommand CommandSignOut { get; set; }

    public Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountDisplay.AccountDisplayMode DisplayMode { get; set; }

    public bool HasLoggedAccount => LoggedAccount != null;

    /// <summary>
    /// Only InitializeAccounts sets it, resetting it to false at the start of each call.
    /// </summary>
    public bool HasNoAccounts { get; private set; }

    public bool IsDataRetrievalInProgress
    {
      get => Get<bool>("IsDataRetrievalInProgress");
      set => Set("IsDataRetrievalInProgress", value);
    }

    /// <summary>
    /// The extra-authentication controls show only while a partial login is pending and no
    /// retrieval is running. The attributes tie this property to the two it reads.
    /// </summary>
    [Garletor.Desktop.Platform.MVVM.ViewModelBase.DependsUponAttribute("IsPartialLogin")]
    [Garletor.Desktop.Platform.MVVM.ViewModelBase.DependsUponAttribute("IsDataRetrievalInProgress")]
    public bool IsAuthVisible => IsPartialLogin && !IsDataRetrievalInProgress;

    public IAccount LoggedAccount
    {
      get => Get<IAccount>("LoggedAccount");
      set => Set("LoggedAccount", value);
    }

    [Garletor.Desktop.Platform.MVVM.ViewModelBase.DependsUponAttribute("LoggedAccount")]
    public System.Drawing.Image AccountPicture => Garletor.BestMatchServiceStudioIntegration.Common.Account.Icon.AccountIcon.GetImage(LoggedAccount?.Name ?? string.Empty, 64);

    /// <summary>
    /// Set to true by the error handler and never reset in this class.
    /// </summary>
    public bool LoginFailed { get; private set; }

    public bool IsPartialLogin
    {
      get => Get<bool>("IsPartialLogin");
      set => Set("IsPartialLogin", value);
    }

    public IAccount SelectedAccount
    {
      get => Get<IAccount>("SelectedAccount");
      set => Set("SelectedAccount", value);
    }

    public string Username
    {
      get => Get<string>("Username");
      set => Set(name: "Username", value: value);
    }

    public string Region
    {
      get => Get<string>("Region");
      set => Set(name: "Region", value: value);
    }

    /// <summary>
    /// The task the waiter returned when the latest switch was registered.
    /// </summary>
    internal System.Threading.Tasks.Task ErrorHandlingWorker { get; private set; }

    public void Dispose()
    {
      _cancellationTokenSource.Dispose();
    }

    /// <summary>
    /// Cancels running switches only when asked, then waits for every task the waiter tracks. Any
    /// exception from the wait is swallowed, so callers continue even after a failed switch.
    /// </summary>
    public async System.Threading.Tasks.Task EnsureWorkIsFinishedAsync(bool isCancelRequested)
    {
      if (isCancelRequested)
      {
        _cancellationTokenSource.Cancel();
      }

      try
      {
        await _taskWaiter.WaitForTasksAsync();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Selects the logged account if it appears in the list by id, otherwise the first account. For
    /// example, with the list [A, B], a logged B selects B, and a logged C selects A. An empty list
    /// leaves SelectedAccount unchanged.
    /// </summary>
    public void InitializeAccounts()
    {
      HasNoAccounts = false;
      // With no accounts in the list there is nothing to select, whether or not an account is logged.
      if (Accounts == null || Accounts.Count == 0)
      {
        HasNoAccounts = true;
        return;
      }

      var selectedAccount = Accounts[0];
      if (LoggedAccount != null)
      {
        var loggedAccount = Accounts.FirstOrDefault(account => account.Id == LoggedAccount.Id);
        if (loggedAccount != null)
        {
          selectedAccount = loggedAccount;
        }
      }

      SelectedAccount = selectedAccount;
    }

    /// <summary>
    /// Logs out only a partial login; a complete login is kept.
    /// </summary>
    public async System.Threading.Tasks.Task LogoutIfNeededAsync()
    {
      if (IsPartialLogin)
      {
        await _languageCloudService.LogoutAsync();
      }
    }

    /// <summary>
    /// Returns when the chosen account already matches the service's working account by id,
    /// including when both are null. Offline, or with nothing selected, it does nothing. Otherwise
    /// the task is created unstarted, so it can be registered with the waiter along with its error
    /// handler before it runs.
    /// </summary>
    private void CommandSetWorkingAccountExecute()
    {
      if (_languageCloudService.SelectedAccount?.Id == SelectedAccount?.Id)
      {
        return;
      }

      if (SelectedAccount != null && _networkConnectivity.Status == Garletor.Desktop.Platform.ConnectivityStatus.Online)
      {
        _log.LogInformation("SetWorkingAccount: " + SelectedAccount.DecodedName + " - " + SelectedAccount.Id);
        var setWorkingAccountTask = new System.Threading.Tasks.Task(() => _joinableTaskFactory.Run(SetWorkingAccountAsync));
        ErrorHandlingWorker = _taskWaiter.UpdateWaitList(setWorkingAccountTask, SetWorkingAccountErrorHandler);
        setWorkingAccountTask.Start();
      }
    }

    /// <summary>
    /// The finally block refreshes the logged account and fields and clears the busy flag even when
    /// SetAccountAsync throws or is cancelled, and the exception still leaves the task.
    /// IsPartialLogin becomes true for any extra-authentication result other than None.
    /// </summary>
    private async System.Threading.Tasks.Task SetWorkingAccountAsync()
    {
      try
      {
        IsDataRetrievalInProgress = true;
        await _languageCloudService.SetAccountAsync(SelectedAccount, _cancellationTokenSource.Token);
        IsPartialLogin = _languageCloudService.NeedsExtraAuth() != ExtraAuth.None;
      }
      finally
      {
        UpdateLoggedAccount();
        UpdateFields();
        IsDataRetrievalInProgress = false;
      }
    }

    /// <summary>
    /// Maps the selected account's region code to a region name from the API context. A missing
    /// code, a null or empty region list, or no match each logs a warning and returns an empty
    /// string.
    /// </summary>
    private string ComputeAccountRegion()
    {
      if (SelectedAccount?.RegionCode == null)
      {
        _log.LogWarning("Account region code missing");
        return string.Empty;
      }

      var regions = _languageCloudService?.ApiContext?.Regions;
      if (regions == null || !regions.Any())
      {
        _log.LogWarning("No regions available");
        return string.Empty;
      }

      var region = regions.FirstOrDefault(r => r.RegionCode.Equals(SelectedAccount.RegionCode));
      if (region == null)
      {
        _log.LogWarning("Region Id not found");
        return string.Empty;
      }

      return region.Name;
    }

    /// <summary>
    /// Passes the task's inner exception to the handler. With no task or no exception, null is
    /// passed.
    /// </summary>
    private void SetWorkingAccountErrorHandler(System.Threading.Tasks.Task setWorkingAccountTask)
    {
      LoginFailed = true;
      var exception = setWorkingAccountTask?.Exception?.InnerException;
      _exceptionHandlingService.HandleException(exception, StringResources.LC_UnsuccesfulLogin_ErrorMessage);
    }

    /// <summary>
    /// Matches accounts by the service's selected tenant id. No match clears LoggedAccount, and two
    /// or more matches show a duplicate-id error and leave LoggedAccount unchanged.
    /// </summary>
    private void UpdateLoggedAccount()
    {
      var matchingAccounts = Accounts?.Where(account => account.Id == _languageCloudService.ApiContext.SelectedTenantId);
      if (matchingAccounts == null || !matchingAccounts.Any())
      {
        LoggedAccount = null;
        return;
      }

      if (matchingAccounts.Count() > 1)
      {
        _messageService.ShowError(StringResources.LC_LoginMessages_DuplicateAccountIds, StringResources.LC_LoginWindow_Title);
        return;
      }

      LoggedAccount = matchingAccounts.First();
    }

    /// <summary>
    /// Also called by the window view model after account selection, and after every switch from
    /// the finally block.
    /// </summary>
    public void UpdateFields()
    {
      Username = _languageCloudService.UserName;
      Region = ComputeAccountRegion();
    }
  }
}
