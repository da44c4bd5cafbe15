/*
 * Supplies an IWizardBuilder through CreateBuilder, for assembling wizards.
 */
namespace Garletor.Platform.UI.Wizard.Framework
{
	public interface IWizardBuilderFactory
	{
		IWizardBuilder CreateBuilder();
	}
}
