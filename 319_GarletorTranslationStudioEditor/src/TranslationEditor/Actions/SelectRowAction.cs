/*
 * Editor action that tells a side-by-side editing view to change the selection of its focused row,
 * gated by the active-range base class.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.Space | Keys.Alt)]
    internal class SelectRowAction : AbstractActiveRangeAction
    {
        #region ctor
        public SelectRowAction(IEditorService editorService)
            : base(nameof(SelectRowAction), StringResources.SelectRowAction, editorService)
        {
        }
        #endregion ctor

        #region Overrides
        public override void Execute()
        {
            // For views without ISideBySideDocumentEditingView, the cast yields null and the call
            // is skipped.
            var view = ActiveEditingView as ISideBySideDocumentEditingView;
            view?.ChangeFocusedRowSelection();
        }
        #endregion Overrides
    }
}
