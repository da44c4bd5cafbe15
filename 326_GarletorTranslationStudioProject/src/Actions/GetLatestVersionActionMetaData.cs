/*
 * Describes the get-latest-version command for the files list: its id, resource text, tooltip and
 * icon, the existing FilesView site, and GetLatestVersionAction as the type to run. Its one
 * location anchors the chain of check-in and check-out entries and is placed after the
 * open-actions separator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    internal class GetLatestVersionActionMetaData: IActionMetaData
    {
        #region IActionMetaData members

        /// <summary>
        /// CheckInActionMetaData inserts after this id, so renaming it needs the same change there.
        /// </summary>
        public string Id => "ProjectServer.GetLatestVersionAction";

        public string Text => StringResources.ProjectServer_GetLatestVersion_Name;

        public string TooltipText => StringResources.ProjectServer_GetLatestVersion_Description;

        public Icon Icon => ImageResources.GetLatestVersion;

        public ActionSize Size => ActionSize.Normal;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ExistingById;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(GetLatestVersionAction);

        public IEnumerable<IActionLocation> Locations { get; private set; }

        #endregion

        public GetLatestVersionActionMetaData()
        {
            var getLatestVersionActionLocation = new List<IActionLocation>();

            // Anchored to a separator id rather than to another project server command, so this
            // entry's place does not depend on the other entries in this list.
            var contextMenuLocation = new ContextMenulocation
            {
                ContextMenuId = "FilesView_FileListViewPart_ContextMenu",
                InsertAfter = "FilesView_FileListViewPart_ContextMenu_OpenActionsSeparator"
            };
            getLatestVersionActionLocation.Add(contextMenuLocation);

            Locations = getLatestVersionActionLocation;
        }
    }
}
