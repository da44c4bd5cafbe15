/*
 * Editor action that moves the row selection in a side-by-side editing view to the previous row,
 * gated by the active-range base class.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Space | Keys.MButton | Keys.RButton | Keys.Alt | Keys.Shift)]
    internal class SelectPreviousRowAction : AbstractActiveRangeAction
    {
        #region ctor
        public SelectPreviousRowAction(IEditorService editorService)
            : base(nameof(SelectPreviousRowAction), StringResources.SelectPreviousRowAction, editorService)
        {
        }
        #endregion ctor

        #region Overrides
        public override void Execute()
        {
            // Views that do not implement ISideBySideDocumentEditingView give null here, so
            // Execute then does nothing.
            var view = ActiveEditingView as ISideBySideDocumentEditingView;
            view?.SelectPreviousRow();
        }
        #endregion Overrides
    }
}
