/*
 * Accepts a selected project folder only when there is a current project and that project is not
 * in-place. The base folder rules must also pass.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
    public class SelectedStandardProjectFolderCondition : SelectedProjectFolderCondition, ISelectedStandardProjectFolderCondition
    {
        /// <summary>
        /// Protected so that subclasses can read the current project the same way.
        /// </summary>
        protected readonly IProjectManagementService _projectManagementService;

        public SelectedStandardProjectFolderCondition(IProjectManagementService projectManagementService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _projectManagementService = projectManagementService;
        }

        protected override bool IsFolderSupported(IProjectFolder folder)
        {
            var project = _projectManagementService.CurrentProject;
            // A null current project yields false rather than an exception, because the null check
            // comes before IsInPlace.
            return base.IsFolderSupported(folder) && project != null && !project.IsInPlace;
        }
    }
}
