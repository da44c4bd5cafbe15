/*
 * A wizard page that shows one BatchTaskView; its view model is built and loaded when the page is
 * first shown, and it saves the picked task sequence to the wizard data on Next or Finish.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask
{
	/// <summary>
	/// The new project wizard's page where the user picks the task sequence that prepares the project's files.
	/// </summary>
	public class BatchTaskWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		private readonly BatchTaskView _view = new BatchTaskView();
		private BatchTaskViewModel _viewModel;

		public override IWizardControl GetControl()
		{
			return _view;
		}

		public override void OnShow(bool first, bool back)
		{
			// Built only once, so coming back to the page keeps the user's pick instead of
			// reloading it.
			if (_viewModel == null)
			{
				_viewModel = new BatchTaskViewModel(Site.Data, new BatchTaskDataProvider(Site.Data.ProjectsProvider.Workflow));
				_viewModel.Load();
				_view.DataContext = _viewModel;
			}
		}

		public override bool OnNext()
		{
			_viewModel.Save();
			return true;
		}

		public override bool OnFinish()
		{
			_viewModel?.Save();
			return true;
		}

		public override void Dispose()
		{
			_view.Dispose();
		}
	}
}
