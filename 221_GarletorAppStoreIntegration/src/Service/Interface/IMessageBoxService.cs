/*
 * Declares dialogs that ask the user for confirmation or show a warning.
 */
namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IMessageBoxService
    {
        bool AskForConfirmation(string message, string confirmationButtonText = null);
        void ShowWarningMessage(string text);
    }
}
