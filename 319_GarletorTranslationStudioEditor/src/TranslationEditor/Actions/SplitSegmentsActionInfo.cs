/*
 * Metadata for the split-segments action: a small control on the editor view site, with text,
 * tooltip and category from string resources, an image resource as icon, and ActionType naming the
 * action class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class SplitSegmentsActionInfo : IActionMetaData
    {
        /// <summary>
        /// nameof ties this id to the action class name, so a rename updates both.
        /// </summary>
        public string Id => nameof(SplitSegmentsAction);

        public string Text => StringResources.SplitSegmentsAction;

        public string TooltipText => StringResources.SplitSegmentsAction_Tooltip;

        public string Category => StringResources.Category_Editor;

        public Icon Icon => ImageResources.segments_split;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => EditorSiteIds.EditorView;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(SplitSegmentsAction);

        /// <summary>
        /// An empty location list leaves the editor view site as the only placement.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
