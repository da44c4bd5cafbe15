/*
 * Registers a command that confirms the active segment and moves to the next unconfirmed one,
 * keeping its icon and tooltip in step with the active document. The metadata starts with the icon
 * for an unspecified confirmation level. Once initialised, the action replaces that icon with the
 * one for the level the active document uses when confirming. It refreshes on init and again each
 * time the injected segment condition reports an active document view change; the same condition
 * is also passed to the base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.Statistics;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ConfirmAndMoveToNextUnconfirmedSegmentActionInfo : IActionMetaData
    {
        public string Id => "ConfirmAndMoveToNextUnconfirmedSegmentAction";
        public string Text => StringResources.ConfirmAndMoveToNextUnconfirmedSegmentAction;
        public string TooltipText => string.Empty;
        public string Category => StringResources.Category_Editor;
        public Icon Icon => StatisticsUtil.GetConfirmationLevelIcon(ConfirmationLevel.Unspecified);
        public ActionSize Size => ActionSize.SizeToText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ConfirmAndMoveToNextUnconfirmedSegmentAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = new System.Collections.Generic.List<IActionLocation>();
    }

    [Shortcut(Keys.Control | Keys.LButton |
              Keys.MButton | Keys.Back)]
    class ConfirmAndMoveToNextUnconfirmedSegmentAction : AbstractConfirmSegmentAction
    {
        /// <summary>
        /// The same condition instance the base receives, kept here to reach ActiveDocument and its
        /// view-change event.
        /// </summary>
        private readonly IActiveSegmentCondition _condition;

        /// <summary>
        /// Passes SegmentNavigationFilter.NextUnconfirmedSegment to the base class.
        /// </summary>
        public ConfirmAndMoveToNextUnconfirmedSegmentAction(IActiveSegmentCondition condition,
                                                            IEditorPreferences editorPreferences,
                                                            ILogger<ConfirmAndMoveToNextUnconfirmedSegmentAction> log)
            : base(condition, editorPreferences, SegmentNavigationFilter.NextUnconfirmedSegment, log)
        {
            Style = ActionStyle.TextOnly;
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Runs before subscribing so that the first icon and tooltip reflect any document that
            // is already open.
            UpdateIconsAndToolTips();

            _condition.ActiveDocumentViewChanged += _condition_ActiveDocumentViewChanged;
        }

        private void _condition_ActiveDocumentViewChanged(object sender, EventArgs e)
        {
            UpdateIconsAndToolTips();
        }

        private void UpdateIconsAndToolTips()
        {
            // With no active document, the icon and tooltip from the last refresh, or the ones set
            // at construction, stay as they are.
            if (_condition.ActiveDocument is null) return;

            var updateConfirmLevel = _condition.ActiveDocument.Descriptor.ConfirmedConfirmationLevel;

            Icon = StatisticsUtil.GetConfirmationLevelIcon(updateConfirmLevel);

            // Only the two approved levels get their own label; every other level, such as
            // Translated or Unspecified, falls back to the Translated label in the same tooltip
            // format.
            ToolTipText = updateConfirmLevel switch
            {
                ConfirmationLevel.ApprovedTranslation => string.Format(StringResources.ConfirmSegmentAction_ToolTip, StringResources.ConfirmationLevel_ApprovedTranslation),
                ConfirmationLevel.ApprovedSignOff => string.Format(StringResources.ConfirmSegmentAction_ToolTip, StringResources.ConfirmationLevel_ApprovedSignOff),
                _ => string.Format(StringResources.ConfirmSegmentAction_ToolTip, StringResources.ConfirmationLevel_Translated)
            };
        }
    }
}
