/*
 * Provides the Change Case menu command for the target side of the side-by-side editor. The action
 * keeps the active document's side-by-side editing view and refreshes it each time the active
 * document changes. It is enabled only when the focused control is the target, the target
 * selection is not empty, the selection is not locked and the base check passes. Execute widens an
 * empty selection to the surrounding word, copies the target selection into a content range, shows
 * ChangeCaseForm with it, and applies the chosen case only when the dialog returns OK.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using DesktopEditorContentRange = Garletor.DesktopEditor.EditorApi.ContentRange;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class ChangeCaseActionInfo : IActionMetaData
    {
        public string Id => "ChangeCaseAction";
        public string Text => StringResources.ChangeCaseAction;
        public string TooltipText => StringResources.ChangeCaseAction_ToolTipText;

        public Icon Icon => PluginResources.ChangeCase_Icon;

        public ActionSize Size => ActionSize.Normal;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Menu;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ChangeCaseAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class ChangeCaseAction : AbstractSelectionDependentAction
    {
        /// <summary>
        /// Null when there is no active document or its active view is not a side-by-side editing
        /// view; Execute then does nothing and IsActionEnabled returns false.
        /// </summary>
        private SideBySideDocumentEditingView _editingView;

        public ChangeCaseAction(IEditorService editorService)
            : base("ChangeCaseAction", StringResources.ChangeCaseAction, editorService)
        { }

        protected override void OnInit()
        {
            base.OnInit();
            // Computes the enabled state once after initialization, before any document change
            // arrives.
            UpdateAction();
        }

        public override void Execute()
        {
            if (_editingView != null)
            {
                var editControl = _editingView.SideBySideEditor.Target;
                editControl?.MoveEmptySelectionToSpanSurroundingWord();

                // The selection is read after widening, so the dialog receives the word rather
                // than an empty range.
                var selection = new DesktopEditorContentRange(_editingView.SideBySideEditor.Target.Selection);

                // The using block disposes the form once the dialog closes, whatever result it
                // returns.
                using (var changeTextCaseDialog = new ChangeCaseForm(selection))
                {
                    if (changeTextCaseDialog.ShowDialog() == DialogResult.OK)
                    {
                        _editingView.ChangeTextCaseInTargetControl(changeTextCaseDialog.SelectedCase);
                    }
                }
            }
        }

        protected override bool IsActionEnabled()
        {
            // Short-circuit evaluation stops at a null view or focused control before the later
            // members are read.
            return _editingView?.SideBySideEditor?.FocusedControl != null &&
                   !_editingView.SideBySideEditor.FocusedControl.IsSource &&
                   !_editingView.SideBySideEditor.Target.Selection.IsEmpty &&
                   !_editingView.IsSelectionLocked() &&
                   base.IsActionEnabled();
        }

        protected override void OnActiveDocumentChanged()
        {
            // Assigned before the base call, so anything the base does from here on sees the new
            // view.
            _editingView = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;

            base.OnActiveDocumentChanged();
        }
    }
}
