/*
 * Describes the quick-add-files command as fixed metadata: its identifier, resource-based label,
 * tooltip and icon, its place on the main command bar site "FilesView" under the Files category,
 * and the QuickAddFilesAction type that carries out the command. Every property returns a constant
 * or a resource value, so nothing here holds state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
    internal class QuickAddFilesActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The interpolated string has no placeholders, so the identifier is a fixed value.
        /// </summary>
        public string Id => $"FilesView_FileListViewPart_QuickAddFileAction";

        public string Text => StringResources.QuickAddFilesAction_Name;

        /// <summary>
        /// The tooltip reuses the name resource, so it matches the button label.
        /// </summary>
        public string TooltipText => StringResources.QuickAddFilesAction_Name;

        public Icon Icon => ImageResources.QuickAddFileAction_Icon;

        public ActionSize Size => ActionSize.ImageAndText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MainCommandBar;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(QuickAddFilesAction);

        /// <summary>
        /// An empty array rather than null, so callers can enumerate it without a check.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
