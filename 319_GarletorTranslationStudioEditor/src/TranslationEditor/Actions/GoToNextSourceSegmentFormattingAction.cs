/*
 * Defines an editor command that moves to the next source segment formatting in the side-by-side
 * view. The metadata class tells the command bar system its fixed Id, localized name and tooltip,
 * editor-view placement and category, with no icon and a shortcut users cannot change. The action
 * follows an active-segment condition: it is enabled only while that condition's value is true. On
 * Execute it hands the move to the active document's side-by-side view.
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
  internal class GoToNextSourceSegmentFormattingActionInfo : IActionMetaData
	{
        public string Id => "GoToNextSourceSegmentFormattingAction";

        public string Text => StringResources.GoToNextSourceSegmentFormattingAction_Name;

        public string TooltipText => StringResources.GoToNextSourceSegmentFormattingAction_Description;

        public System.Drawing.Icon Icon => null;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.EditorView;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        /// <summary>
        /// Fixed at false, so the key combination from the Shortcut attribute stays as declared.
        /// </summary>
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(GoToNextSourceSegmentFormattingAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        public ActionSize Size => ActionSize.Small;
    }

    [Shortcut(Keys.Alt|Keys.Control|Keys.Space|Keys.LButton|Keys.RButton|Keys.MButton)]
	internal class GoToNextSourceSegmentFormattingAction : AbstractAction
	{
		private readonly IActiveSegmentCondition _condition;

		public GoToNextSourceSegmentFormattingAction(IActiveSegmentCondition condition)
		{
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			// Subscribing first and then reading Value keeps Enabled in step with later changes as
			// well as the state at init time.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// Without an active document there is nothing to move in, and a view of another type
			// is skipped by the null-conditional call.
			if (_condition.ActiveDocument != null)
			{
				var ev = _condition.ActiveDocument.ActiveView as SideBySideDocumentEditingView;
				ev?.GoToNextSourceSegmentFormatting();
			}
		}
	}
}
