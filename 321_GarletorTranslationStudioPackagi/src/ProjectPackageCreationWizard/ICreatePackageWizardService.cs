using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    /// <summary>
    /// The work the project package wizard does when it ends, beside the package jobs its
    /// processing page runs.
    /// </summary>
    public interface ICreatePackageWizardService : IWizardBackendService
    {
    }
}
