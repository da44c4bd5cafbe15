/*
 * Describes to the desktop command-bar host the action that creates a project package from the
 * Files view. It supplies the id, captions, icon, size, shortcut and visibility flags, the
 * workspace it targets and the type that runs it. The constructor fixes where the action appears:
 * two context menus and one ribbon group. The return-package action and the file-list separator
 * are ordered against the id string declared here.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    internal class CreateProjectPackageFromFilesActionInfo : IActionMetaData
    {
        /// <summary>
        /// The return-package action uses this exact string as its InsertAfter anchor, so renaming
        /// it breaks that ordering.
        /// </summary>
        public string Id => "CreateProjectPackageFromFilesAction";

        public string Text => StringResources.CreateProjectPackage_Name;

        public string TooltipText => StringResources.CreateProjectPackage_Description;

        public Icon Icon => ImageResources.CreateProjectPackage_Icon;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Workspace;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations { get; private set; }

        public Type ActionType => typeof(CreateProjectPackageFromFilesAction);


        public CreateProjectPackageFromFilesActionInfo()
        {
            IList<IActionLocation> locations = new List<IActionLocation>();
            locations.Add(new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "FilesView_FileListViewPart_ContextMenu_TaskMenuSeparator"
            });
            locations.Add(new ContextMenulocation
            {
                ContextMenuId = "FilesView_FolderTreeViewPart_ContextMenu",
                InsertAfter = "FilesView_FolderTreeViewPart_ContextMenu_FolderActionsSeparator"
            });
            // No InsertAfter is set here. The return-package ribbon entry positions itself after
            // this one.
            locations.Add(new RibbonGroupLocation
            {
                Path = "TranslationStudio.HomeRibbon/FilesView_FilesRibbonTab_PackagesGroup",

            });
            Locations = locations;
        }
    }
}
