/*
 * Narrows the project folder check to a current project that exists and is not in-place.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedStandardProjectFolderCondition : SelectedProjectFolderCondition
    {
        public SelectedStandardProjectFolderCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        protected override bool IsFolderSupported(IProjectFolder folder)
        {
            var project = ServiceContext.GetService<IProjectManagementService>().CurrentProject;

            // The null check here lets subclasses that follow with && reach CurrentProject only
            // when one exists.
            return base.IsFolderSupported(folder) &&
                   project != null && 
                   !project.IsInPlace;
        }
    }
}
