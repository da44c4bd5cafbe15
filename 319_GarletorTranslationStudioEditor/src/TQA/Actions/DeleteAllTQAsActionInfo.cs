/*
 * Supplies fixed command-bar metadata for DeleteAllTQAsAction: an Id, localized text and tooltip,
 * the editor category, an icon, and a context-menu placement on the site named EditorView. Each
 * property returns a constant, a type or a resource value, and Locations declares no extra
 * positions.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    class DeleteAllTQAsActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id => "delete-all tqas-id";

        public string Text => StringResources.TQAActionDeleteAll;

        public string TooltipText => StringResources.TQAActionDeleteAll;

        public string Category => StringResources.Category_Editor;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ContextMenu;

        public string TargetCommandBarSiteId => "EditorView";

        public Icon Icon => ImageResources.note_deleteAll;

        public ActionSize Size => default(ActionSize);

        public Type ActionType => typeof(DeleteAllTQAsAction);

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        #endregion
    }
}
