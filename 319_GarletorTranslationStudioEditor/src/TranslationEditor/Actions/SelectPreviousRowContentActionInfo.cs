/*
 * Metadata for the extend-to-previous-row action: a small control on the editor view site, text
 * and tooltip from string resources, no icon, and ActionType tying it to the action class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class SelectPreviousRowContentActionInfo : IActionMetaData
    {
        /// <summary>
        /// nameof keeps this id in step with the class name and with the action's base constructor
        /// argument.
        /// </summary>
        public string Id => nameof(SelectPreviousRowContentAction);

        public string Text => StringResources.SelectPreviousRowContentAction_Name;

        public string TooltipText => StringResources.SelectPreviousRowContentAction_Description;

        public string Category => StringResources.Category_Editor;

        public Icon Icon => null;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => EditorSiteIds.EditorView;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(SelectPreviousRowContentAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
