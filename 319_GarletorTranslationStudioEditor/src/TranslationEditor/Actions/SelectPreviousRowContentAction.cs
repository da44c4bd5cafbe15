/*
 * Editor action that extends the current selection in a translatable document view to the previous
 * row. It mirrors the next-row content action and refreshes its state right after initialization.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Space | Keys.MButton | Keys.RButton | Keys.Shift | Keys.Control)]
    internal class SelectPreviousRowContentAction : AbstractSelectionDependentAction
    {
        #region ctor
        public SelectPreviousRowContentAction(IEditorService editorService)
            : base(nameof(SelectPreviousRowContentAction), StringResources.SelectPreviousRowContentAction_Name, editorService)
        {
        }
        #endregion ctor

        #region Overrides
        protected override void OnInit()
        {
            base.OnInit();
            // Called after base.OnInit so the base setup is in place before the action's state is
            // refreshed.
            UpdateAction();
        }

        public override void Execute()
        {
            var view = ActiveEditingView as ITranslatableDocumentEditingView;
            // A view of another type becomes null through the cast, and the extension call is
            // skipped.
            view?.ExtendSelectionToPreviousRow();
        }
        #endregion Overrides
    }
}
