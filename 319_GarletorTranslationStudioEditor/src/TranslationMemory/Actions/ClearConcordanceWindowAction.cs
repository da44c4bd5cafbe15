/*
 * Action that clears the concordance search window. OnInit takes the window from the editor
 * service and subscribes to its result-change event. UpdateEnabled and Execute both need the
 * window that OnInit stores.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ClearConcordanceWindowAction : AbstractAction
    {
        private IConcordanceSearchWindow _concordanceWindow;
        private readonly IEditorService _editorService;

        public ClearConcordanceWindowAction(IEditorService editorService)
        {
            // Starts disabled until OnInit computes the real state.
            Enabled = false;
            _editorService = editorService;
        }

        protected override void OnInit()
        {
            _concordanceWindow = _editorService.ConcordanceSearchWindow;
            _concordanceWindow.CurrentConcordanceSearchResultsChanged += _concordanceWindow_CurrentConcordanceSearchResultsChanged;
            UpdateEnabled();
        }

        public override void Execute()
        {
            _concordanceWindow.Clear();
        }

        private void UpdateEnabled()
        {
            // Enabled requires a provider and either current results or at least one history
            // entry. For example, null results with a history count of 0 leave the action
            // disabled. Within this class, only result changes trigger a recheck.
            Enabled = _concordanceWindow.EditorTranslationProvider != null &&
                      (_concordanceWindow.CurrentConcordanceSearchResults != null || _concordanceWindow.EditorTranslationProvider.ConcordanceSearchHistory.Count > 0);
        }

        private void _concordanceWindow_CurrentConcordanceSearchResultsChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }
    }
}
