/*
 * Moves the translation memory window to its next search result. The action starts disabled and,
 * from OnInit on, listens for active-document changes until the editor service exposes a
 * translation memory window. It then subscribes to that window's current-search-result event,
 * stops listening for document changes, and recomputes Enabled each time the current result
 * changes.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    using System;
    using System.Windows.Forms;

    using Garletor.Desktop.Platform.CommandBars;
    using Garletor.TranslationStudio.Api.Editor;

    [Shortcut(Keys.RButton | Keys.Space | Keys.Alt)]
    internal class SelectNextMatchAction : AbstractSelectMatchAction
    {
        /// <summary>
        /// Set on the first document change at which the service reports a window, and not replaced
        /// after that.
        /// </summary>
        private ITranslationMemoryWindow _tmWindow;
        private readonly IEditorService _editorService;

        public SelectNextMatchAction(IEditorService editorService)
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
                    // Unhooked once a window is bound, so later document changes do not rebind to
                    // another window.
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
            // True only with a bound window, a further result after the current one, and an active
            // segment the base reports as not locked.
            Enabled = _tmWindow != null && _tmWindow.HasNextSearchResult && ActiveSegmentNotLocked;
        }

        public override void Execute()
        {
            // The null-conditional call does nothing while no window has been bound.
            _tmWindow?.SelectNextSearchResult();
        }
    }
}
