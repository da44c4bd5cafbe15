/*
 * Creates a wizard window view model from a configuration.
 */
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.Desktop.Platform.WPF.Wizard.Framework
{
	public interface IWizardBuilder
	{
		IWizardWindowViewModel Build(WizardConfiguration config);
	}
}
