/*
 * Hosts the login view in a dialog window. SetData builds a login view model from the factory,
 * gives it a close command, binds it to LoginView and calls SelectView. The ViewModel property
 * reads that binding back, so Dispose and the Closing and Closed handlers depend on SetData having
 * run first. Closing asks for confirmation while multi-factor validation is pending. Closed
 * finishes pending work, calls LogoutIfNeeded and publishes SubscriptionDialogClosedEvent.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Events;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Dialogs;


namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI;

public partial class LoginDialogWindow : DisplayWindow, IWindow<CloudLoginDialogData>
{
    private readonly IMessageService _messageService;
    private readonly IEventAggregator _eventAggregator;
    private readonly ILoginViewModelFactory _loginViewModelFactory;

    public LoginDialogWindow(IMessageService messageService, IEventAggregator eventAggregator,
        ILoginViewModelFactory loginViewModelFactory, ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        InitializeComponent();
        _messageService = messageService;
        _eventAggregator = eventAggregator;
        _loginViewModelFactory = loginViewModelFactory;
    }

    /// <summary>
    /// Null until SetData binds a view model, or when the DataContext is not an ILoginViewModel.
    /// </summary>
    public ILoginViewModel ViewModel => LoginView?.DataContext as ILoginViewModel;

    public void SetData(CloudLoginDialogData model)
    {
        var closeCommand = new RelayCommand(() =>
        {
            // Pending work is settled with false before closing, and the window result is whether
            // an account ended up logged in.
            ViewModel.AccountsLogin.EnsureWorkIsFinished(false);

            var windowCloseCommand = new WindowCloseCommand(this);
            windowCloseCommand.Execute(ViewModel.AccountsLogin.HasLoggedAccount);
        });

        var vm = _loginViewModelFactory.GetLoginViewModel();
        vm.CloseCommand = closeCommand;
        LoginView.DataContext = vm;
        vm.SelectView();
    }

    protected override void Dispose(bool disposing)
    {
        ViewModel.Dispose();
        LoginView.Dispose();
        base.Dispose(disposing);
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        ViewModel.AccountsLogin.EnsureWorkIsFinished(true);
        ViewModel.AccountsLogin.LogoutIfNeeded();
        _eventAggregator.Publish(new SubscriptionDialogClosedEvent());
    }

    private void WindowClosing(object sender, CancelEventArgs e)
    {
        var closeWindow = true;
        if (ViewModel.AccountsLogin.NeedsMfa)
        {
            closeWindow = _messageService.AskYesNoQuestion(StringResources.LC_MfaValidationRequired,
                              StringResources.LC_LoginWindow_Title) == Buttons.Yes;
        }

        // Any answer but Yes cancels the close; without pending MFA the window always closes.
        e.Cancel = !closeWindow;
    }
}
