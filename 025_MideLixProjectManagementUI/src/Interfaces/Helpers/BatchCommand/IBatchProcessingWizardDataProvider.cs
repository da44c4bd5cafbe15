using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    /// <summary>
    /// The batch processing wizard's data for one task template: the project and the files selected the template
    /// supports (none: the whole project); null when the wizard is not to run.
    /// </summary>
    public interface IBatchProcessingWizardDataProvider
    {
        IBatchProcessingSharedData GetBatchProcessingWizardData(IProject project, IList<IProjectFile> selectedFiles);

        IList<ITranslatableFile> GetCompatibleFiles(IList<IProjectFile> selectedFiles);
    }
}
