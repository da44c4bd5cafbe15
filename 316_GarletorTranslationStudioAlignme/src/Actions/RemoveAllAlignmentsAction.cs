/*
 * Runs the alignment editor service's RemoveAllAlignments as a command-bar action on
 * Ctrl+Alt+Shift+D, which is the single-removal shortcut plus Shift. Enabled is copied from the
 * injected alignments-to-remove condition in OnInit and again on every ValueChanged, so the button
 * tracks whether that condition currently holds.
 */
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	[Shortcut(Keys.Control | Keys.Alt | Keys.Shift | Keys.D)]
	internal class RemoveAllAlignmentsAction : AbstractAction
    {
		#region Fields
		private readonly IAlignmentEditorService _alignmentEditorService;

		private readonly IAlignmentsToRemoveCondition _condition;

		#endregion

		#region Constructor

		public RemoveAllAlignmentsAction(IAlignmentEditorService alignmentEditorService, IAlignmentsToRemoveCondition condition)
		{
			_alignmentEditorService = alignmentEditorService;
			_condition = condition;
		}

		#endregion

		#region Methods
		protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        /// <summary>
        /// The handler ignores its argument and re-reads the stored condition.
        /// </summary>
        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
			_alignmentEditorService.RemoveAllAlignments();
        }

		#endregion
	}
}
