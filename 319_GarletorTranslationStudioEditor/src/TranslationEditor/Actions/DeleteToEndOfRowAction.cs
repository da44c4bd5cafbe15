/*
 * Registers a command that deletes to the end of the row in the target text, bound to Ctrl+D.
 * Unlike the tag-formatting actions, it keeps no cached view: IsActionEnabled looks up the active
 * side-by-side view on every call. Execute forwards to the active editing view when that view is a
 * translatable document view and otherwise does nothing.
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
    class DeleteToEndOfRowActionInfo : IActionMetaData
    {
        #region IActionMetaData

        public string Id => "DeleteToEndOfRowAction";
        public string Text => StringResources.DeleteToEndOfRowAction_Name;

        public string TooltipText => StringResources.DeleteToEndOfRowAction_Name;
        public string Category => StringResources.Category_Editor;
        public Icon Icon { get; } = null;
        public ActionSize Size { get; } = ActionSize.Default;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(DeleteToEndOfRowAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();

        #endregion
    }

    /// <summary>
    /// Ctrl+D shares its letter with the tag display toggle, which adds Alt to it.
    /// </summary>
    [Shortcut(Keys.Control | Keys.D)]
    class DeleteToEndOfRowAction : AbstractSelectionDependentAction
    {
        public DeleteToEndOfRowAction(IEditorService editorService)
            : base("DeleteToEndOfRowAction", StringResources.DeleteToEndOfRowAction_Name, editorService)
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
                ed.DeleteToEndOfRow();
            }
        }

        #endregion

        #region AbstractSelectionDependentAction

        protected override bool IsActionEnabled()
        {
            // Looked up fresh on each check; the result is null when there is no document or the
            // view is not side-by-side.
            var editView = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;
            // The null-conditional on SideBySideEditor also disables the action when the view has
            // no editor.
            if (editView?.SideBySideEditor?.FocusedControl is null) return false;
            // Disabled in the source pane; the base check runs only when focus is in the target
            // pane.
            return !editView.SideBySideEditor.FocusedControl.IsSource && base.IsActionEnabled();
        }

        #endregion
    }
}
