/*
 * Metadata registering the select-row action as a small control on the editor view site, with
 * string-resource text and tooltip, no icon and no extra locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class SelectRowActionInfo : IActionMetaData
    {
        /// <summary>
        /// Matches the nameof id the action hands to its base constructor.
        /// </summary>
        public string Id => nameof(SelectRowAction);

        public string Text => StringResources.SelectRowAction;

        public string TooltipText => StringResources.SelectRowAction_Description;

        public string Category => StringResources.Category_Editor;

        public Icon Icon => null;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => EditorSiteIds.EditorView;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(SelectRowAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
