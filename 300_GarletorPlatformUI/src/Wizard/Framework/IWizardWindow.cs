/*
 * Internal window contract that a wizard view model can cancel or finish.
 */
namespace Garletor.Platform.UI.Wizard.Framework
{
	internal interface IWizardWindow
	{
		void Cancel();

		void Finish();
	}
}
