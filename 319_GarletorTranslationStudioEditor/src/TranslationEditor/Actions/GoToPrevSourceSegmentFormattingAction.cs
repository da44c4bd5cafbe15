/*
 * Mirrors the next-formatting command but moves backwards to the previous source segment
 * formatting in the side-by-side view. The metadata class gives the command bar system an Id,
 * localized texts, editor-view placement and category, no icon and a fixed shortcut. The action
 * takes its enabled state from an active-segment condition and updates it on every ValueChanged
 * event. Execute works only when there is an active document whose active view is side-by-side.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class GoToPreviousSourceSegmentFormattingActionInfo : IActionMetaData
	{
        public string Id => "GoToPreviousSegmentFormattingAction";

        public string Text => StringResources.GoToPreviousSourceSegmentFormattingAction_Name;

        public string TooltipText => StringResources.GoToPreviousSourceSegmentFormattingAction_Description;

        public System.Drawing.Icon Icon => null;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.EditorView;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        /// <summary>
        /// False keeps the Shortcut attribute's combination as the only binding.
        /// </summary>
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(GoToPrevSourceSegmentFormattingAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        public ActionSize Size => ActionSize.Small;
    }

	[Shortcut(Keys.Alt|Keys.Control|Keys.Space|Keys.LButton|Keys.MButton)]
	internal class GoToPrevSourceSegmentFormattingAction : AbstractAction
	{
		private readonly IActiveSegmentCondition _condition;

		public GoToPrevSourceSegmentFormattingAction(IActiveSegmentCondition condition)
		{
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			// The handler keeps Enabled synced after init, and the direct read sets it for the
			// current state.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// A missing document or a view of another type makes Execute a no-op.
			if (_condition.ActiveDocument != null)
			{
				var ev = _condition.ActiveDocument.ActiveView as SideBySideDocumentEditingView;
				ev?.GoToPreviousSourceSegmentFormatting();
			}
		}
	}
}
