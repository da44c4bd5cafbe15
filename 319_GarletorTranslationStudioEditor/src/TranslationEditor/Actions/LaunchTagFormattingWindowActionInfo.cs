/*
 * Describes the command that opens the tag formatting window to the command bar system. It fixes
 * the Id, localized name and tooltip, places the command in the editor view under the editor
 * category, gives it the quick-place image at small size and lets users change its shortcut. Only
 * metadata is declared here; the behaviour belongs to the type returned by ActionType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	#region Action Info

	internal class LaunchTagFormattingWindowActionInfo : IActionMetaData
	{
        public string Id => "Intellisense.LaunchTagFormattingWindow";
        public string Text => StringResources.LaunchTagFormattingWindowAction_Name;
        public string TooltipText => StringResources.LaunchTagFormattingWindowAction_Description;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.EditorView;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public Icon Icon => ImageResources.QuickPlace;
        public ActionSize Size => ActionSize.Small;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(LaunchTagFormattingWindowAction);
        /// <summary>
        /// An empty array gives the command no extra locations beyond its editor-view site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
	#endregion Action Info
}
