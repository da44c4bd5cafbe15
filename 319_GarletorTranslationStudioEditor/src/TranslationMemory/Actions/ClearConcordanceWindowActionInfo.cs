/*
 * Metadata that places ClearConcordanceWindowAction as a small, user-visible button on the
 * concordance search view part, in the translation memory window category.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ClearConcordanceWindowActionInfo : IActionMetaData
    {
        public string Id => "ClearConcordanceWindowAction";

        public string Text => StringResources.ClearConcordanceWindowAction_Name;

        public string TooltipText => StringResources.ClearConcordanceWindowAction_Description;

        public Icon Icon => ImageResources.ClearConcordanceWindow;

        /// <summary>
        /// The Explorer site type and the ConcordanceSearchViewPart id match the add-term metadata,
        /// so both buttons sit on the same part.
        /// </summary>
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Explorer;

        public string TargetCommandBarSiteId => "EditorView.ConcordanceSearchViewPart";

        public string Category => StringResources.Category_Editor_TMWindow;

        /// <summary>
        /// The shortcut cannot be changed, and the action class declares no Shortcut attribute.
        /// </summary>
        public bool CanChangeShortcut => false;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof (ClearConcordanceWindowAction);

        public ActionSize Size => ActionSize.Small;

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
