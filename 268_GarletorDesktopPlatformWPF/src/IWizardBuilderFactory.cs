/*
 * Defines how to get a wizard builder typed to its data. Pages and screen settings are chained
 * through calls that each return the builder. BuildWizard then produces the wizard from an id, a
 * title, the data and an optional icon.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Desktop.Platform.WPF.Wizard.Framework;

namespace Garletor.Desktop.Platform.WPF
{
	public interface IWizardBuilderFactory
	{
		IWizardBuilder<TWizardData> GetWizardBuilder<TWizardData>()
			where TWizardData : IWizardData;
	}

	public interface IWizardBuilder<TWizardData> where TWizardData : IWizardData
	{
		IWizardBuilder<TWizardData> AddPage(IWizardPageReference<TWizardData> wizardPageReference);
		IWizard<TWizardData> BuildWizard(string id, string title, TWizardData wizardData, System.Drawing.Icon wizardIcon = null);
		IWizardBuilder<TWizardData> BuildWizardScreen(WizardSettings settings);
		IWizardBuilder<TWizardData> BuildWizardScreenWithProgressHeader(WizardSettings settings);
	}
}
