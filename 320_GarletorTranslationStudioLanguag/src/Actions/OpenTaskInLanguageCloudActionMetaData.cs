/*
 * Metadata that registers OpenTaskInLanguageCloudAction on the FilesView view part in the Files
 * category, using the same icon as the files-view project command. The constructor builds two
 * context menu locations once: one in the file list's task list menu and one in the folder tree
 * menu.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class OpenTaskInLanguageCloudActionMetaData:IActionMetaData
    {
        public string Id => "FilesView_FolderTreeViewPart_OpenTaskInLanguageCloudAction";

        public string Text => StringResources.FilesView_FolderTreeViewPart_OpenTaskInLanguageCloudAction_Text;

        public string TooltipText => StringResources.FilesView_FolderTreeViewPart_OpenTaskInLanguageCloudAction_ToolTip;

        public Icon Icon => ImageResources.OpenPackageInLanguageCloud_Icon;

        public ActionSize Size => ActionSize.SmallIconAndMenu;

        /// <summary>
        /// The target is a view part, as with the files-view project command.
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ViewPart;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(OpenTaskInLanguageCloudAction);

        /// <summary>
        /// Assigned only in the constructor and holds two context menu locations.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }

        public OpenTaskInLanguageCloudActionMetaData()
        {
            var locations = new List<IActionLocation>
            {
                new ContextMenulocation
                {
                    // In the task list context menu, the entry goes after the item with id
                    // "FilesView_FileListViewPart_ContextMenu". In the folder tree menu it goes
                    // after the release task action.
                    ContextMenuId = "FilesView_FileListViewPart_TaskList_ContextMenu",
                    InsertAfter = "FilesView_FileListViewPart_ContextMenu"
                },
                new ContextMenulocation
                {
                    ContextMenuId = "FilesView_FolderTreeViewPart_ContextMenu",
                    InsertAfter = "FilesView_FolderTreeViewPart_ReleaseLCTaskAction"
                }
            };

            Locations = locations;
        }
    }
}
