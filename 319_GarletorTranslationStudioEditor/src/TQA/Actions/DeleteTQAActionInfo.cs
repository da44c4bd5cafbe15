/*
 * Describes the single-TQA delete action to the command-bar host: its Id, localized label and
 * tooltip, editor category, icon, and context-menu placement on the EditorView site. ActionType
 * points the host to DeleteTQAAction, and the empty Locations sequence adds no further placements.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    class DeleteTQAActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id => "ReviewAction_TQA_Delete";

        public string Text => StringResources.DeleteTQAAction;

        public string TooltipText => StringResources.TQADeleteTooltip;

        public string Category => StringResources.Category_Editor;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ContextMenu;

        public string TargetCommandBarSiteId => "EditorView";

        public Icon Icon => ImageResources.tqa_delete;

        public ActionSize Size => default(ActionSize);

        public Type ActionType => typeof(DeleteTQAAction);

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        #endregion
    }
}
