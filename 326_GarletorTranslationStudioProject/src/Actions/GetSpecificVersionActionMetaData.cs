/*
 * Describes the get-specific-version command for the files list: its id, resource text, tooltip
 * and icon, the existing FilesView site, and GetSpecificVersionAction as the type to run. Of the
 * locations here, its one context-menu location is the only one that sets both an InsertAfter and
 * an InsertBefore id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    internal class GetSpecificVersionActionMetaData: IActionMetaData
    {
        #region IActionMetaData members

        public string Id => "ProjectServer.GetSpecificVersionAction";

        public string Text => StringResources.ProjectServer_GetSpecificVersion_Name;

        public string TooltipText => StringResources.ProjectServer_GetSpecificVersion_Description;

        public Icon Icon => ImageResources.GetSpecificVersion;

        public ActionSize Size => ActionSize.Normal;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ExistingById;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(GetSpecificVersionAction);

        /// <summary>
        /// Set once in the constructor to a one-item list.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }

        #endregion

        public GetSpecificVersionActionMetaData()
        {
            var getSpecificVersionActionLocation = new List<IActionLocation>();

            // Bounded on both sides: it goes after the entry with id
            // ProjectServer.UndoCheckOutAction and before the add-file action, so it sits between
            // those two in the files list context menu.
            var contextMenuLocation = new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "ProjectServer.UndoCheckOutAction",
                InsertBefore = "FilesView_FileListViewPart_AddFileAction"
            };
            getSpecificVersionActionLocation.Add(contextMenuLocation);

            Locations = getSpecificVersionActionLocation;
        }
    }
}
