/*
 * Describes the undo-check-out action to the command bar system: a normal-sized entry with text in
 * the dockable FilesView site, in the files category and in the file list context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    class UndoCheckOutActionMetaData : IActionMetaData
    {
        public string Id => "ProjectServer.UndoCheckOutAction";

        public string Text => StringResources.UndoCheckOutCommand_Name;

        public string TooltipText => StringResources.UndoCheckOutCommand_Description;

        public Icon Icon => ImageResources.UndoCheckOutFile;

        public ActionSize Size => ActionSize.NormalWithText;

        /// <summary>
        /// Dockable targeting pairs with the FilesView site id below, while the other metadata here
        /// use the Main site.
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Dockable;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(UndoCheckOutAction);

        public IEnumerable<IActionLocation> Locations { get; private set; }

        public UndoCheckOutActionMetaData()
        {
            var locations = new List<IActionLocation>();
            // The entry is placed after the item whose Id belongs to the cancel check-out action,
            // so that item's Id must stay in step with this string.
            var activelocation = new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "ProjectServer.CancelCheckOutAction"
            };
            locations.Add(activelocation);
            Locations = locations;
        }
    }
}
