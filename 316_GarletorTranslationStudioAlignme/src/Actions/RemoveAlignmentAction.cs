/*
 * Turns the alignment editor service's RemoveAlignment call into a command-bar action on
 * Ctrl+Alt+D. Enabled follows the injected remove-alignments condition: it is taken once in OnInit
 * and refreshed on each ValueChanged, so the command is available while that condition holds.
 */
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	[Shortcut(Keys.Control | Keys.Alt | Keys.D)]
	internal class RemoveAlignmentAction : AbstractAction
    {
		#region Fields
		private readonly IAlignmentEditorService _alignmentEditorService;

		private readonly IRemoveAlignmentsCondition _condition;

		#endregion

		#region Constructor

		public RemoveAlignmentAction(IAlignmentEditorService alignmentEditorService, IRemoveAlignmentsCondition condition) 
        {
			_alignmentEditorService = alignmentEditorService;
			_condition = condition;
		}

		#endregion

		#region Methods
		protected override void OnInit()
        {
            base.OnInit();

            // Without the direct assignment after subscribing, the action would keep its default
            // Enabled value until the condition first raised ValueChanged.
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
			_alignmentEditorService.RemoveAlignment();
        }

		#endregion
	}
}
