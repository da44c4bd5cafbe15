using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral
{
	/// <summary>
	/// The new project wizard's page of the project's details, over the project the first page made (made anew
	/// when the first page makes the project anew).
	/// </summary>
	public class ProjectGeneralWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		private readonly ProjectGeneralView _view = new ProjectGeneralView();
		private ProjectGeneralViewModel _viewModel;

		public override IWizardControl GetControl()
		{
			return _view;
		}

		public override void OnShow(bool first, bool back)
		{
			if (_viewModel == null || _viewModel.Project != Site.Data.Project)
			{
				_viewModel = new ProjectGeneralViewModel(Site.Data.Project, new CustomersProvider(Site.Data.ProjectsProvider.CustomerProvider));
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
