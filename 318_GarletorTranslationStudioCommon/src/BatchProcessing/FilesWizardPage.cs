/*
 * Batch processing wizard page where the user checks the project files to process. It is shown in
 * project mode or for a published project. On Next it stores the checked files in the wizard data
 * as SelectedTranslatableFiles, where later pages read them.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;
using System.Windows.Controls;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using System.Windows.Forms.Integration;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	internal class FilesWizardPage : AbstractInternalWizardPage<IBatchProcessingWizardData>
	{
		#region Overrides of AbstractWizardPage<IBatchProcessingWizardData>

		private FilesWizardPageView _control;
		private FilesWizardPageViewModel _viewModel;

		protected override void OnInit(IWizardPageSite<IBatchProcessingWizardData> site)
		{
			Available = (site.Data.Mode == BatchProcessingMode.Project
				|| site.Data.Project.IsPublished);
			_viewModel = new FilesWizardPageViewModel(site.Data.Project);
			_control = new FilesWizardPageView { DataContext = _viewModel };
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override bool OnNext()
		{
			// At least one file must be checked; otherwise an error is shown and the wizard stays
			// on this page.
			var selectedFiles = _viewModel.GetCheckedFiles();
			if (selectedFiles.Length == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.BatchProcessingWizard_FilesWizardPage_SelectFile);
				return false;
			}
			Site.Data.SelectedTranslatableFiles = selectedFiles;
			return true;
		}

		public override void OnShow(bool first, bool back)
		{
			// The view model receives the wizard data only on the first forward show.
			if (!back && first)
			{
				_viewModel.WizardData = Site.Data;
			}
		}

		public override void Dispose()
		{
			_control.Dispose();
		}
		#endregion
	}
}
