/*
 * Releases a cloud task, chosen either directly as a selected task or through the selected files.
 * Two conditions drive it, and the action is enabled while either condition holds. Both
 * conditions' change events recompute Enabled, so the state follows the selection.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;
using Garletor.TranslationStudio.LanguageCloud.ReleaseTask;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class ReleaseTaskAction : AbstractAction
	{
		private readonly ISelectedFileForReleaseTaskCondition _fileCondition;
		private readonly ISelectedTaskForReleaseTaskCondition _condition;
		private readonly IReleaseTaskWorker _worker;

		public ReleaseTaskAction(ISelectedFileForReleaseTaskCondition fileCondition, ISelectedTaskForReleaseTaskCondition condition, IReleaseTaskWorker releaseTaskWorker)
		{
			_fileCondition = fileCondition;
			_condition = condition;
			_worker = releaseTaskWorker;
		}

	    protected override void OnInit()
	    {
	        _fileCondition.ValueChanged += _condition_ValueChanged;
	        _condition.ValueChanged += _condition_ValueChanged;
	        // Enabled is set before base initialisation runs, so the state is correct from the
	        // start.
	        Enabled = _condition.Value || _fileCondition.Value;
            base.OnInit();
	    }
	    private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value || _fileCondition.Value;
		}

		public override void Execute()
		{
			// The task condition wins when both hold; it supplies its first task. The project
			// always comes from the task condition and the files from the file condition,
			// whichever condition chose the task.
			var task = _condition.Value ? _condition.Tasks[0] : _fileCondition.SelectedTask;
			_worker.Execute(_condition.Project, task, _fileCondition.Files);
		}
	}
}
