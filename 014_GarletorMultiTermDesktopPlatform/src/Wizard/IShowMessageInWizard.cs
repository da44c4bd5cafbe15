using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// Shows messages and questions over a wizard's window.
    /// </summary>
    public interface IShowMessageInWizard
    {
        void ShowWarning(string message);

        void ShowInformation(string message);

        void ShowError(string message);

        DialogResult AskYesNoQuestion(string message);
    }
}
