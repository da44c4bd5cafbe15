/*
 * Describes the cancel-check-out command to the command bar system: its id, resource-based text,
 * tooltip and icon, the existing FilesView site, and CancelCheckOutAction as the type that runs
 * it. The constructor builds a single context-menu location that puts the entry right after the
 * check-out entry in the files list context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    class CancelCheckoutActionMetaData: IActionMetaData
    {
        #region IActionMetaData members

        public string Id => "ProjectServer.CancelCheckOutAction";

        public string Text => StringResources.ProjectServer_CancelCheckOut_Name;

        public string TooltipText => StringResources.ProjectServer_CancelCheckOut_Description;

        public Icon Icon => ImageResources.CancelCheckOutFile;

        public ActionSize Size => ActionSize.Normal;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ExistingById;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(CancelCheckOutAction);

        /// <summary>
        /// Set once in the constructor; the private setter keeps callers from replacing it.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }

        #endregion

        public CancelCheckoutActionMetaData()
        {
            var cancelCheckoutActionLocation = new List<IActionLocation>();

            // InsertAfter names the id declared by CheckoutActionMetaData, so the two strings must
            // stay equal for this placement to hold.
            var contextMenuLocation = new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "ProjectServer.CheckOutAction"
            };
            cancelCheckoutActionLocation.Add(contextMenuLocation);

            Locations = cancelCheckoutActionLocation;
        }
    }
}
