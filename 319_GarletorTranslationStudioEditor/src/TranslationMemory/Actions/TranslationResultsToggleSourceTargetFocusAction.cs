/*
 * Registers a translation memory window command that toggles focus between the source and target
 * sides of the window's results. In OnInit the action takes the window from the editor service and
 * sets Enabled from whether the window has results. It repeats that check whenever the current
 * search result changes. Execute only asks the window to toggle.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    class TranslationResultsToggleSourceTargetFocusActionInfo : IActionMetaData
    {
        #region IActionMetaData Members

        public string Id => "TranslationResultsToggleSourceTargetFocusAction";

        public string Text => StringResources.TranslationResultsToggleSourceTargetFocusAction_Name;

        public string TooltipText => StringResources.TranslationResultsToggleSourceTargetFocusAction_Description;

        /// <summary>
        /// No icon is supplied for this command.
        /// </summary>
        public System.Drawing.Icon Icon => null;

        public ActionSize Size => ActionSize.SmallOnly;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DockableWindow;

        public string TargetCommandBarSiteId => "EditorView.TranslationMemoryViewPart";

        public string Category => StringResources.Category_Editor_TMWindow;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(TranslationResultsToggleSourceTargetFocusAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        #endregion
    }
    /// <summary>
    /// The default binding is Alt+T. Users may rebind it, since CanChangeShortcut returns true.
    /// </summary>
    [ShortcutAttribute(Keys.T | Keys.Alt)]
    class TranslationResultsToggleSourceTargetFocusAction : AbstractAction
    {
        /// <summary>
        /// Assigned in OnInit. Execute and UpdateEnabled both read it, so OnInit must run before
        /// either.
        /// </summary>
        private ITranslationMemoryWindow _translationMemoryWindow;
        private readonly IEditorService _editorService;

        public TranslationResultsToggleSourceTargetFocusAction(IEditorService editorService)
        {
            // Starts disabled until OnInit reads the window's state.
            Enabled = false;
            _editorService = editorService;
        }

        protected override void OnInit()
        {
            _translationMemoryWindow = _editorService.TranslationMemoryWindow;
            _translationMemoryWindow.CurrentSearchResultChanged += _translationMemoryWindow_CurrentSearchResultChanged;
            // Called right after subscribing so the state is correct without waiting for a result
            // change.
            UpdateEnabled();
        }

        void _translationMemoryWindow_CurrentSearchResultChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        public override void Execute()
        {
            _translationMemoryWindow.ToggleSourceTargetFocus();
        }

        #region Private Methods

        private void UpdateEnabled()
        {
            // Enabled exactly when the window reports results. With no results, the toggle is
            // unavailable.
            Enabled = _translationMemoryWindow.HasResults;
        }

        #endregion
    }
}
