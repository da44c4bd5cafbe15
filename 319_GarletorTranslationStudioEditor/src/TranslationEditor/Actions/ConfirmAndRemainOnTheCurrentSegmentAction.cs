/*
 * Registers a command that confirms the active segment without moving on. The metadata gives it a
 * text-sized button, an empty tooltip and no icon. The action passes RemainOnCurrentSegment to the
 * shared confirm base class and does nothing else. Unlike the next-segment variants, it does not
 * set a text-only style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Common.Statistics;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ConfirmAndRemainOnTheCurrentSegmentActionInfo : IActionMetaData
    {
        public string Id => "ConfirmAndRemainOnTheCurrentSegmentAction";
        public string Text => StringResources.ConfirmAndRemainOnTheCurrentSegmentAction;
        public string TooltipText => string.Empty;
        public string Category => StringResources.Category_Editor;
        public Icon Icon { get; } = null;
        public ActionSize Size { get; } = ActionSize.SizeToText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ConfirmAndRemainOnTheCurrentSegmentAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = new System.Collections.Generic.List<IActionLocation>();
    }

    /// <summary>
    /// Adds Shift to the confirm-and-move-to-next chord, whose flags are otherwise the same, so the
    /// three confirm shortcuts differ only by their modifiers.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Alt | Keys.Shift |
              Keys.LButton | Keys.MButton | Keys.Back)]
    class ConfirmAndRemainOnTheCurrentSegmentAction : AbstractConfirmSegmentAction
    {
        /// <summary>
        /// SegmentNavigationFilter.RemainOnCurrentSegment is passed to the shared base class; staying on the segment
        /// depends on how the base handles this filter.
        /// </summary>
        public ConfirmAndRemainOnTheCurrentSegmentAction(IActiveSegmentCondition condition,
                                                         IEditorPreferences editorPreferences,
                                                         ILogger<ConfirmAndRemainOnTheCurrentSegmentAction> log)
            : base(condition, editorPreferences, SegmentNavigationFilter.RemainOnCurrentSegment, log) {}
    }
}
