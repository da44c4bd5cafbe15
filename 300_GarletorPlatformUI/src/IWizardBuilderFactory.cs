using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Hands out builders of wizards over the WPF wizard window.
	/// </summary>
	public interface IWizardBuilderFactory
	{
		/// <summary>
		/// Returns a builder typed to the wizard data that its pages share.
		/// </summary>
		IWizardBuilder<TWizardData> GetWizardBuilder<TWizardData>() where TWizardData : IWizardData;
	}
}
