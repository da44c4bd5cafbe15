using System.Drawing;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Builds one wizard: its window, its pages in order, then the wizard itself.
	/// </summary>
	public interface IWizardBuilder<TWizardData> where TWizardData : IWizardData
	{
		IWizardBuilder<TWizardData> BuildWizardScreen(WizardSettings settings);

		/// <summary>
		/// A window whose header lists the wizard's steps.
		/// </summary>
		IWizardBuilder<TWizardData> BuildWizardScreenWithProgressHeader(WizardSettings settings, bool shouldFocusCurrentPageHeader = false);

		/// <summary>
		/// Returns the same builder, so page additions can be chained.
		/// </summary>
		IWizardBuilder<TWizardData> AddPage(IWizardPageReference<TWizardData> wizardPageReference);

		IWizard<TWizardData> BuildWizard(string id, string title, TWizardData wizardData, Icon wizardIcon = null);
	}
}
