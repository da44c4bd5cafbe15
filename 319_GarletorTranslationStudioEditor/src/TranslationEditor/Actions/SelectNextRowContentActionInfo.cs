/*
 * Metadata for the extend-to-next-row action: a small control on the editor view site, text and
 * tooltip from string resources, no icon, and ActionType pointing at the action class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class SelectNextRowContentActionInfo : IActionMetaData
    {
        /// <summary>
        /// Uses nameof, like the action's constructor, so both ids follow any rename of the class.
        /// </summary>
        public string Id => nameof(SelectNextRowContentAction);

        public string Text => StringResources.SelectNextRowContentAction_Name;

        public string TooltipText => StringResources.SelectNextRowContentAction_Description;

        public string Category => StringResources.Category_Editor;

        public Icon Icon => null;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => EditorSiteIds.EditorView;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(SelectNextRowContentAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
