/*
 * Metadata that registers AddNewTermInConcordanceAction as a small, user-visible button on the
 * concordance search view part, in the translation memory window category.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class AddNewTermInConcordanceActionInfo : IActionMetaData
    {
        public string Id => "AddNewTermAction";

        public Icon Icon => ImageResources.InsertTerm;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Explorer;

        /// <summary>
        /// Places the button on the concordance view part, the same site that
        /// ClearConcordanceWindowActionInfo uses.
        /// </summary>
        public string TargetCommandBarSiteId => "EditorView.ConcordanceSearchViewPart";

        public string Category => StringResources.Category_Editor_TMWindow;

        public string Text => StringResources.AddNewTermAction_Name;

        /// <summary>
        /// The tooltip reuses the name resource instead of a separate description.
        /// </summary>
        public string TooltipText => StringResources.AddNewTermAction_Name;

        public ActionSize Size => ActionSize.Small;

        /// <summary>
        /// The shortcut is fixed, and the action class declares no Shortcut attribute.
        /// </summary>
        public bool CanChangeShortcut => false;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(AddNewTermInConcordanceAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
