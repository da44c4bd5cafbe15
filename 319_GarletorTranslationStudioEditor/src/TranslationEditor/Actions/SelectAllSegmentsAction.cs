/*
 * Editor action that asks the active side-by-side editing view to select all of its segments. It
 * is enabled only while an editing view is active.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    [Shortcut(Keys.A | Keys.Alt | Keys.Shift)]
    internal class SelectAllSegmentsAction : AbstractActiveTranslatableDocumentEditingViewAction
    {
        #region ctor
        public SelectAllSegmentsAction(IEditorService editorService)
            : base("SelectAllSegmentsAction", StringResources.SelectAllSegmentsAction_Name, editorService)
        {
        }
        #endregion ctor

        #region Overrides
        /// <summary>
        /// Adds a check on top of the base rule, so the action turns off whenever no editing view
        /// is active.
        /// </summary>
        protected override bool IsActionEnabled() => base.IsActionEnabled() && ActiveEditingView != null;

        public override void Execute()
        {
            // Any other kind of view makes the cast yield null, and the call below is then
            // skipped.
            SideBySideDocumentEditingView view = ActiveEditingView as SideBySideDocumentEditingView;
            view?.SelectAllSegments();
        }
        #endregion Overrides
    }
}
