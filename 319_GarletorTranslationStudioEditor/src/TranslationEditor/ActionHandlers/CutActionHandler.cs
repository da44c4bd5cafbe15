/*
 * Binds the Cut command to the side-by-side view. It takes its enabled state from the view's
 * CanCut each time the selection changes, and executing it delegates to the view's Cut.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
    public class CutActionHandler : AbstractKeyedRetargetableActionHandler
    {
        private readonly SideBySideDocumentEditingView _view;
        
        /// <summary>
        /// No enabled check runs here, so Enabled keeps its inherited initial value until the view
        /// raises its first SelectionChanged.
        /// </summary>
        public CutActionHandler(SideBySideDocumentEditingView view)
        {
            _view = view;
            _view.SelectionChanged += _view_SelectionChanged;
        }

        public override string Key
        {
            get { return "Cut"; }
        }

        public override void Execute()
        {
            _view.Cut();
        }

        private void UpdateEnabled()
        {
            Enabled = _view.CanCut;
        }

        private void _view_SelectionChanged(IDocumentEditingView view)
        {
            UpdateEnabled();
        }

        public override void Dispose()
        {
            if (_view != null)
            {
                _view.SelectionChanged -= _view_SelectionChanged;
            }
        }
    }
}
