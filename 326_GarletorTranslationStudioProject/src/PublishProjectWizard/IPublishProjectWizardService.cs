using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	/// <summary>
	/// What the publish project wizard does when it finishes: a published project starts synchronizing
	/// with the server.
	/// </summary>
	public interface IPublishProjectWizardService : IWizardBackendService
	{
	}
}
