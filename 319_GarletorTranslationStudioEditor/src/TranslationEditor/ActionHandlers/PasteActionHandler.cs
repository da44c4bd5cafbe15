/*
 * Binds Paste to the side-by-side view. Enabled requires both the view's CanPaste and text on the
 * clipboard. It is recomputed only on selection changes, so clipboard changes made elsewhere show
 * up at the next selection change. Execute checks CanPaste again before pasting, since Enabled can
 * lag behind.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.RetargetableActions;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
    public class PasteActionHandler : AbstractKeyedRetargetableActionHandler
    {
        private readonly SideBySideDocumentEditingView _view;

        public override string Key
        {
            get { return "Paste"; }
        }

        public PasteActionHandler(SideBySideDocumentEditingView view)
        {
            _view = view;
            _view.SelectionChanged += _view_SelectionChanged;
        }

        public override void Dispose()
        {
            // The constructor already dereferences the view, so an instance cannot exist with a
            // null _view.
            _view.SelectionChanged -= _view_SelectionChanged;
        }

        private void _view_SelectionChanged(IDocumentEditingView view)
        {
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            // Both conditions must hold: a pasteable selection with an empty or non-text clipboard
            // leaves the command disabled.
            Enabled = _view.CanPaste && Clipboard.ContainsText();
        }

        public override void Execute()
        {
            if (_view.CanPaste)
            {
                _view.Paste();
            }
        }
    }
}
