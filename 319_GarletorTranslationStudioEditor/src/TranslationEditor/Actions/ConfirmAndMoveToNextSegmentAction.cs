/*
 * Registers a command that confirms the active segment and moves to the next one. The metadata
 * gives it a text-sized button with no tooltip and no icon. The action only passes the
 * next-segment navigation filter to the shared confirm base class and sets a text-only style. Its
 * sibling confirm actions differ from it in the filter they pass and in their shortcut.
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
    class ConfirmAndMoveToNextSegmentActionInfo : IActionMetaData
    {
        public string Id => "ConfirmAndMoveToNextSegmentAction";
        public string Text => StringResources.ConfirmAndMoveToNextSegmentAction;
        public string TooltipText => string.Empty;
        public string Category => StringResources.Category_Editor;
        public Icon Icon { get; } = null;
        public ActionSize Size { get; } = ActionSize.SizeToText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ConfirmAndMoveToNextSegmentAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = new System.Collections.Generic.List<IActionLocation>();
    }

    /// <summary>
    /// The key flags are OR-ed into one chord, which differs from the next-unconfirmed action's
    /// shortcut only by the Alt flag.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Alt | Keys.LButton |
              Keys.MButton | Keys.Back)]
    class ConfirmAndMoveToNextSegmentAction : AbstractConfirmSegmentAction
    {
        /// <summary>
        /// Confirmation and navigation live in the base class; SegmentNavigationFilter.NextSegment
        /// sets which segment is reached next.
        /// </summary>
        public ConfirmAndMoveToNextSegmentAction(IActiveSegmentCondition condition,
                                                 IEditorPreferences editorPreferences,
                                                 ILogger<ConfirmAndMoveToNextSegmentAction> log)
            : base(condition, editorPreferences, SegmentNavigationFilter.NextSegment, log)
        {
            // The text-only style fits the metadata, which supplies no icon and sizes the button
            // to its text.
            Style = ActionStyle.TextOnly;
        }
    }
}
