/*
 * Metadata that registers the select-previous-row action as a small control on the editor view
 * site. It has text and tooltip from string resources, no icon, and no further locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class SelectPreviousRowActionInfo : IActionMetaData
    {
        /// <summary>
        /// Built with nameof, matching the id the action passes to its base constructor.
        /// </summary>
        public string Id => nameof(SelectPreviousRowAction);

        public string Text => StringResources.SelectPreviousRowAction;

        public string TooltipText => StringResources.SelectPreviousRowAction_Description;

        public string Category => StringResources.Category_Editor;

        public Icon Icon => null;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => EditorSiteIds.EditorView;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(SelectPreviousRowAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
