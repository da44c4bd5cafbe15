/*
 * Allows adding a folder only when the selected folder passes the standard project folder check
 * and the current project allows AddFolderOperation.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class AddFolderCondition : SelectedStandardProjectFolderCondition
    {
        public AddFolderCondition(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }

        protected override bool IsFolderSupported(IProjectFolder folder)
        {
            // The base check returns false when there is no current project, so && keeps
            // CurrentProject from being used while null.
            return base.IsFolderSupported(folder) &&
                   ServiceContext.GetService<IProjectManagementService>().CurrentProject.AllowsOperation("AddFolderOperation");
        }
    }
}
