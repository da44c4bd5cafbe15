using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
    /// <summary>
    /// Adds a check that the current project allows adding files on top of the standard-folder rule.
    /// </summary>
    public class AddFilesCondition : SelectedStandardProjectFolderCondition, IAddFilesCondition
    {
        public AddFilesCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
            : base(projectManagementService, eventAggregator)
        {
        }

        protected override bool IsFolderSupported(IProjectFolder folder)
        {
            // The base check fails first when there is no current project.
            return base.IsFolderSupported(folder) && _projectManagementService.CurrentProject.AllowsOperation("AddFilesOperation");
        }
    }
}
