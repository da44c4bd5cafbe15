using System.Windows.Forms;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using MessageBoxIcon = Garletor.Platform.Interfaces.UI.MessageBoxIcon;


namespace Garletor.Platform.UI.Dialogs
{

    public class MessageDialogDisplayer : IMessageDialogDisplayer
    {
        private readonly IDisplayService _displayService;

        /// <remarks>
        /// The <see cref="IApplicationDispatcher"/> object is a work around to avoid the following problems:
        /// <para>
        /// Calls to <see cref="DisplayDialog(string,string,MessageBoxIcon,Buttons)"/> or
        /// <see cref="DisplayRepeatedDialog"/> are made from the main thread and from several
        /// other threads, without the store file lock. One problem when multiple threads ask the user for input,
        /// is that a non-modal (and possibly large, e.g. translation memory) message box will screw up the
        /// main thread's message pump. It may receive mouse messages for example meant for the non-modal
        /// dialog, or for other windows in the studio app.
        /// This then results in access violations (crashes) in other places that cannot handle re-entrancy.
        /// </para>
        /// <para>
        /// To solve this issue the <see cref="IApplicationDispatcher.Invoke"/> method is being used.
        /// This class has no shared state, i.e. two or more concurrent calls to <see cref="IMessageDialogDisplayer.DisplayDialog"/>
        /// and <see cref="IMessageDialogDisplayer.DisplayRepeatedDialog"/> will not conflict with each other.
        /// </para>
        /// </remarks>
        private readonly IApplicationDispatcher _applicationDispatcher;

        public MessageDialogDisplayer(IDisplayService displayService,
            IApplicationDispatcher applicationDispatcher)
        {
            _displayService = displayService;
            _applicationDispatcher = applicationDispatcher;
        }

        public Buttons DisplayDialog(string title,
            string message,
            MessageBoxIcon icon,
            Buttons buttons)
        {
            var result = ShowDialog(title, message, icon, buttons);
            return result.ClickedButton;
        }

        public (Buttons clickedButton, bool dontAskAgain) DisplayRepeatedDialog(string title, string message, MessageBoxIcon icon, Buttons buttons)
        {
            var result = ShowDialog(title, message, icon, buttons, true);
            return (result.ClickedButton, result.DontAskAgain);
        }

        /// <summary>
        /// Returns the same data object the view model wrote into, so ClickedButton and
        /// DontAskAgain hold the user's answer once the modal call returns.
        /// </summary>
        private MessageDialogData ShowDialog(string title, string message, MessageBoxIcon icon, Buttons buttons, bool showDontAskAgainCheck = false)
        {
            var questionDialogData = new MessageDialogData
                                   {
                                       DialogTitle = title,
                                       Question = message,
                                       Buttons = buttons,
                                       Image = icon,
                                       ShouldShowDontAskAgainCheck = showDontAskAgainCheck
            };

            // Already on the UI thread, the dialog is shown directly; invoking the dispatcher from
            // its own thread would gain nothing.
            if (_applicationDispatcher.CheckAccess())
            {
                _displayService.ShowDialog<IWindow<IMessageDialogViewModel>,
                       IMessageDialogViewModel>(
                    new MessageDialogViewModel(questionDialogData));
            }
            else
            {
                // Invoke blocks the calling worker thread until the dialog closes, so every caller
                // receives a filled result.
                _applicationDispatcher.Invoke(() =>
                {
                    // Pending window messages are pumped on the UI thread before the modal dialog
                    // opens.
                    Application.DoEvents();
                    _displayService.ShowDialog<IWindow<IMessageDialogViewModel>,
                        IMessageDialogViewModel>(
                        new MessageDialogViewModel(questionDialogData));
                });
            }

            return questionDialogData;
        }
    }
}
