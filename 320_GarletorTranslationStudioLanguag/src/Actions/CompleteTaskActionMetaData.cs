/*
 * Describes a command bar action that runs CompleteTaskAction from the FilesView site, giving its
 * id, localized text, tooltip, icon, category and size. The constructor fixes the two context
 * menus it appears in. Every other property returns a constant or a resource value on each read.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.LanguageCloud.Startup;
using System.Collections.Generic;
using System.Drawing;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class CompleteTaskActionMetaData : IActionMetaData
    {
        public CompleteTaskActionMetaData()
        {
            // One entry places the action after the folder actions separator in the folder tree
            // menu. The other places it after the file list context menu inside the task list
            // menu.
            var locations = new List<IActionLocation>
            {
                new ContextMenulocation
                {
                    ContextMenuId = "FilesView_FolderTreeViewPart_ContextMenu",
                    InsertAfter = "FilesView_FolderTreeViewPart_ContextMenu_FolderActionsSeparator"
                },
                new ContextMenulocation
                {
                    ContextMenuId = "FilesView_FileListViewPart_TaskList_ContextMenu",
                    InsertAfter = "FilesView_FileListViewPart_ContextMenu"
                }
            };

            Locations = locations;
        }

        public string Id
        {
            get { return "FilesView_FolderTreeViewPart_CompleteLCTaskAction"; }
        }

        public string Text
        {
            get { return StringResources.FilesView_FolderTreeViewPart_CompleteLCTaskAction_Name; }
        }

        public string TooltipText
        {
            get { return StringResources.FilesView_FolderTreeViewPart_CompleteLCTaskAction_Description; }
        }

        public Icon Icon
        {
            get { return ImageResources.CompleteTaskIcon; }
        }

        public ActionSize Size
        {
            get { return ActionSize.Small; }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.Studio; }
        }

        public string TargetCommandBarSiteId
        {
            get { return "FilesView"; }
        }

        public string Category
        {
            get { return StringResources.Category_Files; }
        }

        /// <summary>
        /// Users may rebind the shortcut, and the action is listed for them.
        /// </summary>
        public bool CanChangeShortcut
        {
            get { return true; }
        }

        public bool VisibleToUsers {
            get { return true; }
        }

        /// <summary>
        /// Set once in the constructor; the private setter keeps callers from replacing it.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }

        public Type ActionType
        {
            // Links this metadata to the action class that carries out task completion.
            get { return typeof (CompleteTaskAction); }
        }
    }
}
