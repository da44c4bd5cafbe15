/*
 * Allows creating a new folder only when the selected folder passes the standard project folder
 * check and the current project allows AddNewFolderOperation.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class AddNewFolderCondition : SelectedStandardProjectFolderCondition
    {
        public AddNewFolderCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        protected override bool IsFolderSupported(IProjectFolder projectFolder)
        {
            var isBaseSupported = base.IsFolderSupported(projectFolder);
            var project = ServiceContext.GetService<IProjectManagementService>().CurrentProject;
            // Both parts are computed before they are combined, so this needs its own null check
            // rather than relying on the base check failing first.
            bool isProjectSupported = (project != null && project.AllowsOperation("AddNewFolderOperation"));

            return  isBaseSupported && isProjectSupported;
        }
    }
}
