using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Workers;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Reverts the native target files selected to bilingual files through the revert to XLIFF worker; enabled while
	/// such files are selected.
	/// </summary>
	internal class RevertToXliffAction : AbstractAction
	{
		private readonly ISelectedNativeTargetTranslatableFileCondition _condition;
		private readonly IRevertToXliffWorker _revertToXliffWorker;

		public RevertToXliffAction(ISelectedNativeTargetTranslatableFileCondition condition, IRevertToXliffWorker revertToXliffWorker)
		{
			_condition = condition;
			_revertToXliffWorker = revertToXliffWorker;
		}

		protected override void OnInit()
		{
			_condition.ValueChanged += condition => Enabled = _condition.Value;
			Enabled = _condition.Value;
			base.OnInit();
		}

		public override void Execute()
		{
			_revertToXliffWorker.Revert(_condition.Project, _condition.Files);
		}
	}
}
