/*
 * Moves the translation memory window to its previous search result. The action starts disabled
 * and, from OnInit on, waits on active-document changes until the editor service reports a
 * translation memory window. It then binds to that window once, drops the document-change handler,
 * and recomputes Enabled on each change of the window's current search result.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    using System;
    using System.Windows.Forms;

    using Garletor.Desktop.Platform.CommandBars;
    using Garletor.TranslationStudio.Api.Editor;

    [Shortcut(Keys.LButton | Keys.Space | Keys.Alt)]
    internal class SelectPreviousMatchAction : AbstractSelectMatchAction
    {
        /// <summary>
        /// Null until the first document change at which the service reports a window; kept from
        /// then on.
        /// </summary>
        private ITranslationMemoryWindow _tmWindow;
        private readonly IEditorService _editorService;

        public SelectPreviousMatchAction(IEditorService editorService)
            : base(editorService)
        {
            Enabled = false;
            _editorService = editorService;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
        }

        private void EditorService_ActiveDocumentChanged(IDocument document)
        {
            if (_tmWindow == null)
            {
                if (_editorService.TranslationMemoryWindow != null)
                {
                    _tmWindow = _editorService.TranslationMemoryWindow;
                    _tmWindow.CurrentSearchResultChanged += tmWindow_CurrentMatchChanged;
                    // Unsubscribing here makes the binding one-time: later active-document changes
                    // leave the window held in this field unchanged.
                    _editorService.ActiveDocumentChanged -= EditorService_ActiveDocumentChanged;
                    UpdateEnabledState();
                }
            }
        }

        private void tmWindow_CurrentMatchChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }

        protected override void UpdateEnabledState()
        {
            // True only with a bound window, an earlier result before the current one, and an
            // active segment the base reports as not locked.
            Enabled = _tmWindow != null && _tmWindow.HasPreviousSearchResult && ActiveSegmentNotLocked;
        }

        public override void Execute()
        {
            _tmWindow.SelectPreviousSearchResult();
        }
    }
}
