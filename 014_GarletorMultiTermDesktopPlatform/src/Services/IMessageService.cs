/*
 * Declares the message service's calls. Its overloads add an owner window, a caption, an icon, an
 * exception or buttons to the same kinds of message. A further group of calls stores and reads the
 * answers to optional questions under a settings key.
 */
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Shows messages, errors and questions to the user, over the splash screen while the application starts.
    /// Optional questions and warnings remember the user's answer under a settings key.
    /// </summary>
    public interface IMessageService : IService
    {
        void ShowInformation(String text);

        void ShowInformation(String text, String caption);

        void ShowInformation(String text, String caption, MessageBoxIcon icon);

        /// <summary>
        /// The owner window becomes the parent of the message box, so the box stays above that
        /// window.
        /// </summary>
        void ShowInformation(IWin32Window owner, String text);

        void ShowInformation(IWin32Window owner, String text, String caption);

        /// <summary>
        /// The returned DialogResult is the button the user pressed, such as Yes or No.
        /// </summary>
        DialogResult ShowYesNoInformation(IWin32Window owner, String text);

        DialogResult ShowOkCancelError(IWin32Window owner, String text);

        DialogResult ShowYesNoError(IWin32Window owner, String text);

        DialogResult ShowYesNoCancelError(IWin32Window owner, String text);

        DialogResult ShowYesNoWarning(IWin32Window owner, String text);

        DialogResult ShowYesNoCancelWarning(IWin32Window owner, String text);

        void ShowError(String text);

        void ShowError(IWin32Window owner, String text);

        void ShowError(Exception ex);

        void ShowError(IWin32Window owner, Exception ex);

        void ShowError(Exception ex, String message);

        void ShowError(IWin32Window owner, Exception ex, String message);

        DialogResult AskYesNoQuestion(IWin32Window owner, String question);

        DialogResult AskYesNoCancelQuestion(IWin32Window owner, String question);

        DialogResult ShowOkCancelWarning(IWin32Window owner, String question);

        DialogResult ShowWarning(String warning);

        DialogResult ShowWarning(IWin32Window owner, String warning);

        /// <summary>
        /// With a settings key, the service keeps the answer itself. The overload below, with
        /// dontAskAgain, hands the user's choice back for the caller to keep.
        /// </summary>
        DialogResult ShowOptionalWarning(IWin32Window owner, String warning, String answerSettingKey);

        DialogResult ShowOptionalWarning(IWin32Window owner, String warning, out bool dontAskAgain);

        DialogResult AskOptionalQuestion(IWin32Window owner, String question, Buttons buttons, out bool dontAskAgain);

        DialogResult AskOptionalQuestion(IWin32Window owner, String question, String answerSettingKey, Buttons buttons);

        /// <summary>
        /// This method, GetOptionalQuestionAnswer and SetOptionalQuestionAnswer work with the
        /// answer stored under the same key that the optional overloads take.
        /// </summary>
        bool ShouldAskOptionalQuestion(String answerSettingKey);

        /// <summary>
        /// Returns the chosen answer as a Buttons value, not as a DialogResult.
        /// </summary>
        Buttons AskQuestion(IWin32Window owner, String question, Buttons buttons);

        Buttons AskQuestion(IWin32Window owner, String question, Buttons buttons, String dialogTitle);

        DialogResult GetOptionalQuestionAnswer(String answerSettingKey);

        void SetOptionalQuestionAnswer(String answerSettingKey, DialogResult res);
    }
}
