/*
 * Declares command-bar metadata for ShowActiveDocumentTQAsOnlyAction: an Id, localized text and
 * tooltip, the editor category, a document icon, and a context-menu placement on the EditorView
 * site. Every value is a constant, a type or a resource, and the empty Locations sequence declares
 * no further positions.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    internal class ShowActiveDocumentTQAsOnlyActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id => "TQAsShowActiveDocumentOnlyAction";

        public string Text => StringResources.TQAsShowActiveDocumentOnlyAction;

        public string TooltipText => StringResources.TQAsShowActiveDocumentOnlyTip;

        public string Category => StringResources.Category_Editor;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ContextMenu;

        public string TargetCommandBarSiteId => "EditorView";

        public Icon Icon => ImageResources.Document;

        public ActionSize Size => default(ActionSize);

        public Type ActionType => typeof(ShowActiveDocumentTQAsOnlyAction);

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        #endregion
    }
}
