using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// A files view action that asks the folder tree to run an operation on the folder selected
	/// (<see cref="FileDataOperationEvent"/>); it is enabled while its condition holds.
	/// </summary>
	internal abstract class AbstractFileDataOperationAction : AbstractAction
	{
		private readonly ICondition _condition;
		private readonly IEventAggregator _eventAggregator;
		private readonly FileDataOperation _operation;

		protected AbstractFileDataOperationAction(ICondition condition, IEventAggregator eventAggregator, FileDataOperation operation)
		{
			_condition = condition;
			_eventAggregator = eventAggregator;
			_operation = operation;
		}

		protected override void OnInit()
		{
			_condition.ValueChanged += condition => Enabled = _condition.Value;
			Enabled = _condition.Value;
			base.OnInit();
		}

		public override void Execute()
		{
			_eventAggregator.Publish(new FileDataOperationEvent(_operation));
		}
	}
}
