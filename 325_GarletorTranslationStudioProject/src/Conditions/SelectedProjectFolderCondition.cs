/*
 * True when the folder chosen in the folder tree is a project-type folder. The root folder is
 * allowed unless a subclass sets AllowRootFolder to false. The chosen folder arrives through
 * FolderTreeSelectedFolderChangedEvent and is cached before UpdateValue is called.
 */
using System;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files.Events;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
    public class SelectedProjectFolderCondition : AbstractCondition
    {
        private IProjectFolder _selectedFolder;
        /// <summary>
        /// Defaults to true. A folder whose Parent is null counts as the root.
        /// </summary>
        protected bool AllowRootFolder { get; set; } = true;

        public SelectedProjectFolderCondition(IEventAggregator eventAggregator)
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
            if (_selectedFolder == null) return false;
            // For example, a root project folder with AllowRootFolder set to false gives false.
            return IsFolderSupported(_selectedFolder) && (_selectedFolder.Parent != null || AllowRootFolder);
        }

        protected virtual bool IsFolderSupported(IProjectFolder folder)
        {
            return folder.FolderType == ProjectFolderType.Project;
        }
    }
}
