/*
 * Describes a small toolbar action for the editor so the command-bar system can place, label and
 * create ExternalPreviewDefaultAction; nothing here runs the action itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
    internal class ExternalPreviewDefaultActionInfo : IActionMetaData
    {
        public string Id => "StandardToolBar_ExternalPreviewDefaultAction";

        public string Text => StringResources.ExternalPreviewDefaultAction_Name;

        public string TooltipText => StringResources.ExternalPreviewDefaultAction_Description;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ToolBar;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ExternalPreviewDefaultAction);

        public bool CanChangeShortcut => true;

        public Icon Icon => null;

        public ActionSize Size => ActionSize.Small;

        /// <summary>
        /// Locations is an empty array rather than null, so code that enumerates it gets zero items
        /// and no null check is needed.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

    }
}
