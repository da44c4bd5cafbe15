/*
 * Shows an exception to the user as one step in a chain of handlers for ExceptionHandlingRequest.
 * Handle passes the request's exception, display info, message and owner window to Display, then
 * hands the request on through base.Handle. Display chooses between a plain message box and the
 * full exception dialog. The full dialog hides the splash screen through the event aggregator and
 * publishes it again afterwards, and is moved to the UI thread through the application dispatcher
 * when called from another thread.
 */
using System;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.ExceptionHandling;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Implementation.Services.ExceptionHandling
{
    internal class DisplayExceptionHandler : Handler<ExceptionHandlingRequest>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly IDisplayService _displayService;
        private readonly ILogger<DisplayExceptionHandler> _logger;
        private readonly IApplicationDispatcher _applicationDispatcher;

        public DisplayExceptionHandler(IEventAggregator eventAggregator,
                                       IMessageService messageService,
                                       IDisplayService displayService,
                                       ILogger<DisplayExceptionHandler> logger,
                                       IApplicationDispatcher applicationDispatcher)
        {
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _displayService = displayService;
            _logger = logger;
            _applicationDispatcher = applicationDispatcher;
        }

        /// <summary>
        /// Failures while displaying are only logged as warnings, so base.Handle is still called
        /// when no dialog could be shown.
        /// </summary>
        public override void Handle(ExceptionHandlingRequest handlingRequest)
        {
            try
            {
                if (handlingRequest == null)
                {
                    _logger.LogError("Display handling request is null!");
                }
                else
                {
                    Display(handlingRequest.Exception, handlingRequest.Info, handlingRequest.DedicatedMessage, handlingRequest.Owner);
                }
            }
            catch (Exception exception)
            {
                _logger.LogWarning(exception, "Unable to display exception dialog");
            }

            base.Handle(handlingRequest);
        }

        private void Display(Exception ex, ExceptionDisplayInfo info, string exceptionDialogMessage, System.Windows.Forms.IWin32Window owner)
        {
            // The short message path is taken when there is no exception or details are turned
            // off. A null info makes the comparison null rather than false, so an exception with
            // null info goes to the dialog. For example, ex null with info null shows an error
            // box, while ex set with info null shows the full dialog.
            if (ex == null || info?.ShowExceptionDetails == false)
            {
                if (info != null)
                {
                    // DisplayMessageType.None shows nothing, and the other values pick the box
                    // style. The warning box is shown without the owner window.
                    switch (info.DisplayMessageType)
                    {
                        case DisplayMessageType.None:
                            break;
                        case DisplayMessageType.Error:
                            ShowError(owner, exceptionDialogMessage);
                            break;
                        case DisplayMessageType.Warning:
                            _messageService.ShowWarning(exceptionDialogMessage);
                            break;
                        case DisplayMessageType.Information:
                            ShowInformation(owner, exceptionDialogMessage);
                            break;
                    }
                }
                else
                {
                    // Without display info the message is shown as an error.
                    ShowError(owner, exceptionDialogMessage);
                }
            }
            else
            {
                // The splash screen is hidden before the dialog and published again after
                // ShowDialog returns, on whichever thread shows the dialog.
                HideSplashScreen();

                var data = new ExceptionDialogData { Message = exceptionDialogMessage, Exception = ex };

                // If not on UI thread, dispatch the dialog to the UI thread
                if (!_applicationDispatcher.CheckAccess())
                {
                    // When dispatched, the dialog opens asynchronously, so the splash screen is
                    // published again on the UI thread once the dialog has closed.
                    _applicationDispatcher.BeginInvoke(() =>
                    {
                        _displayService.ShowDialog<IWindow<ExceptionDialogData>, ExceptionDialogData>(data);
                        ShowSplashScreen();
                    });
                }
                else
                {
                    _displayService.ShowDialog<IWindow<ExceptionDialogData>, ExceptionDialogData>(data);
                    ShowSplashScreen();
                }
            }
        }

        /// <summary>
        /// Uses the owner-parented overload only when an owner was given; a null owner falls back
        /// to the overload without one.
        /// </summary>
        private void ShowError(System.Windows.Forms.IWin32Window owner, string message)
        {
            if (owner != null)
            {
                _messageService.ShowError(owner, message);
            }
            else
            {
                _messageService.ShowError(message);
            }
        }

        /// <summary>
        /// Same owner choice as ShowError, for information boxes.
        /// </summary>
        private void ShowInformation(System.Windows.Forms.IWin32Window owner, string message)
        {
            if (owner != null)
            {
                _messageService.ShowInformation(owner, message);
            }
            else
            {
                _messageService.ShowInformation(message);
            }
        }

        private void HideSplashScreen()
        {
            _eventAggregator.Publish(new HideSplashScreenEvent());
        }

        private void ShowSplashScreen()
        {
            _eventAggregator.Publish(new ShowSplashScreenEvent());
        }
    }
}
