/*
 * Registration metadata that binds ExternalPreviewRefreshAction to the EditorView toolbar under
 * the Editor category, with resource-based text, tooltip and the RefreshPreviewAction icon. The
 * platform reads these values. The key binding itself comes from the Shortcut attribute on the
 * action class, and CanChangeShortcut lets users rebind it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
    internal class ExternalPreviewRefreshActionInfo : IActionMetaData
    {
        public string Id => "PreviewToolBar_ExternalPreviewRefreshAction";

        public string Text => StringResources.ExternalPreviewRefreshAction_Name;

        public string TooltipText => StringResources.ExternalPreviewRefreshAction_Description;

        public Icon Icon => ImageResources.RefreshPreviewAction;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ToolBar;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ExternalPreviewRefreshAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        public ActionSize Size => ActionSize.Small;
    }
}
