/*
 * Registers a concordance search command over source text on the EditorView site and binds it to
 * Ctrl+F3. All search behaviour lives in the shared base class. This action only supplies its id,
 * its display name and ConcordanceSearchMode.Source, which is the one difference from the
 * target-search action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ConcordanceSourceSearchActionInfo : IActionMetaData
    {
        public string Id => "ConcordanceSourceSearchAction";
        public string Text => StringResources.ConcordanceSourceSearchAction_Name;
        public string TooltipText => StringResources.ConcordanceSourceSearchAction_Name;
        public Icon Icon { get; } = null;
        public ActionSize Size { get; } = ActionSize.Default;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ConcordanceSourceSearchAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();
    }

    [Shortcut(Keys.Control | Keys.F3)]
    class ConcordanceSourceSearchAction : AbstractConcordanceSourceTargetSearchAction
    {
        /// <summary>
        /// Passing ConcordanceSearchMode.Source makes the base search the source side; the id
        /// string matches the metadata Id.
        /// </summary>
        public ConcordanceSourceSearchAction(IEditorService editorService)
            : base(editorService, "ConcordanceSourceSearchAction", PluginResources.ConcordanceSourceSearchAction_Name, ConcordanceSearchMode.Source)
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
