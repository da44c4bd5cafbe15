/*
 * Forwards a wizard's warnings, information and errors to the message service and turns its yes/no
 * answers into Windows Forms dialog results.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Shows a wizard's messages and questions through the application's message service.
	/// </summary>
	public class ShowMessageInWizardService : IShowMessageInWizard
	{
		private readonly IMessageService _messageService;

		public ShowMessageInWizardService(IMessageService messageService)
		{
			_messageService = messageService;
		}

		public void ShowWarning(string message)
		{
			_messageService.ShowWarning(message);
		}

		public void ShowInformation(string message)
		{
			_messageService.ShowInformation(message);
		}

		public void ShowError(string message)
		{
			_messageService.ShowError(message);
		}

		public DialogResult AskYesNoQuestion(string message)
		{
			// Any answer other than Buttons.Yes becomes DialogResult.No, so callers only ever see
			// Yes or No.
			return _messageService.AskYesNoQuestion(message) == Buttons.Yes ? DialogResult.Yes : DialogResult.No;
		}
	}
}
