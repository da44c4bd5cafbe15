/*
 * Describes the open-retrofit command to the command bar: a fixed id, localized text and tooltip,
 * its own retrofit icon, and a large size in the workspace site with no specific site id. The
 * command is listed under the alignment editor category, is visible, and its shortcut can be
 * changed. ActionType links this metadata to OpenRetrofitAction, and Locations is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor
{
    internal class OpenRetrofitActionInfo : IActionMetaData
    {
        public string Id => "AlignmentEditorView_OpenRetrofitAction";
        public string Text => StringResources.OpenRetrofitAction_Name;
        public string TooltipText => StringResources.OpenRetrofitAction_Description;
        public Icon Icon => ImageResources.OpenRetrofitAction_Icon;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Workspace;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_AlignmentEditor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public Type ActionType => typeof(OpenRetrofitAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
