/*
 * Registers the counterpart concordance command, which moves the window's current results index
 * upward through the concordance search history. The action binds to the window in OnInit.
 * Whenever the current results change, it recomputes Enabled from the index and the history count.
 * Execute increments the index.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class ShowPreviousConcordanceResultsActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id => "ShowPreviousConcordanceResultsAction";

        public string Text => StringResources.ShowPreviousConcordanceResultsAction_Name;

        public string TooltipText => StringResources.ShowPreviousConcordanceResultsAction_Description;

        public Icon Icon => ImageResources.PreviousConcordanceHistory;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DockableWindow;

        public string TargetCommandBarSiteId => "EditorView.ConcordanceSearchViewPart";

        public string Category => StringResources.Category_Editor_TMWindow;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ShowPreviousConcordanceResultsAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        public ActionSize Size => ActionSize.SmallOnly;

        #endregion
    }


    class ShowPreviousConcordanceResultsAction : AbstractAction
    {
        /// <summary>
        /// Assigned in OnInit. Execute and the handler both depend on it, so OnInit must run first.
        /// </summary>
        private IConcordanceSearchWindow _concordanceWindow;
        private readonly IEditorService _editorService;

        public ShowPreviousConcordanceResultsAction(IEditorService editorService)
        {
            // Starts disabled. The first results-changed event sets the real state.
            Enabled = false;
            _editorService = editorService;           
        }

        protected override void OnInit()
        {
            _concordanceWindow = _editorService.ConcordanceSearchWindow;
            _concordanceWindow.CurrentConcordanceSearchResultsChanged += concordanceWindow_CurrentConcordanceSearchResultsChanged;
        }

        void concordanceWindow_CurrentConcordanceSearchResultsChanged(object sender, EventArgs e)
        {
            // An index of -1 disables the command. Otherwise the index must be below the last
            // history position. Example: with 3 entries the last position is 2, so indexes 0 and 1
            // enable the command and 2 disables it. An empty history gives a bound of -1, which no
            // non-negative index passes.
            Enabled = (_concordanceWindow.CurrentConcordanceSearchResultsIndex != -1 &&
                (_concordanceWindow.CurrentConcordanceSearchResultsIndex < (_concordanceWindow.EditorTranslationProvider.ConcordanceSearchHistory.Count - 1)));
        }

        public override void Execute()
        {
            _concordanceWindow.CurrentConcordanceSearchResultsIndex++;
        }
    }
}
