/*
 * Describes the force-check-in command: a fixed id, resource strings and icon, FilesView as the
 * existing target site, and ForceCheckInAction as the type to run. The constructor gives it one
 * place in the files list context menu, right after the check-in entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    class ForceCheckInActionMetaData: IActionMetaData
    {
        #region IActionMetaData members

        /// <summary>
        /// CheckoutActionMetaData inserts after this id, so both strings must change together.
        /// </summary>
        public string Id => "ProjectServer.ForceCheckInAction";

        public string Text => StringResources.ProjectServer_ForceCheckIn_Name;

        public string TooltipText => StringResources.ProjectServer_ForceCheckIn_Description;

        public Icon Icon => ImageResources.ForceCheckInFile;

        public ActionSize Size => ActionSize.Normal;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ExistingById;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ForceCheckInAction);

        /// <summary>
        /// Assigned once by the constructor; the private setter keeps it fixed for callers.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }

        #endregion

        public ForceCheckInActionMetaData()
        {
            var forceCheckInActionLocation = new List<IActionLocation>();

            // Follows the id from CheckInActionMetaData; the check-out entry in turn follows this
            // one.
            var contextMenuLocation = new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "ProjectServer.CheckInAction"
            };
            forceCheckInActionLocation.Add(contextMenuLocation);

            Locations = forceCheckInActionLocation;
        }
    }
}
