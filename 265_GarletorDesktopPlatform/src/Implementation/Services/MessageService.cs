/*
 * Turns the platform's message and question calls into Windows Forms message boxes. Each public
 * overload fills in a default caption, button set and icon, then ends in the private Show that
 * takes an owner. That Show picks the owner window, shows the box through the injected
 * IWinFormsMessageBox between splash-screen events, and maps the pressed button back. The static
 * converters translate Buttons and MessageBoxIcon to and from Windows Forms values, falling back
 * to OK and Information for anything they do not list.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using MessageBoxIcon = Garletor.Platform.Interfaces.UI.MessageBoxIcon;

namespace Garletor.Desktop.Platform.Implementation.Services
{
    /// <summary>
    /// Shows messages and questions in Windows Forms message boxes owned by the main window. The
    /// splash screen is hidden while a message is up and asked for again afterwards, so that it never
    /// covers the message.
    /// </summary>
    public class MessageService : AbstractService, IMessageService
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Every box is shown through this interface; the class never calls MessageBox itself.
        /// </summary>
        private readonly IWinFormsMessageBox _messageBox;

        public MessageService(IEventAggregator eventAggregator, IWinFormsMessageBox messageBox)
        {
            _eventAggregator = eventAggregator;
            _messageBox = messageBox;
        }

        /// <summary>
        /// Overloads without a caption take the title for their kind from StringResources and pass
        /// on to the overload that takes one.
        /// </summary>
        public void ShowInformation(string text) => ShowInformation(text, StringResources.MessageService_InformationTitle);

        public void ShowInformation(string text, string caption) => ShowInformation(text, caption, MessageBoxIcon.Information);

        /// <summary>
        /// The pressed button is dropped: these boxes have only OK, and the information overloads
        /// return nothing.
        /// </summary>
        public void ShowInformation(string text, string caption, MessageBoxIcon icon) => Show(text, caption, Buttons.OK, icon);

        /// <summary>
        /// A given owner is used as it is; a null one falls back to the default owner in Show, like
        /// the overloads without one.
        /// </summary>
        public void ShowInformation(IWin32Window owner, string text) =>
            Show(owner, text, StringResources.MessageService_InformationTitle, Buttons.OK, MessageBoxIcon.Information);

        /// <summary>
        /// Yes/No and Yes/No/Cancel questions keep the information icon; callers compare the result
        /// with Buttons.Yes, Buttons.No or Buttons.Cancel.
        /// </summary>
        public Buttons ShowYesNoInformation(string text) => Show(text, StringResources.MessageService_InformationTitle, Buttons.YesNo, MessageBoxIcon.Information);

        public Buttons ShowYesNoCancelInformation(string text, string caption) => Show(text, caption, Buttons.YesNoCancel, MessageBoxIcon.Information);

        public void ShowError(string text) => ShowError(text, StringResources.MessageService_ErrorTitle);

        /// <summary>
        /// Errors with only OK return nothing; ShowOkCancelError and ShowYesNoError below return
        /// the choice.
        /// </summary>
        public void ShowError(string text, string caption) => Show(text, caption, Buttons.OK, MessageBoxIcon.Error);

        public void ShowError(IWin32Window owner, string text) => Show(owner, text, StringResources.MessageService_ErrorTitle, Buttons.OK, MessageBoxIcon.Error);

        public void ShowError(IWin32Window owner, string text, string caption) => Show(owner, text, caption, Buttons.OK, MessageBoxIcon.Error);

        public Buttons ShowOkCancelError(string text) => Show(text, StringResources.MessageService_ErrorTitle, Buttons.OKCancel, MessageBoxIcon.Error);

        public Buttons ShowYesNoError(string text) => Show(text, StringResources.MessageService_ErrorTitle, Buttons.YesNo, MessageBoxIcon.Error);

        public Buttons ShowWarning(string warning) => ShowWarning(warning, StringResources.MessageService_WarningTitle);

        /// <summary>
        /// Unlike the information and error boxes, a warning with only OK still returns the mapped
        /// result.
        /// </summary>
        public Buttons ShowWarning(string warning, string caption) => Show(warning, caption, Buttons.OK, MessageBoxIcon.Warning);

        /// <summary>
        /// The caller picks the buttons; a set that ToMessageBoxButtons does not list falls back to
        /// a single OK.
        /// </summary>
        public Buttons ShowWarning(string text, string caption, Buttons buttons) => Show(text, caption, buttons, MessageBoxIcon.Warning);

        public Buttons ShowOkCancelWarning(string question) => ShowOkCancelWarning(question, StringResources.MessageService_WarningTitle);

        public Buttons ShowOkCancelWarning(string question, string caption) => Show(question, caption, Buttons.OKCancel, MessageBoxIcon.Warning);

        public Buttons ShowYesNoWarning(string text) => ShowYesNoWarning(text, StringResources.MessageService_WarningTitle);

        public Buttons ShowYesNoWarning(string text, string caption) => Show(text, caption, Buttons.YesNo, MessageBoxIcon.Warning);

        public Buttons ShowYesNoCancelWarning(string text) => ShowYesNoCancelWarning(text, StringResources.MessageService_WarningTitle);

        public Buttons ShowYesNoCancelWarning(string text, string caption) => Show(text, caption, Buttons.YesNoCancel, MessageBoxIcon.Warning);

        public Buttons AskYesNoQuestion(string question) => AskYesNoQuestion(question, StringResources.MessageService_QuestionTitle);

        public Buttons AskYesNoQuestion(string question, string caption) => Show(question, caption, Buttons.YesNo, MessageBoxIcon.Question);

        public Buttons AskYesNoCancelQuestion(string question) => AskYesNoCancelQuestion(question, StringResources.MessageService_QuestionTitle);

        public Buttons AskYesNoCancelQuestion(string question, string caption) => Show(question, caption, Buttons.YesNoCancel, MessageBoxIcon.Question);

        /// <summary>
        /// The general question form, which AskRepeatedQuestion also goes through.
        /// </summary>
        public Buttons AskQuestion(string question, string caption, Buttons buttons) => Show(question, caption, buttons, MessageBoxIcon.Question);

        /// <summary>
        /// A message box has no "don't ask again" check, so the answer is never to be remembered.
        /// </summary>
        public (Buttons selectedButtonPressed, bool isToBeRemembered) AskRepeatedQuestion(string question, string caption, Buttons buttons)
        {
            return (AskQuestion(question, caption, buttons), false);
        }

        /// <summary>
        /// Without an owner argument, Show receives null and looks up the default owner.
        /// </summary>
        private Buttons Show(string text, string caption, Buttons buttons, MessageBoxIcon icon) => Show(null, text, caption, buttons, icon);

        private Buttons Show(IWin32Window owner, string text, string caption, Buttons buttons, MessageBoxIcon icon)
        {
            // Hiding must come before Show because Show blocks until the user closes the box;
            // hiding afterwards would leave the splash screen over the dialog.
            _eventAggregator.Publish(new HideSplashScreenEvent());
            // Falls back to the context window's default owner; if the context, its window or that
            // owner is null, the box is shown with no owner.
            owner = owner ?? Context?.Window?.DefaultOwnerWindow;
            var result = owner != null
                ? _messageBox.Show(owner, text, caption, ToMessageBoxButtons(buttons), ToMessageBoxIcon(icon))
                : _messageBox.Show(text, caption, ToMessageBoxButtons(buttons), ToMessageBoxIcon(icon));
            // ShowSplashScreenEvent follows every box, whatever the splash screen's state was
            // before; what happens then is up to its subscribers.
            _eventAggregator.Publish(new ShowSplashScreenEvent());
            return ToButtons(result);
        }

        private static MessageBoxButtons ToMessageBoxButtons(Buttons buttons)
        {
            // Help is masked off before matching, so YesNo | Help still maps to YesNo and the Help
            // flag gets no button of its own. OK, and any set not listed, gives a single OK
            // button.
            switch (buttons & ~Buttons.Help)
            {
                case Buttons.OKCancel:
                    return MessageBoxButtons.OKCancel;
                case Buttons.YesNo:
                    return MessageBoxButtons.YesNo;
                case Buttons.YesNoCancel:
                    return MessageBoxButtons.YesNoCancel;
                default:
                    return MessageBoxButtons.OK;
            }
        }

        private static System.Windows.Forms.MessageBoxIcon ToMessageBoxIcon(MessageBoxIcon icon)
        {
            // Information, and any icon not listed here, shows the information icon.
            switch (icon)
            {
                case MessageBoxIcon.Question:
                    return System.Windows.Forms.MessageBoxIcon.Question;
                case MessageBoxIcon.Warning:
                    return System.Windows.Forms.MessageBoxIcon.Warning;
                case MessageBoxIcon.Error:
                    return System.Windows.Forms.MessageBoxIcon.Error;
                default:
                    return System.Windows.Forms.MessageBoxIcon.Information;
            }
        }

        private static Buttons ToButtons(DialogResult result)
        {
            // OK and every result not listed, such as Abort, Retry, Ignore or None, come back as
            // Buttons.OK; only Yes, No and Cancel are told apart.
            switch (result)
            {
                case DialogResult.Yes:
                    return Buttons.Yes;
                case DialogResult.No:
                    return Buttons.No;
                case DialogResult.Cancel:
                    return Buttons.Cancel;
                default:
                    return Buttons.OK;
            }
        }
    }
}
