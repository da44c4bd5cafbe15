/*
 * Editor action that extends the current selection in a translatable document view to the next
 * row. It depends on a selection and refreshes its own state once it is set up.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Space | Keys.Back | Keys.Control | Keys.Shift)]
    internal class SelectNextRowContentAction : AbstractSelectionDependentAction
    {
        #region ctor
        public SelectNextRowContentAction(IEditorService editorService)
            : base(nameof(SelectNextRowContentAction), StringResources.SelectNextRowContentAction_Name, editorService)
        {
        }
        #endregion ctor

        #region Overrides
        protected override void OnInit()
        {
            base.OnInit();
            // Runs only after base initialization has finished, so the refresh works on a fully
            // set-up action.
            UpdateAction();
        }

        public override void Execute()
        {
            var view = ActiveEditingView as ITranslatableDocumentEditingView;
            // If the view is not an ITranslatableDocumentEditingView, the cast gives null and
            // nothing happens.
            view?.ExtendSelectionToNextRow();
        }
        #endregion Overrides
    }
}
