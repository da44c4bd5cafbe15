/*
 * Registers the confirm-and-translate-until-next-fuzzy-match command on the EditorView site with
 * Ctrl+Alt+B. It has no state or overrides; the action only passes NextTranslateToFuzzySegment to
 * the shared confirm base class, so all further behaviour belongs to that base. The metadata gives
 * it a text-sized button with no icon and an empty tooltip. It keeps the base's default style
 * rather than text-only.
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
    class ConfirmAndTranslateUntilNextFuzzyMatchActionInfo : IActionMetaData
    {
        public string Id => "ConfirmAndTranslateUntilNextFuzzyMatchAction";
        public string Text => StringResources.ConfirmAndTranslateUntilNextFuzzyMatchAction;
        public string TooltipText => string.Empty;
        public string Category => StringResources.Category_Editor;
        public Icon Icon { get; } = null;
        public ActionSize Size { get; } = ActionSize.SizeToText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ConfirmAndTranslateUntilNextFuzzyMatchAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = new System.Collections.Generic.List<IActionLocation>();
    }

    /// <summary>
    /// Unlike the other confirm actions, which combine the same key flags, this chord uses a letter
    /// key.
    /// </summary>
    [Shortcut(Keys.Control | Keys.Alt | Keys.B)]
    class ConfirmAndTranslateUntilNextFuzzyMatchAction : AbstractConfirmSegmentAction
    {
        /// <summary>
        /// SegmentNavigationFilter.NextTranslateToFuzzySegment makes the base class stop at the next fuzzy
        /// match.
        /// </summary>
        public ConfirmAndTranslateUntilNextFuzzyMatchAction(IActiveSegmentCondition condition,
                                                            IEditorPreferences editorPreferences,
                                                            ILogger<ConfirmAndTranslateUntilNextFuzzyMatchAction> log)
            : base(condition, editorPreferences, SegmentNavigationFilter.NextTranslateToFuzzySegment, log) {}
    }
}
