/*
 * Implements IMessageBoxService by building a fresh MessageBoxViewModel and MessageBoxWindow for
 * each call. It binds the window to the view model and lets the view model's ShowMessage display
 * it with either the confirmation or the warning message type.
 */
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.View;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.Service
{
    public class MessageBoxService : IMessageBoxService
    {
        public bool AskForConfirmation(string message, string confirmationButtonText = null)
        {
            var viewModel = new MessageBoxViewModel();
            // A null button text leaves the view model's default label in place.
            if (confirmationButtonText != null)
            {
                viewModel.ConfirmationButtonText = confirmationButtonText;
            }

            var dialog = new MessageBoxWindow()
            {
                DataContext = viewModel
            };
            // ShowMessage's boolean return value is passed back unchanged as the confirmation
            // answer.
            var result = viewModel.ShowMessage(MessageBoxViewModel.MessageType.Confirmation, message, dialog);
            return result;
        }
        public void ShowWarningMessage(string text)
        {
            var viewModel = new MessageBoxViewModel();
            var dialog = new MessageBoxWindow()
            {
                DataContext = viewModel
            };
            // The value returned by ShowMessage is ignored here.
            viewModel.ShowMessage(MessageBoxViewModel.MessageType.Warning, text, dialog);
        }
    }
}
