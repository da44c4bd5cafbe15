using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Shows messages and questions to the user, owned by the application's main window; the
    /// questions return the button the user chose.
    /// </summary>
    public interface IMessageService : IService
    {
        Buttons AskQuestion(string question, string caption, Buttons buttons);

        (Buttons selectedButtonPressed, bool isToBeRemembered) AskRepeatedQuestion(string question, string caption, Buttons buttons);

        Buttons AskYesNoCancelQuestion(string question);

        Buttons AskYesNoCancelQuestion(string question, string caption);

        Buttons AskYesNoQuestion(string question);

        Buttons AskYesNoQuestion(string question, string caption);

        void ShowError(string text);

        void ShowError(string text, string caption);

        /// <summary>
        /// Shows the error owned by <paramref name="owner"/> (a dialog that is open), or by the main window if null.
        /// </summary>
        void ShowError(System.Windows.Forms.IWin32Window owner, string text);

        void ShowError(System.Windows.Forms.IWin32Window owner, string text, string caption);

        void ShowInformation(string text);

        void ShowInformation(string text, string caption);

        void ShowInformation(string text, string caption, MessageBoxIcon icon);

        void ShowInformation(System.Windows.Forms.IWin32Window owner, string text);

        Buttons ShowOkCancelError(string text);

        Buttons ShowOkCancelWarning(string question);

        Buttons ShowOkCancelWarning(string question, string caption);

        Buttons ShowWarning(string warning);

        Buttons ShowWarning(string warning, string caption);

        Buttons ShowWarning(string text, string caption, Buttons buttons);

        Buttons ShowYesNoCancelInformation(string text, string caption);

        Buttons ShowYesNoCancelWarning(string text);

        Buttons ShowYesNoCancelWarning(string text, string caption);

        Buttons ShowYesNoError(string text);

        Buttons ShowYesNoInformation(string text);

        Buttons ShowYesNoWarning(string text);

        Buttons ShowYesNoWarning(string text, string caption);
    }
}
