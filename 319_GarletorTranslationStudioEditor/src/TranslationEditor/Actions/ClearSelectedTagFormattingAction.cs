/*
 * Adds an editor command that clears formatting from the current selection in the target text. The
 * metadata class places it on the EditorView command bar with its own icon and a text-sized
 * button. The action caches the active side-by-side view whenever the active document changes and
 * uses that cached view to decide enablement. Execute instead works on the base class's active
 * editing view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ClearSelectedTagFormattingActionInfo : IActionMetaData
    {
        #region IActionMetaData

        public string Id => "ClearSelectedTagFormattingAction";
        public string Text => StringResources.ClearSelectedTagFormattingAction_Name;

        public string TooltipText => StringResources.ClearSelectedTagFormattingAction_Name;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public Icon Icon => PluginResources.ClearSelectedTagFormattingAction_Icon;
        public ActionSize Size => ActionSize.SizeToText;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ClearSelectedTagFormattingAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();

        #endregion
    }

    [Shortcut(Keys.Control | Keys.Space)]
    class ClearSelectedTagFormattingAction : AbstractSelectionDependentAction
    {
        /// <summary>
        /// Null when the active document's view is not a side-by-side editing view; it is set only
        /// in OnActiveDocumentChanged.
        /// </summary>
        SideBySideDocumentEditingView _editingView;

        public ClearSelectedTagFormattingAction(IEditorService editorService)
            : base("ClearSelectedTagFormattingAction", StringResources.ClearSelectedTagFormattingAction_Name, editorService)
        {
        }

        #region AbstractAction

        protected override void OnInit()
        {
            base.OnInit();

            UpdateAction();
        }

        #endregion

        #region AbstractCommand

        public override void Execute()
        {
            if (ActiveEditingView is ITranslatableDocumentEditingView ed)
            {
                ed.ClearFormattingFromTargetSelection();
            }
        }

        #endregion

        #region AbstractSelectionDependentAction

        protected override bool IsActionEnabled()
        {
            // The action is disabled when no view is cached or nothing has focus in its editor.
            if (_editingView?.SideBySideEditor.FocusedControl is null) return false;
            // Clearing is allowed only in the target pane with an active segment; the base check
            // runs last, and only when both of those hold.
            return !_editingView.SideBySideEditor.FocusedControl.IsSource && _editingView.HasActiveSegment && base.IsActionEnabled();
        }

        protected override void OnActiveDocumentChanged()
        {
            // The field is set before the base is called, so if the base checks enablement again
            // it reads the new view rather than the previous document's.
            _editingView = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;
            base.OnActiveDocumentChanged();
        }

        #endregion
    }
}
