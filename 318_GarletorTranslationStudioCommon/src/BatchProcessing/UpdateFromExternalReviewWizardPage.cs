using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing.ExternalReviewMappings;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;
using Garletor.TranslationStudio.Common.BatchProcessing.UpdateFromExternalReview;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	/// <summary>
	/// Wizard page that lets the user map bilingual review files for the
	/// update-from-external-review task and stores the choice in the project's
	/// ImportFromReviewTaskSettings group.
	/// </summary>
	class UpdateFromExternalReviewWizardPage : AbstractInternalWizardPage<IBatchProcessingWizardData>
	{
		#region Fields

		private UpdateFromExternalReviewView _viewControl;
		#endregion

		#region AbstractInternalWizardPage<IBatchProcessingWizardData> Members

		protected override void OnInit(IWizardPageSite<IBatchProcessingWizardData> site)
		{
			var dataHelper = new DataControllerHelper(new PathWrapper(), GlobalServices.MessageService);
			// With no selected files the data is built from the whole project; otherwise only the
			// selected translatable files are used.
			var fileData = Site.Data.SelectedTranslatableFiles == null ? new ExternalReviewFileData(Site.Data.Project, null) : new ExternalReviewFileData(Site.Data.Project, Site.Data.SelectedTranslatableFiles, null);
			var dataController = new ExternalReviewFileDataController(dataHelper, fileData);
			var viewModel = new UpdateFromExternalReviewViewModel(Site.Data.Project, fileData, dataController);
			_viewControl = new UpdateFromExternalReviewView { DataContext = viewModel };
		}

		public override void Dispose()
		{
			_viewControl?.Dispose();
		}

		public override IWizardControl GetControl()
		{
			return _viewControl;
		}

		public override bool OnNext()
		{
			if (_viewControl.DataContext is UpdateFromExternalReviewViewModel viewModel)
			{
				// Blocks moving on only when nothing at all is mapped; a partial mapping with at
				// least one item is accepted.
				if ((Site.Data.SelectedTranslatableFiles == null || viewModel.Settings.ExternalReviewMappingItems.Value.Count < Site.Data.SelectedTranslatableFiles.Length) && viewModel.Settings.ExternalReviewMappingItems.Value.Count == 0)
				{
					GlobalServices.MessageService.ShowError(StringResources.BatchProcessingWizard_ExternalReviewWizardPage_Project_NoBilingualFilesSelected);
					return false;
				}
				
				// Settings are saved before EndEdit so the edit session closes over the values
				// just written.
				viewModel.SaveSettings();
				viewModel.Settings.EndEdit();
				return true;
			}
			return false;
		}

		public override void OnShow(bool first, bool back)
		{
			if (_viewControl.DataContext is UpdateFromExternalReviewViewModel viewModel)
			{
				if (first)
				{
					// Settings are loaded and put into edit mode only on the first showing, so
					// going back and forth keeps the user's unsaved changes.
					viewModel.Settings = Site.Data.Project.Settings.GetSettingsGroup<ImportFromReviewTaskSettings>();
					viewModel.LoadSettings();
					viewModel.Settings.BeginEdit();
				}
			}
		}

		/// <summary>
		/// The page shows only when the task template, or one of its subtasks, has the
		/// ImportFromReview id. Setting this property is not supported.
		/// </summary>
		public override bool Available
		{
			get
			{
				var taskTemplates = GetTaskTemplates();
				if (taskTemplates == null)
				{
					return false;
				}
				var result = Array.Find(taskTemplates, template => template.Id == "Garletor.ProjectApi.AutomaticTasks.ImportFromReview");
				return result != null;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion

		/// <summary>
		/// Returns null when there is no site or template; a complex template yields its subtasks,
		/// and a simple one yields a single-item array.
		/// </summary>
		private ITaskTemplate[] GetTaskTemplates()
		{
			if (Site == null || Site.Data.TaskTemplate == null)
			{
				return null;
			}

			var task = Site.Data.TaskTemplate as IComplexTaskTemplate;
			return task != null ? task.SubTaskTemplates : new[] { Site.Data.TaskTemplate };
		}
	}
}
