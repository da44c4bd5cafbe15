/*
 * Mirrors the next-alignment action but runs the go-to view model's PreviousCommand. Enabled
 * tracks the injected alignment-mode condition: it is set from the condition's value in OnInit and
 * refreshed on every ValueChanged event.
 */
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.GoTo;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	[Shortcut(Keys.Control | Keys.Space | Keys.RButton | Keys.MButton)]
	internal class PreviousAlignmentAction : AbstractAction
    {
		#region Fields
		private readonly IAlignmentGoToViewModel _goToViewModel;

        private readonly IActiveAlignmentSessionInAlignmentModeCondition _condition;

		#endregion

		#region Constructor

		public PreviousAlignmentAction(IAlignmentGoToViewModel goToViewModel, IActiveAlignmentSessionInAlignmentModeCondition condition)
        {
            _goToViewModel = goToViewModel;
            _condition = condition;
        }

		#endregion

		#region Methods
		protected override void OnInit()
        {
            base.OnInit();

            // Hook the event before copying the current value so that a change arriving in between
            // still updates Enabled. The copy covers the state that existed before the
            // subscription.
            _condition.ValueChanged += _condition_ValueChanged;

            Enabled = _condition.Value;
        }

        /// <summary>
        /// The event argument is not used; the stored condition is read again.
        /// </summary>
        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            _goToViewModel.PreviousCommand.Execute(null);
        }

		#endregion
	}
}
