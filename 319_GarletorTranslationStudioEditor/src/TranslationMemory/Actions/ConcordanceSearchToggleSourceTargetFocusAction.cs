/*
 * Adds a context-menu command on the concordance search view part that switches focus between
 * source and target in the concordance window. The metadata ties the Id, the
 * "EditorView.ConcordanceSearchViewPart" control site and the action type together. The action
 * starts disabled and binds to the editor service's concordance window in OnInit. It recomputes
 * Enabled in OnInit and again each time the window reports that its current results changed.
 * Execute forwards the call straight to the window.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ConcordanceSearchToggleSourceTargetFocusActionInfo : IActionMetaData
    {
        public string Id => "ToggleConcordanceSearchSourceTargetFocusAction";

        public string Text => StringResources.ConcordanceSearchToggleSourceTargetFocusAction_Name;

        public string TooltipText => StringResources.ConcordanceSearchToggleSourceTargetFocusAction_Description;

        public System.Drawing.Icon Icon => null;

        public ActionSize Size => ActionSize.LargeWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => 
            PluginTargetCommandBarSiteType.ContextMenuOfControl;

        public string TargetCommandBarSiteId => "EditorView.ConcordanceSearchViewPart";

        public string Category => StringResources.Category_Editor_TMWindow;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ConcordanceSearchToggleSourceTargetFocusAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    [Shortcut(Keys.C | Keys.Alt)]
    internal class ConcordanceSearchToggleSourceTargetFocusAction : AbstractAction
    {
        /// <summary>
        /// This field is not readonly because it is first assigned in OnInit. Execute and
        /// UpdateEnabled use it, so OnInit must run before either of them.
        /// </summary>
        private IConcordanceSearchWindow _concordanceWindow;
        private readonly IEditorService _editorService;

        public ConcordanceSearchToggleSourceTargetFocusAction(IEditorService editorService)
        {
            // The action stays disabled until OnInit has a window to inspect.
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
            _concordanceWindow.ToggleSourceTargetFocus();
        }

        private void UpdateEnabled()
        {
            // If the provider is null, the short-circuit stops before ConcordanceSearchHistory is
            // read. Example: with a provider, no current results and a history count of 0, the
            // result is false. With a count of 2 instead, it is true.
            Enabled = (_concordanceWindow.EditorTranslationProvider != null) &&
                      ((_concordanceWindow.CurrentConcordanceSearchResults != null) ||
                       (_concordanceWindow.EditorTranslationProvider.ConcordanceSearchHistory.Count > 0));
        }

        private void _concordanceWindow_CurrentConcordanceSearchResultsChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }
    }
}
