/*
 * Exposes a command-bar action that moves to the next alignment by running the go-to view model's
 * NextCommand. Its Enabled flag mirrors the injected alignment-mode condition. The flag is copied
 * once in OnInit and again on each ValueChanged, so the button follows the session state.
 */
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.GoTo;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	[Shortcut(Keys.Control | Keys.Space | Keys.Back)]
	internal class NextAlignmentAction : AbstractAction
    {
		#region Fields

        private readonly IAlignmentGoToViewModel _goToViewModel;

        private readonly IActiveAlignmentSessionInAlignmentModeCondition _condition;

		#endregion

		#region Constructor

		public NextAlignmentAction(IAlignmentGoToViewModel goToViewModel, IActiveAlignmentSessionInAlignmentModeCondition condition)
        {
            _goToViewModel = goToViewModel;
            _condition = condition;
        }

		#endregion

		#region Methods
		protected override void OnInit()
        {
            base.OnInit();

            // Subscribing before reading the value means a change that arrives in between still
            // updates Enabled. Without the assignment below, Enabled would keep its default until
            // the condition first changed.
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            _goToViewModel.NextCommand.Execute(null);
        }

		#endregion
	}
}
