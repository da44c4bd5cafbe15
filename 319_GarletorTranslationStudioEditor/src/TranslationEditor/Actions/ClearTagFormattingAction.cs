/*
 * Adds an editor command that strips formatting from the whole active target segment, not just a
 * selection. The metadata registers it on the EditorView site with no icon. The action caches the
 * active side-by-side view when the document changes and uses it for enablement. On Execute it
 * asks the view's document to clear the active target segment.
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
    class ClearTagFormattingActionInfo : IActionMetaData
    {
        #region IActionMetaData

        public string Id => "ClearTagFormattingAction";
        public string Text => StringResources.ClearTagFormattingAction_Name;

        public string TooltipText => StringResources.ClearTagFormattingAction_Name;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public Icon Icon { get; } = null;
        public ActionSize Size { get; } = ActionSize.Default;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ClearTagFormattingAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();

        #endregion
    }

    [Shortcut(Keys.Control | Keys.Alt | Keys.Space)]
    sealed class ClearTagFormattingAction : AbstractSelectionDependentAction
    {
        /// <summary>
        /// Holds the cached side-by-side view; it is null when the active view is of another kind.
        /// </summary>
        SideBySideDocumentEditingView _editingView;

        public ClearTagFormattingAction(IEditorService editorService)
            : base("ClearTagFormattingAction", StringResources.ClearTagFormattingAction_Name, editorService)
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
            // HasActiveSegment is checked here because IsActionEnabled does not check it, so
            // running the action with no active segment does nothing.
            if (ActiveEditingView is ITranslatableDocumentEditingView ed && ed.HasActiveSegment)
            {
                ed.Document.ClearFormattingFromTargetSegment(ed.ActiveTargetSegment);
            }
        }

        #endregion

        #region AbstractSelectionDependentAction

        protected override bool IsActionEnabled()
        {
            if (_editingView?.SideBySideEditor.FocusedControl is null) return false;
            // Enabled only when focus is in the target pane and the base conditions hold; an
            // active segment is not needed to enable it.
            return !_editingView.SideBySideEditor.FocusedControl.IsSource && base.IsActionEnabled();
        }

        protected override void OnActiveDocumentChanged()
        {
            // Assigned before the base call so that any enablement check the base makes reads the
            // new document's view.
            _editingView = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;
            base.OnActiveDocumentChanged();
        }

        #endregion
    }
}
