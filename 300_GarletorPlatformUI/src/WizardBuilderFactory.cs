/*
 * Returns a new, empty WizardBuilder for the requested wizard data type on each call.
 */
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Platform.UI
{
	internal class WizardBuilderFactory : IWizardBuilderFactory
	{
		public IWizardBuilder<TWizardData> GetWizardBuilder<TWizardData>() where TWizardData : IWizardData
		{
			return new WizardBuilder<TWizardData>();
		}
	}
}
