/*
 * Moves keyboard focus to the active document view and carries a Shortcut attribute. Its enabled
 * state follows the injected condition, set once in OnInit and then updated by the condition's
 * ValueChanged event.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	[Shortcut(Keys.Control | Keys.Space | Keys.ShiftKey)]
	internal class FocusEditorAction : AbstractAction
	{
		private readonly IActiveDocumentViewCondition _condition;

		public FocusEditorAction(IActiveDocumentViewCondition condition)
		{
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// Assumes an active view exists, which Enabled tracks through the condition's Value.
			_condition.ActiveView.Focus();
		}
	}
}
