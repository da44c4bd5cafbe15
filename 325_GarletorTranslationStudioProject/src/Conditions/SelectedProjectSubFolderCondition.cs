/*
 * Narrows the folder condition to non-root project folders. It also requires that the current
 * project allows the remove-folder operation.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.TranslationStudio.Common.Files.Events;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
    public class SelectedProjectSubFolderCondition : SelectedProjectFolderCondition, ISelectedProjectSubFolderCondition
    {
        private readonly IProjectManagementService _projectManagementService;

        public SelectedProjectSubFolderCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            // Set in the constructor so that every evaluation rejects the root folder.
            AllowRootFolder = false;
            _projectManagementService = projectManagementService;
            
        }

        protected override bool IsFolderSupported(IProjectFolder folder)
        {
            // The permission is read from the current project each time a folder is checked, not
            // from the folder itself.
            var isValidOperation = _projectManagementService.CurrentProject.AllowsOperation("RemoveFolderProjectOperation");

            return base.IsFolderSupported(folder) &&
                   folder.FolderType == ProjectFolderType.Project &&
                   isValidOperation;
        }
    }
}
