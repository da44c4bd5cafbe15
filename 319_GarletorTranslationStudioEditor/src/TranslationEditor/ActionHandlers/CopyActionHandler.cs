/*
 * Binds the Copy command to the side-by-side view. The command is enabled whenever the view
 * reports CanCopy; this is checked once at construction and again on every selection change.
 * Executing it delegates to the view's Copy.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
    public class CopyActionHandler : AbstractKeyedRetargetableActionHandler
    {
        private readonly SideBySideDocumentEditingView _view;

        public CopyActionHandler(SideBySideDocumentEditingView view)
        {
            _view = view;
            _view.SelectionChanged += _view_SelectionChanged;
            UpdateEnabled();
        }

        public override string Key
        {
            get { return "Copy"; }
        }

        public override void Execute()
        {
            _view.Copy();
        }

        private void UpdateEnabled()
        {
            Enabled = _view.CanCopy;
        }

        private void _view_SelectionChanged(IDocumentEditingView view)
        {
            UpdateEnabled();
        }

        /// <summary>
        /// Detaching the selection handler stops the view from calling UpdateEnabled on a disposed
        /// handler.
        /// </summary>
        public override void Dispose()
        {
            if (_view != null)
            {
                _view.SelectionChanged -= _view_SelectionChanged;
            }
        }
    }
}
