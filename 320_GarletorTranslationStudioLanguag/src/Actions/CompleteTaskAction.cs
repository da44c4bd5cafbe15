using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;
using Garletor.TranslationStudio.LanguageCloud.CompleteTask;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	/// <summary>
	/// Completes the selected cloud tasks, or the task of the selected files, through the complete task worker.
	/// </summary>
	internal class CompleteTaskAction : AbstractAction
	{
		private readonly ISelectedFileForCompleteTaskCondition _fileCondition;
		private readonly ISelectedTasksForCompleteTasksCondition _condition;
		private readonly ICompleteTaskWorker _worker;

		public CompleteTaskAction(ISelectedFileForCompleteTaskCondition fileCondition, ISelectedTasksForCompleteTasksCondition condition, ICompleteTaskWorker completeTaskWorker)
		{
			_fileCondition = fileCondition;
			_condition = condition;
			_worker = completeTaskWorker;
		}

		protected override void OnInit()
		{
			_fileCondition.ValueChanged += ConditionValueChanged;
			_condition.ValueChanged += ConditionValueChanged;
			Enabled = _condition.Value || _fileCondition.Value;
			base.OnInit();
		}

		private void ConditionValueChanged(ICondition condition)
		{
			Enabled = _condition.Value || _fileCondition.Value;
		}

		public override void Execute()
		{
			// Selected tasks come first; otherwise the tasks of the selected files.
			if (_condition.Value)
			{
				_worker.ExecuteAsync(_condition.Project, _condition.Tasks, null);
			}
			else
			{
				_worker.ExecuteAsync(_fileCondition.Project, _fileCondition.SelectedTasks, _fileCondition.Files);
			}
		}
	}
}
