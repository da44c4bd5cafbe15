/*
 * Registration metadata for the side-by-side preview action on the EditorView toolbar, naming
 * ExternalPreviewSideBySideAction as the type to create. It matches the refresh action's metadata
 * except for its Id, its strings and a null Icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
    internal class ExternalPreviewSideBySideActionInfo : IActionMetaData
    {
        public string Id => "PreviewToolBar_ExternalPreviewSideBySideAction";

        public string Text => StringResources.ExternalPreviewSideBySideAction_Name;

        public string TooltipText => StringResources.ExternalPreviewSideBySideAction_Description;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ToolBar;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ExternalPreviewSideBySideAction);

        /// <summary>
        /// Locations is an empty array rather than null, so enumerating it yields nothing.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        public ActionSize Size => ActionSize.Small;

        public Icon Icon => null;
    }
}
