/*
 * Describes the download all files action to the command bar host. Its text, tooltip, category and
 * icon come from the resource classes, and ActionType names the class the host creates to run it.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    /// <summary>
    /// The files view's download all files action, placed by its id in the home ribbon's language cloud group.
    /// </summary>
    internal class DownloadAllFilesActionMetaData : IActionMetaData
    {
        /// <summary>
        /// Renaming this id breaks any placement that refers to the action by it.
        /// </summary>
        public string Id => "FilesView_FileListViewPart_DownloadAllFilesAction";

        public string Text => StringResources.DownloadAllFiles_Name;

        public string Category => StringResources.Category_Files;

        public string TooltipText => StringResources.DownloadAllFiles_Tooltip;

        public Icon Icon => ImageResources.DownloadCloudProjectAction_Icon;

        public ActionSize Size => ActionSize.Medium;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Action;

        public string TargetCommandBarSiteId => "FilesView";

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(DownloadAllFilesAction);

        /// <summary>
        /// An empty list, so the FilesView target site is the only placement given here.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }
}
