/*
 * Describes the align-documents command to the command bar: a fixed id, localized text and
 * tooltip, the alignment icon, and a large size placed in the workspace site with no specific site
 * id. The command is listed under the alignment editor category, is visible, and its shortcut can
 * be changed. ActionType ties this metadata to AlignDocumentsAction, and Locations is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor
{
    internal class AlignDocumentsActionInfo : IActionMetaData
    {
        public string Id => "AlignmentEditorView_AlignDocumentsAction";
        public string Text => StringResources.AlignDocumentsAction_Name;
        public string TooltipText => StringResources.AlignDocumentsAction_Description;
        public Icon Icon => ImageResources.AlignmentIcon;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Workspace;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_AlignmentEditor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public Type ActionType => typeof(AlignDocumentsAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
