/*
 * Creates wizard window view models for use inside this assembly only.
 */
namespace Garletor.Desktop.Platform.WPF.Wizard.Framework
{
	internal interface IWizardViewModelFactory
	{
		IWizardWindowViewModel CreateWizardViewModel();
	}
}
