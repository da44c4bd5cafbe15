/*
 * Provides the Shift+F3 keyboard command that changes the case of the target selection without a
 * dialog. It tracks the editing view and applies the enable rule as ChangeCaseAction does, and it
 * widens an empty selection to the surrounding word in the same way. Execute then passes the
 * copied selection to FilterFrameworkUtilities.SuggestTextCase and applies the returned case at
 * once.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Api.Editor;
using DesktopEditorContentRange = Garletor.DesktopEditor.EditorApi.ContentRange;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class ChangeCaseKeyboardActionInfo : IActionMetaData
    {
        public string Id => "ChangeCaseKeyboardAction";
        public string Text => StringResources.ChangeCaseAction;
        public string TooltipText => StringResources.ChangeCaseAction_Description;
        public string Category => StringResources.Category_Editor;

        /// <summary>
        /// Icon is a reference type, so default is null and the command has no icon.
        /// </summary>
        public System.Drawing.Icon Icon => default;

        public ActionSize Size => ActionSize.Normal;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Menu;
        public string TargetCommandBarSiteId => "EditorView";

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ChangeCaseKeyboardAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Binds Shift+F3 to this action.
    /// </summary>
    [Shortcut(Keys.F3 | Keys.Shift)]
    internal class ChangeCaseKeyboardAction : AbstractSelectionDependentAction
    {
        /// <summary>
        /// Null unless the active document's active view is a side-by-side editing view.
        /// </summary>
        private SideBySideDocumentEditingView _editingView;

        public ChangeCaseKeyboardAction(IEditorService editorService)
            : base("ChangeCaseKeyboardAction", StringResources.ChangeCaseAction, editorService)
        { }

        protected override void OnInit()
        {
            base.OnInit();
            // Sets the initial enabled state right after initialization.
            UpdateAction();
        }

        public override void Execute()
        {
            if (_editingView != null)
            {
                var editControl = _editingView.SideBySideEditor.Target;
                editControl?.MoveEmptySelectionToSpanSurroundingWord();

                // Read after widening, so a caret inside a word yields that whole word as the
                // range.
                var selection = new DesktopEditorContentRange(_editingView.SideBySideEditor.Target.Selection);
                // Each press applies the case SuggestTextCase picks for the current range, with no
                // user choice in between.
                _editingView.ChangeTextCaseInTargetControl(FilterFrameworkUtilities.SuggestTextCase(selection));
            }
        }

        protected override bool IsActionEnabled()
        {
            // The inner parentheses group the remaining checks without changing the result; all
            // must hold, and null checks come first.
            return _editingView?.SideBySideEditor?.FocusedControl != null &&
                   (!_editingView.SideBySideEditor.FocusedControl.IsSource &&
                    !_editingView.SideBySideEditor.Target.Selection.IsEmpty &&
                    !_editingView.IsSelectionLocked() &&
                    base.IsActionEnabled());
        }

        protected override void OnActiveDocumentChanged()
        {
            // Refreshes the cached view before the base handles the document change.
            _editingView = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;
            base.OnActiveDocumentChanged();
        }
    }
}
