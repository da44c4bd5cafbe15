/*
 * Describes the remove-folder command as fixed metadata: its identifier, its name and description
 * resources, its icon, and its placement on the "FilesView" main command bar under Files. It also
 * names RemoveFolderAction as the type that performs the command. Every property is a constant or
 * a resource lookup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
    internal class RemoveFolderActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The interpolated string has no placeholders, so the identifier never varies.
        /// </summary>
        public string Id =>
            $"FilesView_FileListViewPart_RemoveFolderAction";

        public string Text => StringResources.RemoveFolderAction_Name;

        public string TooltipText => StringResources.RemoveFolderAction_Description;

        public Icon Icon => ImageResources.RemoveFolderAction_Icon;

        public ActionSize Size => ActionSize.ImageAndText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MainCommandBar;

        public string TargetCommandBarSiteId => "FilesView";

        public string Category => StringResources.Category_Files;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(RemoveFolderAction);

        /// <summary>
        /// Returns an empty array, so there are no extra locations and nothing to null-check.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
