/*
 * Gives the command-bar host the metadata for the edit-TQA action: an Id, localized text and
 * tooltip, the editor category, an icon, and a context-menu slot on the EditorView site. Shortcut
 * changes are allowed, the action is visible, and ActionType names EditTQAAction.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    class EditTQAActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id => "ReviewAction_TQA_Edit";

        public string Text => StringResources.TQAActionEdit;

        public string TooltipText => StringResources.TQAEditTooltip;

        public string Category => StringResources.Category_Editor;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ContextMenu;

        public string TargetCommandBarSiteId => "EditorView";

        public Icon Icon => ImageResources.tqa_edit;

        public ActionSize Size => default(ActionSize);

        public Type ActionType => typeof(EditTQAAction);

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        #endregion
    }
}
