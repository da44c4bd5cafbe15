/*
 * Describes the check-out command: its id, resource text, tooltip and icon, the existing FilesView
 * site, and CheckOutAction as the type to run. The constructor builds a one-item location list
 * that puts the entry after the force-check-in entry in the files list context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    class CheckoutActionMetaData: IActionMetaData
    {
        #region IActionMetaData members

        /// <summary>
        /// CancelCheckoutActionMetaData inserts after this id, so the two strings must stay equal.
        /// </summary>
        public string Id => "ProjectServer.CheckOutAction";

        public string Text => StringResources.ProjectServer_CheckOut_Name;

        public string TooltipText => StringResources.ProjectServer_CheckOut_Description;

        public Icon Icon => ImageResources.CheckOutFile;

        public ActionSize Size => ActionSize.Normal;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ExistingById;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(CheckOutAction);

        public IEnumerable<IActionLocation> Locations { get; private set; }

        #endregion

        public CheckoutActionMetaData()
        {
            var checkOutActionLocation = new List<IActionLocation>();

            // Follows the id declared by ForceCheckInActionMetaData, continuing the chain check
            // in, force check in, check out, cancel check out.
            var contextMenuLocation = new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "ProjectServer.ForceCheckInAction"
            };
            checkOutActionLocation.Add(contextMenuLocation);

            Locations = checkOutActionLocation;
        }
    }
}
