/*
 * Internal factory that produces the view model for a wizard window.
 */
namespace Garletor.Platform.UI.Wizard.Framework
{
	internal interface IWizardViewModelFactory
	{
		IWizardWindowViewModel CreateWizardViewModel();
	}
}
