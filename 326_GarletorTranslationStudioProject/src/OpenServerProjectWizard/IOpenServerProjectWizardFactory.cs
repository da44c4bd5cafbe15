/*
 * Creates the open-server-project wizard over shared data, with an optional flag, true by default,
 * for the select-project page.
 */
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
	public interface IOpenServerProjectWizardFactory
	{
		IWizard<IOpenServerProjectWizardData> CreateWizard(IOpenServerProjectWizardData data, bool showSelectProjectWizardPage = true);
	}
}
