/*
 * Closes the active alignment session through the alignment editor service, which asks first
 * whether to save unsaved changes. The action's Enabled state follows the active-session
 * condition, and Ctrl+Shift+W runs it.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Closes the active alignment session (asking first to save its changes); enabled while a session is active.
	/// </summary>
	[Shortcut(Keys.Control | Keys.Shift | Keys.W)]
	internal class CloseActiveAlignmentSessionAction : AbstractAction
	{
		private readonly IAlignmentEditorService _alignmentEditorService;
		private readonly IActiveAlignmentSessionCondition _condition;

		public CloseActiveAlignmentSessionAction(IAlignmentEditorService alignmentEditorService, IActiveAlignmentSessionCondition condition)
		{
			_alignmentEditorService = alignmentEditorService;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();

			// Subscribing before reading the value keeps Enabled in step with the condition from
			// initialization on.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// With no active session there is nothing to close, so nothing happens.
			if (_alignmentEditorService.ActiveAlignmentSession != null)
			{
				_alignmentEditorService.CloseAlignmentSession(_alignmentEditorService.ActiveAlignmentSession);
			}
		}
	}
}
