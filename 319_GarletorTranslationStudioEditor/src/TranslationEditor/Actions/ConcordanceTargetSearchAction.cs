/*
 * Registers a concordance search command over target text on the EditorView site and binds it to
 * Ctrl+Shift+F3. All search behaviour lives in the shared base class. This action only supplies
 * its id, its display name and ConcordanceSearchMode.Target, which is the one difference from the
 * source-search action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ConcordanceTargetSearchActionInfo : IActionMetaData
    {
        public string Id => "ConcordanceTargetSearchAction";
        public string Text => StringResources.ConcordanceTargetSearchAction_Name;
        public string TooltipText => StringResources.ConcordanceTargetSearchAction_Name;
        public Icon Icon { get; } = null;
        public ActionSize Size { get; } = ActionSize.Default;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ConcordanceTargetSearchAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();
    }

    /// <summary>
    /// Adds Shift to the source search's Ctrl+F3, so the two searches share a key and differ only
    /// by that modifier.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Shift | Keys.F3)]
    class ConcordanceTargetSearchAction : AbstractConcordanceSourceTargetSearchAction
    {
        /// <summary>
        /// Passing ConcordanceSearchMode.Target makes the base search the target side; the id
        /// string matches the metadata Id.
        /// </summary>
        public ConcordanceTargetSearchAction(IEditorService editorService)
            : base(editorService, "ConcordanceTargetSearchAction", StringResources.ConcordanceTargetSearchAction_Name, ConcordanceSearchMode.Target)
        {
        }

        #region AbstractAction

        /// <summary>
        /// UpdateAction runs once base initialisation has finished, so the first refresh sees a
        /// fully set-up base.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            UpdateAction();
        }

        #endregion
    }
}
