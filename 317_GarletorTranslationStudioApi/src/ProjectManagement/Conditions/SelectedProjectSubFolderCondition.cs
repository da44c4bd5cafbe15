/*
 * Accepts a selected folder for removal only when it is a non-root folder of type Project that
 * passes the base project folder check, and the current project allows
 * RemoveFolderProjectOperation.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedProjectSubFolderCondition : SelectedProjectFolderCondition
    {
        public SelectedProjectSubFolderCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // Makes GetValue reject a folder without a Parent, whatever IsFolderSupported returns.
            AllowRootFolder = false;
        }

        protected override bool IsFolderSupported(IProjectFolder folder)
        {
            var isBaseFolderSupported = base.IsFolderSupported(folder) && folder.FolderType == ProjectFolderType.Project;
            bool isProjectSupported = ServiceContext.GetService<IProjectManagementService>().CurrentProject.AllowsOperation("RemoveFolderProjectOperation");
            return isBaseFolderSupported && isProjectSupported;
        }
    }
}
