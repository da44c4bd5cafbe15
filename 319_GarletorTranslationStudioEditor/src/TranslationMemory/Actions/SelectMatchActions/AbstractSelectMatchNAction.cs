using System;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    /// <summary>
    /// Selects the n-th match of the translation memory window (counted from 1) and applies it to the active segment.
    /// Enabled while the window has that match and the active segment is not locked.
    /// </summary>
    internal abstract class AbstractSelectMatchNAction : AbstractSelectMatchAction
    {
        private readonly int _n;
        private readonly IEditorService _editorService;
        private ITranslationMemoryWindow _tmWindow;

        protected AbstractSelectMatchNAction(int n, IEditorService editorService)
            : base(editorService)
        {
            Enabled = false;
            _n = n;
            _editorService = editorService;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
        }

        /// <summary>
        /// The window is taken once it exists, as the next and previous match actions take it.
        /// </summary>
        private void EditorService_ActiveDocumentChanged(IDocument document)
        {
            if (_tmWindow == null && _editorService.TranslationMemoryWindow != null)
            {
                _tmWindow = _editorService.TranslationMemoryWindow;
                _tmWindow.CurrentSearchResultChanged += TmWindow_CurrentSearchResultChanged;
                _editorService.ActiveDocumentChanged -= EditorService_ActiveDocumentChanged;
                UpdateEnabledState();
            }
        }

        private void TmWindow_CurrentSearchResultChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }

        protected override void UpdateEnabledState()
        {
            Enabled = _tmWindow != null && _tmWindow.HasSearchResultN(_n) && ActiveSegmentNotLocked;
        }

        public override void Execute()
        {
            _tmWindow?.SelectSearchResultN(_n, true);
        }
    }
}
