/*
 * Describes the check-in command to the command bar system: a fixed id, resource strings and icon,
 * FilesView as the existing target site, and CheckInAction as the type to create. Its one
 * context-menu location puts the entry right after the get-latest-version entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    class CheckInActionMetaData: IActionMetaData
    {
        #region IActionMetaData members

        /// <summary>
        /// ForceCheckInActionMetaData names this id in its InsertAfter, so both strings must change
        /// together.
        /// </summary>
        public string Id => "ProjectServer.CheckInAction";

        public string Text => StringResources.ProjectServer_CheckIn_Name;

        public string TooltipText => StringResources.ProjectServer_CheckIn_Description;

        public Icon Icon => ImageResources.CheckInFile;

        public ActionSize Size => ActionSize.Normal;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ExistingById;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(CheckInAction);

        public IEnumerable<IActionLocation> Locations { get; private set; }

        #endregion

        public CheckInActionMetaData()
        {
            var checkInActionLocation = new List<IActionLocation>();

            // Placed after the id declared by GetLatestVersionActionMetaData, which gives the
            // files context menu the order get latest, check in, force check in.
            var contextMenuLocation = new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "ProjectServer.GetLatestVersionAction"
            };
            checkInActionLocation.Add(contextMenuLocation);

            Locations = checkInActionLocation;
        }
    }
}
