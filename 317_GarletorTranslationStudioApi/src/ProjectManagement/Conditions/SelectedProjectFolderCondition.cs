/*
 * Base condition whose value follows the folder chosen in the folder tree: each
 * FolderTreeSelectedFolderChangedEvent stores the folder and recomputes the value. The value is
 * true only for a selected folder that passes IsFolderSupported and, unless AllowRootFolder is
 * true, has a parent.
 */
using System;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Events;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public abstract class SelectedProjectFolderCondition : AbstractCondition
    {
        protected bool AllowRootFolder { get; set; } = true;
        private IProjectFolder _selectedFolder;

        protected SelectedProjectFolderCondition(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<FolderTreeSelectedFolderChangedEvent>().Subscribe(OnSelectedFolderChanged);
        }

        private void OnSelectedFolderChanged(FolderTreeSelectedFolderChangedEvent treeEvent)
        {
            _selectedFolder = treeEvent.SelectedFolder;
            
            UpdateValue();
        }

        protected override bool GetValue()
        {
            if (_selectedFolder == null)
            {
                return false;
            }

            // A folder with no Parent is the root; with AllowRootFolder false, the root gives
            // false even when it is supported.
            return IsFolderSupported(_selectedFolder) && (_selectedFolder.Parent != null || AllowRootFolder);
        }

        protected virtual bool IsFolderSupported(IProjectFolder folder)
        {
            return folder.FolderType == ProjectFolderType.Project;
        }
    }
}
