using System;
using System.Collections.Generic;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// A folder of a project's folder structure was selected: the files list shows only the files under it (all files
    /// when the paths are null).
    /// </summary>
    public class SelectedFolderChangedEvent
    {
        public SelectedFolderChangedEvent(Guid projectId, List<string> filePaths)
        {
            ProjectId = projectId;
            FilePaths = filePaths;
        }

        public Guid ProjectId { get; }

        public List<string> FilePaths { get; }
    }
}
