using System;
using System.Windows;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.View;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Pages
{
	/// <summary>
	/// The new project wizard's first page: the one-step page over the wizard's data, whose view model the
	/// <see cref="OneStepViewModelBuilder"/> builds.
	/// </summary>
	public class OneStepWizardPage : AbstractWPFWizardPage<IProjectWizardData>
	{
		private readonly OneStepView _view;
		private bool _isFirstTimeLoad = true;

		public OneStepWizardPage()
		{
			_view = new OneStepView();
			_view.Loaded += View_Loaded;
			SetControl(_view);
		}

		public override void OnShow(bool first, bool back)
		{
			CanFinish = false;
		}

		protected override IWizardPageViewModel BuildViewModel(IWizardPageSite<IProjectWizardData> site)
		{
			var (oneStepViewModel, filesViewModel) = new OneStepViewModelBuilder().Build(site, new ProjectReferenceProvider(site.Data.ProjectManagementService));
			_view.FilesView.DataContext = filesViewModel;
			return oneStepViewModel;
		}

		/// <summary>
		/// The page's model is loaded (which makes the wizard's project), and bound, once the view first shows; then
		/// the files part takes the project.
		/// </summary>
		private void View_Loaded(object sender, RoutedEventArgs e)
		{
			if (_isFirstTimeLoad)
			{
				ViewLoaded();
				_view.DataContext = ViewModel;
				((FilesViewModel)_view.FilesView.DataContext).WindowLoadedCommand.Execute(e);
				_isFirstTimeLoad = false;
			}
		}

		public override void Dispose()
		{
			((IDisposable)ViewModel)?.Dispose();
			_view.Loaded -= View_Loaded;
		}
	}
}
