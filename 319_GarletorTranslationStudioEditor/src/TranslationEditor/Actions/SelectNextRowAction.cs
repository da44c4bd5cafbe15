/*
 * Editor action that moves the row selection in a side-by-side editing view to the next row, gated
 * by the active-range base class.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Space | Keys.Back | Keys.Alt | Keys.Shift)]
    internal class SelectNextRowAction : AbstractActiveRangeAction
    {
        #region ctor
        public SelectNextRowAction(IEditorService editorService)
            : base(nameof(SelectNextRowAction), StringResources.SelectNextRowAction, editorService)
        {
        }
        #endregion ctor

        #region Overrides
        public override void Execute()
        {
            // If the view does not implement ISideBySideDocumentEditingView, it becomes null and
            // Execute does nothing.
            var view = ActiveEditingView as ISideBySideDocumentEditingView;
            view?.SelectNextRow();
        }
        #endregion Overrides
    }
}
