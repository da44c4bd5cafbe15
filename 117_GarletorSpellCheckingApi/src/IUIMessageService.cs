/*
 * Shows error messages and an OK/Cancel warning that returns the chosen button.
 */
using Garletor.Platform.Interfaces.UI;

namespace Garletor.SpellChecking.Api
{
	public interface IUIMessageService
	{
		void ShowError(string message, string caption);
		void ShowError(string message);

		Buttons ShowOkCancelWarning(string message, string caption);
	}
}
