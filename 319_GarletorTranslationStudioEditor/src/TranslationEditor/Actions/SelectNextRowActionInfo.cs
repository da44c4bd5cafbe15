/*
 * Metadata that registers the select-next-row action as a small control on the editor view site,
 * with text and tooltip from string resources and no icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class SelectNextRowActionInfo : IActionMetaData
    {
        /// <summary>
        /// nameof keeps this id equal to the class name, which the action also passes to its base
        /// constructor.
        /// </summary>
        public string Id => nameof(SelectNextRowAction);

        public string Text => StringResources.SelectNextRowAction;

        public string TooltipText => StringResources.SelectNextRowAction_Description;

        public string Category => StringResources.Category_Editor;

        public Icon Icon => null;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => EditorSiteIds.EditorView;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(SelectNextRowAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
