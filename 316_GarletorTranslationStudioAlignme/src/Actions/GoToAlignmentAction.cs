using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.GoTo;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Shows the go-to pane of the alignment editor with the focus in it; enabled while an alignment of two documents
	/// is active.
	/// </summary>
	[Shortcut(Keys.Control | Keys.G)]
	internal class GoToAlignmentAction : AbstractAction
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IActiveAlignmentSessionInAlignmentModeCondition _condition;

		public GoToAlignmentAction(IEventAggregator eventAggregator, IActiveAlignmentSessionInAlignmentModeCondition condition)
		{
			_eventAggregator = eventAggregator;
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
			_eventAggregator.Publish(new ShowAlignmentGoToViewEvent(true));
		}
	}
}
