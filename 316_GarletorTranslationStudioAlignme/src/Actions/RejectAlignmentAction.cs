/*
 * Wraps the alignment editor service's RejectAlignment call as a command-bar action bound to
 * Ctrl+Shift+J. Enabled is copied from the injected active-alignment-confirmed condition in OnInit
 * and on each ValueChanged. As a result, reject is offered while the active alignment counts as
 * confirmed.
 */
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	[Shortcut(Keys.Control | Keys.Shift | Keys.J)]
	internal class RejectAlignmentAction : AbstractAction
	{	
		#region Fields
		private readonly IAlignmentEditorService _alignmentEditorService;

		private readonly IActiveAlignmentConfirmedCondition _condition;

		#endregion

		#region Constructor

		public RejectAlignmentAction(IAlignmentEditorService alignmentEditorService, IActiveAlignmentConfirmedCondition condition)
		{
			_alignmentEditorService = alignmentEditorService;
			_condition = condition;
		}

		#endregion

		#region Methods
		protected override void OnInit()
        {
            base.OnInit();

            // Subscribe first, then copy the current value, so Enabled is right both now and after
            // later changes.
            _condition.ValueChanged += _condition_ValueChanged;

            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
			_alignmentEditorService.RejectAlignment();
        }

		#endregion
	}
}
