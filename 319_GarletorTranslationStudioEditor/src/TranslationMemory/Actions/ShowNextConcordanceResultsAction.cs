/*
 * Registers a concordance window command that moves through the concordance search history by
 * lowering the window's current results index. In OnInit the action takes the window from the
 * editor service and listens for changes to the current results, recomputing Enabled on each one.
 * Execute only decrements the index and relies on the window for everything else.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class ShowNextConcordanceResultsActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id => "ShowNextConcordanceResultsAction";

        public string Text => StringResources.ShowNextConcordanceResultsAction_Name;

        public string TooltipText => StringResources.ShowNextConcordanceResultsAction_Description;

        public Icon Icon => ImageResources.NextConcordanceHistory;

        public ActionSize Size => ActionSize.SmallOnly;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DockableWindow;

        public string TargetCommandBarSiteId => "EditorView.ConcordanceSearchViewPart";

        public string Category => StringResources.Category_Editor_TMWindow;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ShowNextConcordanceResultsAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        #endregion
    }


    class ShowNextConcordanceResultsAction : AbstractAction
    {
        /// <summary>
        /// Set in OnInit. Execute and the handler use it without a null check, so the action must
        /// be initialized before either runs.
        /// </summary>
        private IConcordanceSearchWindow _concordanceWindow;
        private readonly IEditorService _editorService;

        public ShowNextConcordanceResultsAction(IEditorService editorService)
        {
            // The command stays disabled until the first results-changed event, because OnInit
            // does not compute an initial state.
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
            // Enabled only while the index is above 0. Example: at index 2 the command steps to 1
            // and then to 0, and at 0 it is disabled.
            Enabled = (_concordanceWindow.CurrentConcordanceSearchResultsIndex > 0);
        }

        public override void Execute()
        {
            _concordanceWindow.CurrentConcordanceSearchResultsIndex--;
        }
    }
}
