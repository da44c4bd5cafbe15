using System.Collections.Generic;
using MideLix.API.Projects;

namespace MideLix.API.ProjectManagement.Events
{
    /// <summary>
    /// Published when the user selects other files of the current project in the files view.
    /// </summary>
    public class SelectedFilesChangedEvent
    {
        public SelectedFilesChangedEvent(IEnumerable<IProjectFile> selectedFiles)
        {
            SelectedFiles = selectedFiles;
        }

        public IEnumerable<IProjectFile> SelectedFiles { get; }
    }
}
