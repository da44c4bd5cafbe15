/*
 * Tracks the folder tree's selected folder through an event-aggregator subscription and recomputes
 * the value on each change. It reports true when that folder exists, passes IsFolderSupported, and
 * is either a subfolder or an allowed root. Subclasses narrow the result by overriding
 * IsFolderSupported or clearing AllowRootFolder.
 */
using System;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Events;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    public class SelectedFolderCondition : AbstractServiceContextAwareCondition
    {
        private readonly IEventAggregator _eventAggregator;
        private IProjectFolder _selectedFolder;

        protected bool AllowRootFolder { get; set; } = true;

        public SelectedFolderCondition(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<FolderTreeSelectedFolderChangedEvent>().Subscribe(OnSelectedFolderChanged);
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

            // A folder without a Parent counts as the root. With AllowRootFolder false, selecting
            // it yields false even when IsFolderSupported accepts it.
            return IsFolderSupported(_selectedFolder) && (_selectedFolder.Parent != null || AllowRootFolder);
        }

        protected virtual bool IsFolderSupported(IProjectFolder folder)
        {
            return true;
        }
    }
}
