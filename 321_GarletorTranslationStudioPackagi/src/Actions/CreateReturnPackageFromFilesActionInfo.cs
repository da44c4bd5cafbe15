/*
 * Describes the action that creates a return package from the Files view. It matches the
 * project-package action in site, category and size, but uses return-package captions and icon.
 * All three of its locations are anchored on the project-package action's id, so in both menus and
 * in the ribbon group it follows that entry. The file-list separator is in turn anchored on this
 * action's id.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    internal class CreateReturnPackageFromFilesActionInfo : IActionMetaData
    {
        public string Id => "CreateReturnPackageFromFilesAction";

        public string Text => StringResources.CreateReturnPackage_Name;

        public string TooltipText => StringResources.CreateReturnPackage_Description;

        public Icon Icon => ImageResources.CreateReturnPackage_Icon;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Workspace;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations { get; private set; }

        public Type ActionType => typeof(CreateReturnPackageFromFilesAction);

        public CreateReturnPackageFromFilesActionInfo()
        {
            IList<IActionLocation> locations = new List<IActionLocation>();
            // Both context-menu entries anchor on an action id, not on a separator id. Renaming
            // CreateProjectPackageFromFilesAction therefore leaves these placements without their
            // reference.
            locations.Add(new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "CreateProjectPackageFromFilesAction"
            });
            locations.Add(new ContextMenulocation
            {
                ContextMenuId = "FilesView_FolderTreeViewPart_ContextMenu",
                InsertAfter = "CreateProjectPackageFromFilesAction"
            });
            // This uses the same ribbon path as the project-package action, with an explicit
            // InsertAfter that fixes the order of the two buttons.
            locations.Add(new RibbonGroupLocation
            {
                Path = "TranslationStudio.HomeRibbon/FilesView_FilesRibbonTab_PackagesGroup",
                InsertAfter = "CreateProjectPackageFromFilesAction"
            });
            Locations = locations;
        }
    }
}
